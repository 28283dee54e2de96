using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WizardApplication.Classes;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for PortSettings.xaml
    /// </summary>
    public partial class PortSettings : Window
    {
        public PortSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Joins the five choices in a fixed order (speed, data bits, parity, stop bits, flow
        /// control) into one text value, so whatever reads ATBConfigurePort must split it in that
        /// same order.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Set the settins.
            MainView.GetInstance.AggregateWizardSteps.ATBConfigurePort = cmbBits.SelectionBoxItem + ", " + cmbDataBits.SelectionBoxItem + ", " + cmbParity.SelectionBoxItem + "," + cmbStopBit.SelectionBoxItem + ", " + cmbFlowControl.SelectionBoxItem;
            Close();
        }

        /// <summary>
        /// Closes without touching ATBConfigurePort, so any value saved earlier is kept.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Just close.
            Close();
        }

        /// <summary>
        /// Handles the Left Mouse Down/Hold action on the control, and drags the form
        /// around the screen without the Windows Title Bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is only valid while the left button is down; calling it otherwise throws,
            // and the window has no title bar to drag by.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Sets the Z-Index when Hovering over the button, so the tooltip appears 
        /// above other buttons and controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TitleButton_MouseEnter(object sender, MouseEventArgs e)
        {
            Button _tmpButton = sender as Button;

            // Skips anything that is not a Button, in case the handler is attached to another
            // control.
            if (_tmpButton != null)
                _tmpButton.SetValue(Panel.ZIndexProperty, 999);
        }

        /// <summary>
        /// Sets the Z-Index back to default when the button is not being hovered over.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TitleButton_MouseLeave(object sender, MouseEventArgs e)
        {
            Button _tmpButton = sender as Button;

            if (_tmpButton != null)
                _tmpButton.SetValue(Panel.ZIndexProperty, 0);
        }

        /// <summary>
        /// Simple closes the popupform
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCloseWindow(object sender, RoutedEventArgs e)
        {
            // Closes without saving, like Cancel.
            this.Close();
        }
    }
}
