/*
 * Picks the data template for a host handler entry from the main window's resources. LCN and NPG
 * handlers get their own templates, while null, items that are not host view models, and any other
 * handler type get the empty-list template.
 */
using System.Windows.Controls;
using System.Windows;

using PMHost = Fenvato.PrintManager.Hosts;
using Fenvato.PrintManager.ViewModels;

namespace Fenvato.PrintManager.TemplateSelectors
{
    public class HostHandlerTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            HostHandlerViewModel viewModel = item as HostHandlerViewModel;
            // Resources are resolved from the main window, so these keys must be reachable from
            // it.
            Window wnd = Application.Current.MainWindow;

            if (null == viewModel)
            {
                return wnd.FindResource("EmptyListDataTemplate") as DataTemplate;
            }
			else if (viewModel.HostHandler.HandlerType == PMHost.HostHandlerType.LCN)
            {
                return wnd.FindResource("LCNHostDataTemplate") as DataTemplate;
            }
			else if (viewModel.HostHandler.HandlerType == PMHost.HostHandlerType.NPG)
            {
                return wnd.FindResource("NPGHostDataTemplate") as DataTemplate;
            }
            else
            {
                return wnd.FindResource("EmptyListDataTemplate") as DataTemplate;
            }
        }
    }
}
