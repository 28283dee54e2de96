/*
 * Turns a status value into localized display text for WPF data binding: the value's ToString text
 * is matched against fixed status names, and each match returns a string from Resources. Some
 * names share one message, and text that matches no case is passed back as the original object.
 * ConvertBack does no reverse lookup.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fenvato.PrintManager.Common.Common.Resources.Languages;


namespace Fenvato.PrintManager
{
    public class StatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes the empty string, which matches no case, so null falls through
            // and is returned as null.
            var status = value != null ? value.ToString() : string.Empty;

            // Matching is exact and case-sensitive on the text, spaces included; for example an
            // enum member InUse gives "InUse" and so STATUS_IN_USE, while "inuse" matches nothing.
            switch (status)
            {
                // Empty and Available both show as available.
                case "Empty":
                case "Available":
                    return Resources.STATUS_AVAILABLE;
                case "InUse":
                    return Resources.STATUS_IN_USE;
                case "Pause":
                    return Resources.STATUS_PAUSE;
                case "NonExistent":
                    return Resources.STATUS_NON_EXISTENT;
                case "Processing":
                    return Resources.STATUS_PROCESSING;
                case "Responding":
                    return Resources.STATUS_RESPONDING;
                case "Inhibited":
                    return Resources.STATUS_INHIBITED;
                case "ProcessingError":
                    return Resources.STATUS_PROCESSING_ERROR;
                case "Unavailable":
                    return Resources.STATUS_UNAVAILABLE;
                case "Connected":
                    return Resources.STATUS_CONNECTED;
                case "Connecting":
                    return Resources.STATUS_CONNECTING;
                case "Disconnected":
                    return Resources.STATUS_DISCONNECTED;
                case "Disconnecting":
                    return Resources.STATUS_DISCONNECTING;
                case "Notifiable":
                    return Resources.STATUS_NOTIFIABLE;
                case "NoDevices":
                    return Resources.STATUS_NO_DEVICES;
                case "Security Issue":
                    return Resources.STATUS_SECURITY_ISSUE;
                case "Security Reset Required":
                    return Resources.STATUS_SECURITY_RESET_REQUIRED;
                case "Registration Error":
                    return Resources.STATUS_REGISTRATION_ERROR;
                // ConfigRefresh shows the configuration-reset-required message.
                case "ConfigRefresh":
                    return Resources.STATUS_CONFIGURATION_RESET_REQUIRED;
                case "Connection Timeout":
                    return Resources.STATUS_TIMEOUT;
                case "Obtaining Configuration":
                    return Resources.STATUS_OBTAINING_CONFIGURATION;
                case "Registering GTIDS":
                    return Resources.STATUS_REGISTERING_GTIDS;
                // Both texts share the generic error message.
                case "Unidentified Issue":
                case "Error":
                    return Resources.STATUS_ERROR;
            }

            // Unmatched input returns the original object rather than its string form.
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Display text is never mapped back to a status name; the binding gets the displayed
            // value unchanged.
            return value;
        }
    }
}
