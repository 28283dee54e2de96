namespace Fenvato.PrintManager.DataScope.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Fenvato.PrintManager.Common;

    /// <summary>
    /// Converts the Trace Type into a string.
    /// </summary>
    public class TraceTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the source object.
        /// </summary>
        /// <param name="value">The source object.</param>
        /// <param name="targetType">The target data type.</param>
        /// <param name="parameter">A specific parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted string.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws an InvalidCastException when the value is null or is not a
            // TraceType, so the bound source must always supply a TraceType.
            TraceType traceType = (TraceType)value;

            // These labels must match the strings in ConvertBack exactly, or a round trip fails to
            // map back to the same TraceType.
            switch (traceType)
            {
                case TraceType.ERROR_TEXT:
                    return "Error";
                case TraceType.WARNING_TEXT:
                    return "Warning";
                case TraceType.INFO_TEXT:
                    return "Information";
                case TraceType.DATA_FROM_HOST:
                    return "From Host";
                case TraceType.DATA_TO_HOST:
                    return "To Host";
                case TraceType.DATA_FROM_DEVICE:
                    return "From Device";
                case TraceType.DATA_TO_DEVICE:
                    return "To Device";
                default:
                    // An unknown enum value is passed through unchanged, so the binding shows its
                    // default text rather than a label.
                    return value;
            }
        }

        /// <summary>
        /// Converts back the source object.
        /// </summary>
        /// <param name="value">The target object.</param>
        /// <param name="targetType">The source data type.</param>
        /// <param name="parameter">A specific parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted string.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null here and so reaches the default case.
            string traceText = value as string;

            switch (traceText)
            {
                case "Error":
                    return TraceType.ERROR_TEXT;
                case "Warning":
                    return TraceType.WARNING_TEXT;
                case "Information":
                    return TraceType.INFO_TEXT;
                case "From Host":
                    return TraceType.DATA_FROM_HOST;
                case "To Host":
                    return TraceType.DATA_TO_HOST;
                case "From Device":
                    return TraceType.DATA_FROM_DEVICE;
                case "To Device":
                    return TraceType.DATA_TO_DEVICE;
                default:
                    // Unmatched text is returned as-is rather than as a TraceType, so a two-way
                    // binding target receives a string in that case.
                    return value;
            }
        }
    }
}
