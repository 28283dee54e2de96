/*
 * Maps the two HostHandlerType members LCN and NPG to their names for WPF bindings, and maps the
 * names back. Any other enum value displays as an empty string. Any other text, null, or that
 * empty string converts back to LCN.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fenvato.PrintManager.Hosts;

namespace Fenvato.PrintManager.Converters
{
    public class HostHandlerTypeToStringConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Unboxing means a null value throws rather than reaching the default.
            var viewToConvert = (HostHandlerType) value;
            switch (viewToConvert)
            {
                case HostHandlerType.LCN:
                    return "LCN";
                case HostHandlerType.NPG:
                    return "NPG";
                default:
                    return "";
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            var viewToConvert = value as String;
            switch (viewToConvert)
            {
                case "LCN":
                    return HostHandlerType.LCN;
                case "NPG":
                    return HostHandlerType.NPG;
                default:
                    return HostHandlerType.LCN;
            }
        }
    }
}
