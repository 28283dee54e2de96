/*
 * Shows the installed printers and stores the chosen one in the shared wizard state,
 * Classes.MainView.GetInstance.AggregateWizardSteps. On load it writes fixed print layout values
 * into that object, binds the control to it and fills the printer list. A selection writes the
 * printer name back into the same object. Each handler catches and logs its own exceptions instead
 * of passing them on.
 */
using System;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.Logging;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for AddItineraryDriver.xaml
    /// </summary>
    public partial class AddItineraryDriver : UserControl
    {
        private static readonly ILogger _logger = new Fenvato.PrintManager.Logging.Log4NetLoggingService().GetLogger("PMServiceLog");



        public AddItineraryDriver()
        {
            try
            {
                InitializeComponent();
                // Setup waits for Loaded so it runs once the control is shown. If
                // InitializeComponent throws, this line is skipped and the handler is never
                // attached.
                this.Loaded += new RoutedEventHandler(AddItineraryDriver_Loaded);

            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddItineraryDriver - AddItineraryDriver() method as ", ex);
            }
        }

        private void AddItineraryDriver_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Every Loaded event overwrites these layout fields with fixed values, replacing
                // whatever the shared object held before.
                Classes.MainView.GetInstance.AggregateWizardSteps.UseDefaultPrinter = false;
                Classes.MainView.GetInstance.AggregateWizardSteps.UseLineFeeder = false;
                Classes.MainView.GetInstance.AggregateWizardSteps.LinesPerPage = 66;
                Classes.MainView.GetInstance.AggregateWizardSteps.TopMargin = 1;
                Classes.MainView.GetInstance.AggregateWizardSteps.LeftMargin = 1;
                Classes.MainView.GetInstance.AggregateWizardSteps.CharactersPerLine = 80;
                Classes.MainView.GetInstance.AggregateWizardSteps.LineSpacing = 3;
                Classes.MainView.GetInstance.AggregateWizardSteps.FontName = Fenvato.PrintManager.Common.Constants.DefaultFontName;
                Classes.MainView.GetInstance.AggregateWizardSteps.FontSize = Fenvato.PrintManager.Common.Constants.DefaultFontSize;

                // Set after the defaults are written, so the bound view starts from the reset
                // values.
                this.DataContext = Classes.MainView.GetInstance.AggregateWizardSteps;

                GetLocalPrinters();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddItineraryDriver - AddItineraryDriver_Loaded() method as ", ex);
            }
        }


        private void GetLocalPrinters()
        {

            // Cleared first so a repeated load does not list each printer twice. Exceptions here
            // land in the Loaded handler's catch.
            lstPrinters.Items.Clear();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                lstPrinters.Items.Add(printer);
              
            }
        }

        private void lstPrinters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // If the selection is cleared the count is 0 and the stored printer name is left
                // unchanged. If several are selected, only the first is kept.
                if (((ListBox)sender).SelectedItems.Count > 0)
                {
                    Classes.MainView.GetInstance.AggregateWizardSteps.ItineraryDriverSelectedPrinter = ((ListBox)sender).SelectedItems[0].ToString();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddItineraryDriver - lstPrinters_SelectionChanged() method as ", ex);
            }
        }
    }
}
