using System.Reflection;
using System.Windows;

namespace Fenvato.PrintManager
{
    /// <summary>
    /// Shows the running program's name and version. OK closes it.
    /// </summary>
    public partial class AboutGPMWindow : Window
    {
        public AboutGPMWindow()
        {
            InitializeComponent();
            var assemblyName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            txtProduct.Text = assemblyName.Name;
            txtVersion.Text = "Version " + assemblyName.Version;
        }

        // IsCancel closes only a modal dialog; the tray monitor shows this window modelessly.
        private void OnOkClick(object sender, RoutedEventArgs e) => Close();
    }
}
