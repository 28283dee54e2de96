/*
 * Collects a MIR directory for the wizard. On load it resets the shared state's directory and
 * control-file flag, binds to that state and puts focus in the directory box. A folder dialog can
 * also write the chosen path into the same shared object.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.Common.Common;
using Fenvato.PrintManager.Common.Common.Resources.Languages;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for AddMIR.xaml
    /// </summary>
    public partial class AddMIR : UserControl
    {
        /// <summary>
        /// LOGGER
        /// </summary>
        private static readonly ILogger _logger = new Fenvato.PrintManager.Logging.Log4NetLoggingService().GetLogger("PMServiceLog");

        public AddMIR()
        {

          

            InitializeComponent();
            this.Loaded += new RoutedEventHandler(AddMIR_Loaded);
        }

        private void AddMIR_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                // Each load discards values from an earlier pass, so the step starts with an empty
                // directory and the flag off.
                Classes.MainView.GetInstance.AggregateWizardSteps.MIRDirectory = string.Empty;
                Classes.MainView.GetInstance.AggregateWizardSteps.BackwardCompatibleControlFile = false;

                this.DataContext = Classes.MainView.GetInstance.AggregateWizardSteps;

                // Focus goes to the box so a path can be typed without opening the dialog.
                txtDirectory.Focus();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddMIR - AddMIR_Loaded() method as ", ex);
            }
        }

        private void OpenBrowse(object sender, RoutedEventArgs e)
        {
            try
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.MESSAGE_MIR_DIRECTORY_OPEN;
                DialogResult result = dialog.ShowDialog();

                // Cancel or close returns early, leaving MIRDirectory as it was, whether empty or
                // typed by hand.
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // The path is written to the shared object, which is also this control's
                // DataContext, rather than to the text box directly.
                Classes.MainView.GetInstance.AggregateWizardSteps.MIRDirectory = dialog.SelectedPath;


            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication AddMIR - OpenBrowse() method as ", ex);
            }
        }
    }
}
