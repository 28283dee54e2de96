/*
 * Translates DriverType values to the labels shown in bound WPF controls, and translates those
 * labels back. Convert unboxes the bound value and picks a label for each member. ConvertBack
 * matches the exact label text and returns the member. The eight named members round-trip
 * unchanged. Any other enum value shows as an empty string, and unknown or null text comes back as
 * ATB.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.Converters
{
    public class DriverTypeToStringConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The cast unboxes the value, so a null binding value throws here instead of reaching
            // the default branch.
            var viewToConvert = (DriverType) value;
            switch (viewToConvert)
            {
                case DriverType.MIR:
                    return "MIR";
                case DriverType.PDF:
                    return "PDF";
                case DriverType.ITINERARY:
                    return "Itinerary";
                case DriverType.ApolloATB:
                    return "Apollo ATB";
                case DriverType.ElsavanATB:
                    return "Elsavan ATB";
                case DriverType.ATB:
                    return "ATB";
                case DriverType.OPTAT:
                    return "OPTAT";
                case DriverType.NULL:
                    return "NULL";
                default:
                    return "";
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null through as, and a null switch value falls
            // to the default branch.
            var viewToConvert = value as String;
            switch (viewToConvert)
            {
                case "MIR":
                    return DriverType.MIR;
                case "PDF":
                    return DriverType.PDF;
                case "Itinerary":
                    return DriverType.ITINERARY;
                case "Apollo ATB":
                    return DriverType.ApolloATB;
                case "Elsavan ATB":
                    return DriverType.ElsavanATB;
                case "ATB":
                    return DriverType.ATB;
                case "OPTAT":
                    return DriverType.OPTAT;
                case "NULL":
                    return DriverType.NULL;
                default:
                    // Unknown text returns ATB, including the empty string that Convert produces
                    // for unlisted members, so such a value does not survive a round trip.
                    return DriverType.ATB;
            }
        }
    }
}
