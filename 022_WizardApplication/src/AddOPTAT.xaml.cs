/*
 * Lists the serial port names found on the machine and stores the user's pick as ATBSelectedPort
 * in the shared wizard state. It also opens a modal port settings window. The constructor wires
 * the load and selection handlers. Loaded binds the control to the shared state and refills the
 * list. Exceptions in each handler are logged, not rethrown.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.Logging;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for AddOPTAT.xaml
    /// </summary>
    public partial class AddOPTAT : UserControl
    {
        private static readonly ILogger _logger = new Fenvato.PrintManager.Logging.Log4NetLoggingService().GetLogger("PMServiceLog");

        public AddOPTAT()
        {
            try
            {
                InitializeComponent();
                this.Loaded += new RoutedEventHandler(AddOPTAT_Loaded);
                lstPorts.SelectionChanged += new SelectionChangedEventHandler(lstPorts_SelectionChanged);
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddOPTAT - AddOPTAT() method as ", ex);
            }
        }

        private void lstPorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (((ListBox)sender).SelectedItems.Count > 0)
                {
                    // Only the first selected port is kept. A cleared selection leaves the
                    // previously stored port unchanged.
                    Classes.MainView.GetInstance.AggregateWizardSteps.ATBSelectedPort = ((ListBox)sender).SelectedItems[0].ToString();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddOPTAT - lstPorts_SelectionChanged() method as ", ex);
            }
        }

        private void AddOPTAT_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DataContext = Classes.MainView.GetInstance.AggregateWizardSteps;

                GetPorts();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddOPTAT - AddOPTAT_Loaded() method as ", ex);
            }
        }

        private void GetPorts()
        {

            // Cleared so a reload does not duplicate entries. With no ports present the list
            // simply stays empty.
            lstPorts.Items.Clear();
            string[] ports = SerialPort.GetPortNames();
            // Display the list of com ports.
            foreach (var com in ports)
            {

                lstPorts.Items.Add(com);
            }
        }

        private void ConfigurePort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Walks up three parents, expecting a ContentControl, then a Grid, then a Window.
                // If the control is hosted any other way, the cast throws, the error is logged and
                // no dialog opens. The Window found becomes the dialog's owner.
                PortSettings objPort = new PortSettings() { Owner = (Window)(((Grid)((ContentControl)this.Parent).Parent).Parent) };
                // Blocks until PortSettings closes. Its dialog result is not read here.
                objPort.ShowDialog();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddOPTAT - ConfigurePort_Click() method as ", ex);
            }
        }
    }
}
