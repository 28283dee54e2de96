/*
 * Picks the WPF data template that displays a device driver entry, based on the driver type of the
 * selected view model. Templates are looked up by resource key on the application's main window.
 * Each key used here therefore has to be defined in resources reachable from that window.
 */
using System.Windows.Controls;
using System.Windows;

using PMDriver = Fenvato.PrintManager.Drivers;
using Fenvato.PrintManager.ViewModels;

namespace Fenvato.PrintManager.TemplateSelectors
{
    public class DeviceDriverTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Chooses the driver data template by driver type. ApolloATB and ElsavanATB both use the
        /// ATB template. A null item, or any type not listed here, falls back to the empty-list
        /// template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items of any other type, such as EmptyListViewModel, become null here and get the
            // empty-list template.
            DeviceDriverViewModel viewModel = item as DeviceDriverViewModel;
            // FindResource throws rather than returning null when a key is missing, so a resource
            // that is not defined shows up as an exception.
            Window wnd = Application.Current.MainWindow;

            if (null == viewModel)
            {
                return wnd.FindResource("EmptyListDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.PDF)
            {
                return wnd.FindResource("PDFDeviceDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.ITINERARY)
            {
                return wnd.FindResource("ITINDeviceDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.MIR)
            {
                return wnd.FindResource("MIRDeviceDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.ApolloATB)
            {
                return wnd.FindResource("ATBDeviceDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.ElsavanATB)
            {
                return wnd.FindResource("ATBDeviceDataTemplate") as DataTemplate;
            }
			else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.OPTAT)
            {
                return wnd.FindResource("OPTATDeviceDataTemplate") as DataTemplate;
            }
            else if (viewModel.DeviceDriver.DriverType == PMDriver.DriverType.NULL)
            {
                return wnd.FindResource("NULLDeviceDataTemplate") as DataTemplate;
            }
            else
            {
                // A new DriverType needs its own branch and resource key above; otherwise its
                // drivers show the empty-list template.
                return wnd.FindResource("EmptyListDataTemplate") as DataTemplate;
            }
        }
    }
}
