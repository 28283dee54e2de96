/*
 * Provides the wizard step in which the user picks a printer type, working through the shared
 * AggregateWizardSteps object on MainView.GetInstance. The constructor fills that object's
 * Printers list and selects the first entry. The Loaded handler then makes the same object the
 * data context and resets its error state. Each selection change copies the chosen name and index
 * into the StepObject the host assigned, mirrors the name into SelectedPrinterType and raises
 * StepObjectSent. Exceptions in the constructor, Loaded and selection handlers are logged, not
 * rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.Logging;
using WizardApplication.Classes;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for CommonDialog.xaml
    /// </summary>
    public partial class CommonDialog : UserControl
    {
        /// <summary>
        /// Static, so every instance of this control writes to the same "PMServiceLog" logger.
        /// </summary>
        private static readonly ILogger _logger = new Log4NetLoggingService().GetLogger("PMServiceLog");

        /// <summary>
        /// Instance of StepObject that receives the selected printer type and its index
        /// </summary>
        private StepObject _stepObject;

        
        public delegate void StepObjectHandler(StepObject stepObject);
        /// <summary>
        /// Raised on every selection change, even when StepObject was never assigned, so handlers
        /// can receive null.
        /// </summary>
        public event StepObjectHandler StepObjectSent;
        public CommonDialog()
        {            
            // If InitializeComponent throws, the exception is logged and neither the printer list
            // nor the Loaded handler is set up.
            try
            {
                InitializeComponent();
                this.PopulateprinterComboBox();
                this.Loaded += this.CommonDialog_Loaded;
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication CommonDialog - CommonDialog() method as ", ex);
            }
        }

        /// <summary>
        /// Sets the data context, focuses the device number textbox and hides and clears any error messages.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommonDialog_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The data context is the same singleton object the constructor filled.
                this.DataContext = MainView.GetInstance.AggregateWizardSteps;
                txtDeviceNo.Focus();

                // Error state is reset each time the control loads, so messages from an earlier
                // visit are not shown.
                MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Clear();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication CommonDialog - CommonDialog_Loaded() method as ", ex);
            }
        }
        public int Driver
        {
            // WPF returns -1 here when nothing is selected.
            get { return this.DriverCombo.SelectedIndex; }
        }
        public StepObject StepObject
        {
            get { return this._stepObject; }
            set { this._stepObject = value; }
        }

        /// <summary>
        /// This function use to Add printer name in Printer Type combobox
        /// </summary>                
        private void PopulateprinterComboBox()
        {
            // Clearing first keeps entries from being added twice when the control is created
            // again. The add order below fixes the indices, so PDF_PRINTER is index 2, the value
            // stored in StepObject.Index.
            MainView.GetInstance.AggregateWizardSteps.Printers.Clear();
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.APOLLO_ATB_PRINTER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.ELSAVAN_ATB_PRINTER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.PDF_PRINTER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.MIR_TO_DISK_PRINTER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.ITINERARY_DRIVER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.OPTAT_DRIVER);
            MainView.GetInstance.AggregateWizardSteps.Printers.Add(PropertyConstants.NULL_DRIVER);
            MainView.GetInstance.AggregateWizardSteps.PrinterTypeSelectedIndex = 0;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                _logger.Debug("Calling CommonDialog(ComboBox_SelectionChanged) method...");
                // SelectedItem can be null while the list is being cleared, and StepObject stays
                // null until the host assigns it.
                if (this.DriverCombo.SelectedItem != null && this.StepObject != null)
                {
                    StepObject.Printer = this.DriverCombo.SelectedItem.ToString();
                    StepObject.Index = this.DriverCombo.SelectedIndex;                    
                    MainView.GetInstance.AggregateWizardSteps.SelectedPrinterType = this.DriverCombo.SelectedItem.ToString();
                }

                // The null check skips raising the event when there are no subscribers.
                if (StepObjectSent != null)
                {
                    StepObjectSent(this.StepObject);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication CommonDialog - ComboBox_SelectionChanged() method as ", ex);
            }
        }

        private void btnCloseError_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the message; unlike the Loaded handler, it leaves ErrorMessages as they
            // are.
            MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
        }
    }
}
