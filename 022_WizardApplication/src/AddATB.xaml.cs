using System;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.Logging;
using System.IO.Ports;
using WizardApplication.Classes;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for AddATB.xaml
    /// </summary>
    public partial class AddATB : UserControl
    {
        private static readonly ILogger _logger = new Log4NetLoggingService().GetLogger("PMServiceLog");

        public AddATB()
        {
            try
            {
                this.InitializeComponent();
                // Loaded can fire again each time the control re-enters the visual tree, so the
                // port list is rebuilt then rather than once in the constructor.
                this.Loaded += new System.Windows.RoutedEventHandler(this.AddATB_Loaded);

                // Listeners
                lstPorts.SelectionChanged += lstPorts_SelectionChanged;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the control can be left partly built.
                _logger.Error("Error in WizardApplication AddATB - AddATB() method as ", ex);
            }
        }

        /// <summary>
        /// Fires when the item changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clearing the list in GetPorts also raises this event with nothing selected; the
                // count check then keeps the port stored earlier.
                if (((ListBox)sender).SelectedItems.Count > 0)
                {
                    // Place the port in the settings!
                    MainView.GetInstance.AggregateWizardSteps.ATBSelectedPort = ((ListBox)sender).SelectedItems[0].ToString();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddATB - lstPorts_SelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        /// Fires when the form Loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddATB_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set the datacontext.
                this.DataContext = MainView.GetInstance.AggregateWizardSteps;

                // Runs after the DataContext is set, so bindings see the shared settings even if
                // no ports are found.
                GetPorts();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddATB - AddATB_Loaded() method as ", ex);
            }
        }

        /// <summary>
        /// Gets the available COM ports.
        /// </summary>
        private void GetPorts()
        {
            // Refresh if required.
            lstPorts.Items.Clear();

            // Get the system ports.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();

            // An empty array leaves the list empty. The names are added as plain strings, so
            // ToString in the selection handler yields the port name.
            foreach (var item in ports)
            {
                lstPorts.Items.Add(item);
            }
        }

        /// <summary>
        /// Button Click to show the popup port settings window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigurePort_Click(object sender, RoutedEventArgs e)
        {
            // The Owner lookup casts three parent levels up; a different host layout fails here,
            // is logged, and no dialog is shown.
            try
            {
                // Show the popup
                var _popup = new PortSettings();

                // Setup owner
                _popup.Owner = (Window)((Grid)((ContentControl)this.Parent).Parent).Parent;

                // Show window
                _popup.ShowDialog();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddATB - ConfigurePort_Click() method as ", ex);
            }
        }
    }
}
