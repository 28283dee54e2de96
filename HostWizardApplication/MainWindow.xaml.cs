using System;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Logging;
using HostWizardApplication.Classes;
using LanguageResources = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources;

namespace HostWizardApplication
{
    /// <summary>
    /// Adds an LCN or NPG host section to Host.Config beside the program, with the keys the
    /// configuration tool and the host handlers read.
    /// </summary>
    public partial class MainWindow : Window
    {
        private static readonly ILogger _logger = new Log4NetLoggingService().GetLogger("PMServiceLog");

        /// <summary>
        /// Put in front of section names that start with a digit, which XML element names may not.
        /// </summary>
        public const string APPEND_PATTERN = "_";

        /// <summary>
        /// Raised after the new section has been saved, just before the window closes.
        /// </summary>
        public event RoutedEventHandler AddNew;

        protected virtual void OnAddNew(RoutedEventArgs e)
        {
            if (AddNew != null)
            {
                AddNew(this, e);
            }
        }

        public MainWindow()
        {
            InitializeComponent();
            cmbHostType.ItemsSource = new[] { "LCN", "NPG" };
            cmbHostType.SelectedIndex = 0;
            cmbConnectivity.ItemsSource = new[] { PropertyConstants.LCN_CON_SSL, PropertyConstants.LCN_CON_VPN };
            cmbConnectivity.SelectedIndex = 0;
        }

        private bool IsLCN
        {
            get { return (string)cmbHostType.SelectedItem == "LCN"; }
        }

        private bool IsVPN
        {
            get { return (string)cmbConnectivity.SelectedItem == PropertyConstants.LCN_CON_VPN; }
        }

        /// <summary>
        /// LCN hosts take a connectivity mode and config server address, NPG hosts a service
        /// address.
        /// </summary>
        private void OnHostTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            pnlLCN.Visibility = IsLCN ? Visibility.Visible : Visibility.Collapsed;
            pnlNPG.Visibility = IsLCN ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Only VPN mode uses a config server address; SSL mode keeps none.
        /// </summary>
        private void OnConnectivitySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            txtConfigIPAddress.IsEnabled = IsVPN;
        }

        private void OnFinishClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!AddHostConfiguration())
                {
                    return;
                }

                this.OnAddNew(new RoutedEventArgs());
                Close();
            }
            catch (Exception ex)
            {
                _logger.Error("Error in HostWizardApplication MainWindow - OnFinishClick() method as ", ex);
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the host section. Returns false, after telling the user, when the name or client
        /// ID is unusable, the name is taken, or VPN mode has no address.
        /// </summary>
        private bool AddHostConfiguration()
        {
            var hostName = Utilities.CollapseSpaces(txtHostName.Text.Trim());
            var clientID = txtClientID.Text.Trim();
            // The same character rules the configuration tool applies when a host is edited.
            if (hostName.Length == 0 || !Regex.IsMatch(hostName, "^[a-zA-Z0-9 ]*$"))
            {
                return Warn(LanguageResources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED);
            }

            if (clientID.Length == 0 || !Regex.IsMatch(clientID, "^[a-zA-Z0-9_-]*$"))
            {
                return Warn(LanguageResources.MESSAGE_SPECIAL_CHARACTERS_NOT_ALLOWED);
            }

            if (IsLCN && IsVPN && string.IsNullOrWhiteSpace(txtConfigIPAddress.Text))
            {
                return Warn(LanguageResources.MESSAGE_IP_EMPTY);
            }

            // "2 Main Desk" is stored as section "_2-Main-Desk"; the tool lists it as "2 Main Desk".
            var sectionName = (Utilities.IsInteger(hostName.Substring(0, 1)) ? APPEND_PATTERN : string.Empty) + hostName.Replace(' ', '-');
            var config = XmlManager.GetConfiguration("Host.Config", "HostHandlers");
            if (config.GetSectionGroup("HostHandlers").Sections.Keys.Cast<string>().Any(key => key.Equals(sectionName, StringComparison.OrdinalIgnoreCase)))
            {
                return Warn(LanguageResources.MESSAGE_HOST_NAME_ALREADY_EXISTS);
            }

            var hostSection = new PrintManagerConfigurationSection { SectionName = sectionName };
            XmlManager.CreateSectionGroup(config, hostSection, "HostHandlers");
            var instances = new PrintManagerConfigurationElementCollection();
            AddElement(instances, "Type", (string)cmbHostType.SelectedItem);
            AddElement(instances, "ClientID", clientID);
            if (IsLCN)
            {
                AddElement(instances, "Assembly", "ApolloElsavanLCNHostHandler.dll");
                AddElement(instances, "InternalSSLSupport", IsVPN ? "false" : "true");
                AddElement(instances, "Config Server Address List", IsVPN ? txtConfigIPAddress.Text.Trim() : string.Empty);
                AddElement(instances, "Cached IPC List", string.Empty);
                AddElement(instances, "Cached GTID List", string.Empty);
            }
            else
            {
                AddElement(instances, "Assembly", "GpdsWebServicesHostHandler.dll");
                AddElement(instances, "Service Address", txtServiceAddress.Text.Trim());
                AddElement(instances, "Alternate Service Address", string.Empty);
            }

            hostSection.Instances = instances;
            config.Save(ConfigurationSaveMode.Full);
            _logger.Info("Host " + sectionName + " added to Host.Config");
            return true;
        }

        private static void AddElement(PrintManagerConfigurationElementCollection instances, string key, string value)
        {
            instances.Add(new PrintManagerConfigurationElement { Key = key, Value = value });
        }

        private bool Warn(string message)
        {
            MessageBox.Show(message, LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION, MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }
    }
}
