namespace Fenvato.PrintManager.DataScope.TemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Fenvato.PrintManager.Common;

    /// <summary>
    /// Represents the selected DataTemplate for a given content item (based on data type) within a control.
    /// </summary>
    public class TraceDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Overrides a DataTemplate of a content item by setting the template source.
        /// </summary>
        /// <param name="item">The content (data type) to find the template for.</param>
        /// <param name="container">The dependency object container for the DataTemplate?</param>
        /// <returns>A template for the resourced content item.</returns>
        /// <note><para>This method is exposed publicly as a virtual method on the TemplateSelector class.
        /// A DataTemplateSelector can attempt to retrieve a template for a given object item.
        /// <para>If null is returned then WPF will search the current control and all those control's parents
        /// until an appropriate DataTemplateSelector is found.
        /// </para></para></note>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any failure, such as a missing MainWindow or a key that is not found, falls through
            // to the catch and returns null.
            try
            {
                DataScopeTraceData traceData = item as DataScopeTraceData;
                // The templates are looked up from the main window, so these resource keys must be
                // declared on that window or an ancestor of it.
                Window currentWindow = Application.Current.MainWindow;

                // Items that are not DataScopeTraceData get the blank template instead of an
                // error.
                if (traceData == null)
                {
                    return currentWindow.FindResource("BlankDataTemplate") as DataTemplate;
                }

                // Error, warning and information entries share the general template; host and
                // device traffic each get their own, so a new TraceType needs a case here.
                switch (traceData.TraceType)
                {
                    case TraceType.ERROR_TEXT:
                        return currentWindow.FindResource("GeneralDataTemplate") as DataTemplate;
                    case TraceType.WARNING_TEXT:
                        return currentWindow.FindResource("GeneralDataTemplate") as DataTemplate;
                    case TraceType.INFO_TEXT:
                        return currentWindow.FindResource("GeneralDataTemplate") as DataTemplate;
                    case TraceType.DATA_FROM_HOST:
                        return currentWindow.FindResource("HostDataTemplate") as DataTemplate;
                    case TraceType.DATA_TO_HOST:
                        return currentWindow.FindResource("HostDataTemplate") as DataTemplate;
                    case TraceType.DATA_FROM_DEVICE:
                        return currentWindow.FindResource("DeviceDataTemplate") as DataTemplate;
                    case TraceType.DATA_TO_DEVICE:
                        return currentWindow.FindResource("DeviceDataTemplate") as DataTemplate;
                    default:
                        return currentWindow.FindResource("BlankDataTemplate") as DataTemplate;
                };
            }
            catch
            {
                // Returning null lets WPF fall back to its default template lookup instead of the
                // failure breaking rendering.
                return null;
            }
        }
    }
}
