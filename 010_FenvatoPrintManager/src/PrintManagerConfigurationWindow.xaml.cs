/*
 * Provides a WPF window for editing two XML configuration files that sit beside the executable:
 * host handler sections in the HostHandlers group of Host.config, and device driver sections in
 * the DeviceDrivers group of Driver.config. When a list entry is selected, the raw XML of its
 * section is parsed into key/value pairs and turned into a handler or driver object, which is
 * shown in a property grid. Editing that object raises PropertyChanged, and the matching apply
 * method runs at once: it validates the edit, writes the section back, rereads the file and
 * rebuilds the list. A fixed mapping links list entries to section keys: a leading digit gets an
 * underscore prefix and spaces become hyphens. Adds, deletes and edits call SetChanges, which
 * marks changes as pending, and leaving the window while changes are pending offers to restart the
 * service.
 */
namespace Fenvato.PrintManager
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Xml;
    using Fenvato.PrintManager.Common;
    using Fenvato.PrintManager.Common.Common.Resources.Languages;
    using Fenvato.PrintManager.Configuration;
    using Fenvato.PrintManager.Drivers;
    using Fenvato.PrintManager.Hosts;
    using Fenvato.PrintManager.Logging;
    using System.ServiceProcess;
    using System.Text.RegularExpressions;
    using HostWizardApplication.Classes;
    using LanguageResources = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources;
    #endregion
    /// <summary>
    ///  Class to view host handlers and device driver
    /// </summary>
    public partial class PrintManagerConfigurationWindow
    {
        #region ReadOnly Fields

        /// <summary>
        ///     Defines the Logger.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PMServiceLog");

        /// <summary>
        ///     Defines the IsHostApplyEnabledProperty.
        /// </summary>
        public static readonly DependencyProperty IsHostApplyEnabledProperty = DependencyProperty.Register(
            "IsHostApplyEnabled",
            typeof(bool),
            typeof(PrintManagerConfigurationWindow),
            new UIPropertyMetadata(false));

        /// <summary>
        ///     Defines the IsDriverApplyEnabledProperty.
        /// </summary>
        public static readonly DependencyProperty IsDriverApplyEnabledProperty = DependencyProperty.Register(
            "IsDriverApplyEnabled",
            typeof(bool),
            typeof(PrintManagerConfigurationWindow),
            new UIPropertyMetadata(false));
        #endregion

        #region Fields

        // Driver varibles
        private bool _hasChanges;
        /// <summary>
        /// Guard shared by OnHostApplyClick and OnDeviceApplyClick. Each sets it at the start of an
        /// apply and clears it in its finally block. A nested apply started while the first one
        /// runs, for example from a property-change handler, returns at once instead of writing the
        /// same section a second time.
        /// </summary>
        private bool _applyingChanges;
        /// <summary>
        /// Set at the start of each host apply and cleared when the VPN address check fails. The
        /// host section is written only while both this flag and _applyingChanges are still true,
        /// so a failed address check keeps the edited values out of Host.config.
        /// </summary>
        private bool _applyingConnChanges;
        /// <summary>
        /// Driver object built from the selected DeviceDrivers section. Every Update*Section method
        /// reads its values from this field, and each of them acts only when the runtime type of
        /// the field matches its own driver class.
        /// </summary>
        private Fenvato.PrintManager.Drivers.DriverBase _driver;
        /// <summary>
        /// Host handler built from the selected HostHandlers section. It is replaced on every
        /// selection, and the host grid edits it directly.
        /// </summary>
        private Fenvato.PrintManager.Hosts.HostHandlerBase _hostHandler;
        /// <summary>
        /// Connectivity settings for the selected host. For an LCN host they come from the section.
        /// For an NPG host the handler is fixed to SSL with an empty address, so the apply
        /// comparison and the close check still have an object to read.
        /// </summary>
        private Fenvato.PrintManager.Hosts.ConnectivityHandler _connectivityHandler;
        /// <summary>
        /// Open configuration for Driver.config. ReloadConfig replaces it after every save or
        /// wizard add, so later reads reflect the file as it was written rather than the earlier
        /// in-memory state.
        /// </summary>
        private System.Configuration.Configuration _driverConfig;
        /// <summary>
        /// Open configuration for Host.config, assigned by GetConfig in the constructor and
        /// replaced by ReloadConfig whenever the host file changes.
        /// </summary>
        private System.Configuration.Configuration _hostConfig;
        /// <summary>
        /// Header clicked last in the driver list. OnDeviceDriversColumnClick uses it to decide
        /// whether a click repeats the same column, and to clear the previous header's template
        /// when another column is clicked.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClickedDriver;
        /// <summary>
        /// Sort direction applied by the last header click. A second click on the same header sorts
        /// in the opposite direction.
        /// </summary>
        private ListSortDirection _lastDirectionDriver;
        /// <summary>
        /// Windows Printer value of the last selected PDF driver, passed to the PDF edit window.
        /// Only the PDF branch of the selection handler assigns it.
        /// </summary>
        private string _printerName = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether the host changes can be applied.
        /// </summary>
        public bool IsHostApplyEnabled
        {
            // Reads and writes go through the dependency property, so bindings in the window see
            // each change. Key presses and property changes set it to true, and the apply paths
            // set it back to false.
            get { return (bool)this.GetValue(IsHostApplyEnabledProperty); }
            set { this.SetValue(IsHostApplyEnabledProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the driver changes can be applied.
        /// </summary>
        public bool IsDriverApplyEnabled
        {
            // Set to true by driver key presses and by driver property changes. OnDeviceApplyClick
            // clears it as its very first step, before any validation, so a rejected apply also
            // leaves it false.
            get { return (bool)this.GetValue(IsDriverApplyEnabledProperty); }
            set { this.SetValue(IsDriverApplyEnabledProperty, value); }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the PrintManagerConfigurationWindow class.
        /// </summary>
        public PrintManagerConfigurationWindow()
        {
            // An exception while opening or listing either file lands in the catch below. That
            // catch disables the add and delete buttons, so no section edit runs against a
            // configuration that failed to load.
            try
            {
                this.InitializeComponent();
                this.Loaded += this.OnWindowLoaded;

                // Without administrator rights the user is told so and Close is called, but the
                // constructor still goes on to load both configuration files.
                if (!Fenvato.PrintManager.Common.Utilities.IsUserAdministrator)
                {
                    MessageBox.Show(
                        LanguageResources.MESSAGE_MUST_HAVE_ADMIN_TO_RUN,
                        LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION);
                    Logger.Info("Invalid permissions");
                    this.Close();
                }

                // GetConfig returns false when Host.config is missing or has no HostHandlers
                // group. The host list then stays empty, and no exception is raised for that case.
                if (this.GetConfig("Host.Config", out this._hostConfig, "HostHandlers"))
                {
                    this.PopulateHostHandlers();
                }

                // Same handling for Driver.config and its DeviceDrivers group. Each file is loaded
                // on its own, so a missing driver file does not stop the host list from filling.
                if (this.GetConfig("Driver.Config", out this._driverConfig, "DeviceDrivers"))
                {
                    this.PopulateDrivers();
                }
                /* driver set up end */
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    LanguageResources.MESSAGE_ERROR_READING_CONFIG_FILES,
                    LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION);
                // Only the buttons that add or delete sections are turned off. The rest of the
                // window stays usable, with whatever lists were filled before the failure.
                this.btnAddHost.IsEnabled = false;
                this.btnDeleteHost.IsEnabled = false;
                this.btnAddNewDevice.IsEnabled = false;
                this.btnDeleteDevice.IsEnabled = false;
                Logger.Error(ex.Message);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the Window once the Window is Loaded
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Setting the window as its own DataContext lets XAML bindings reach
            // IsHostApplyEnabled and IsDriverApplyEnabled without naming an element.
            this.DataContext = this;
        }

        /// <summary>
        /// Allows the configuration window to be repositioned
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnTitleMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove may only be called while the left button is down, so move events with the
            // button released are ignored. Holding the button on the title area drags the whole
            // window.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        ///     Fired when the mouse has entered the title button.
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnTitleButtonMouseEnter(object sender, MouseEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // Raising the z-index draws the hovered title button above overlapping siblings in
                // the same panel. The leave handler below puts it back to 0.
                Panel.SetZIndex(button, 999);
            }
        }

        /// <summary>
        ///     Fired when the mouse has exited the title button.
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnTitleButtonMouseLeave(object sender, MouseEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                Panel.SetZIndex(button, 0);
            }
        }

        /// <summary>
        ///     Handles OnMinimizeWindowClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnMinimizeWindowClick(object sender, RoutedEventArgs e)
        {
            // Minimizes the window without closing it, so pending changes and the open
            // configuration objects are kept.
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        ///     Handles OnCloseWindowClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnCloseWindowClick(object sender, RoutedEventArgs e)
        {
            // Closing is refused while a VPN connectivity handler holds an address that fails
            // RestrictUnwantedCharacters, an empty address included. The window stays open so the
            // address can be corrected. The check applies only after a host selection has created
            // the handler.
            if (this._connectivityHandler != null && (this._connectivityHandler.SSLConnectivity == PropertyConstants.LCN_CON_VPN)
                && !RestrictUnwantedCharacters(this._connectivityHandler.ConfigIPAddress))
            {
                MessageBox.Show(LanguageResources.MESSAGE_PROPERTY_GRID_VALUE_EMPTY, LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            else
            {
                // The pending flag and the notice are cleared before RestartService, so the notice
                // disappears whether or not the restart prompt is accepted. The window then closes
                // either way.
                if (this._hasChanges)
                {
                    this._hasChanges = false;
                    this._notifyChangesTextBlock.Text = string.Empty;
                    this.RestartService();
                }
                this.Close();
            }
        }

        /// <summary>
        ///     Handles OnExportClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnExportClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Logger.Debug("Calling Export_Click method...");

                // Uses the Windows Forms folder picker. A cancelled dialog returns before any file
                // is touched.
                var folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
                folderBrowser.Description = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.MESSAGE_CONFIG_FILE_BROWSE;
                var result = folderBrowser.ShowDialog();
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // sourceHostFileName and sourceDriverFileName are the Host.config and Driver.config files
                // beside the executable. The file names are appended directly to BaseDirectory.
                var sourceHostFileName = AppDomain.CurrentDomain.BaseDirectory + "Host.config";
                var sourceDriverFileName = AppDomain.CurrentDomain.BaseDirectory + "Driver.config";
                // Makes sure the chosen folder ends in a backslash so file names can be appended
                // directly. For example, C:\Out becomes C:\Out\ and the host target becomes
                // C:\Out\Host.config. A path that already ends in a backslash is kept as it is.
                var exportTarget = folderBrowser.SelectedPath.EndsWith("\\")
                                   ? folderBrowser.SelectedPath
                                   : folderBrowser.SelectedPath + "\\";

                // The single | evaluates both File.Exists calls. If either file is already in the
                // folder the user is asked once: No leaves both files as they were, and Yes
                // overwrites both.
                if (File.Exists(exportTarget + "Host.config") | File.Exists(exportTarget + "Driver.config"))
                {
                    if (MessageBox.Show(
                        LanguageResources.MESSAGE_OVERWRITE,
                        LanguageResources.TITLE_EXPORT,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        File.Copy(sourceHostFileName, exportTarget + "Host.config", true);
                        File.Copy(sourceDriverFileName, exportTarget + "Driver.config", true);
                    }
                }
                else
                {
                    // Neither file is in the target folder, so both are copied without a prompt.
                    // The overwrite flag matters only if a file appears there between the check
                    // and the copy.
                    File.Copy(sourceHostFileName, exportTarget + "Host.config", true);
                    File.Copy(sourceDriverFileName, exportTarget + "Driver.config", true);
                }
            }
            catch (Exception ex)
            {
                // Copy failures, such as a missing source file or a folder that cannot be written,
                // are only logged. The user sees no message.
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        ///     Handles OnExitClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnExitClick(object sender, RoutedEventArgs e)
        {
            // Same pending-change handling as the title close button, but without the VPN address
            // check, so Exit closes even while the typed address is invalid.
            if (this._hasChanges)
            {
                this._hasChanges = false;
                this._notifyChangesTextBlock.Text = string.Empty;
                this.RestartService();
            }

            this.Close();
        }

        /// <summary>
        ///     Handles OnAboutClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnAboutClick(object sender, RoutedEventArgs e)
        {
            // Owner ties the modal About window to this one. ShowDialog blocks this handler until
            // the About window is closed.
            var about = new AboutGPMWindow { Owner = this };
            about.ShowDialog();
        }

        /// <summary>
        ///     Handles OnGpmNetHelpClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnGpmNetHelpClick(object sender, RoutedEventArgs e)
        {
            // Process.Start with an address asks the shell to open the online help in the default
            // handler for that address.
            Process.Start("https://support.example/webhelp/GPM.NET/GPM.NET.htm");
        }

        /// <summary>
        ///     Handles OnHostHandlersSelectionChanged
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Arguments </param>
        private void OnHostHandlersSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Logger.Debug("lbxHostHandlers_SelectionChanged method...");

                // No selection, which can happen while the list is being rebuilt, leaves the grids
                // unchanged and does nothing.
                if (this.lbxHostHandlers == null || this.lbxHostHandlers.SelectedItems.Count <= 0)
                {
                    return;
                }

                int number;
                var ele = this.lbxHostHandlers.SelectedItem.ToString();
                // Turns the display name back into a section key: a leading digit gets an
                // underscore prefix and spaces become hyphens. For example, '3 Front Desk' looks
                // up 'HostHandlers/_3-Front-Desk'. This reverses the mapping in
                // PopulateHostHandlers.
                bool result = Int32.TryParse(ele.Substring(0, 1), out number);
                string name = result == false
                                  ? this.lbxHostHandlers.SelectedItem.ToString()
                                  : "_" + this.lbxHostHandlers.SelectedItem;
                name = name.Replace(" ", "-");
                var displayName = this.lbxHostHandlers.SelectedItem.ToString();

                // Looks up the section by its group path. Its raw XML is then read into a
                // NameValueCollection keyed by each add element's key attribute, so every stored
                // key is available by name.
                var configProperties = this._hostConfig.GetSection("HostHandlers/" + name);

                var configPropertyValues = configProperties.SectionInformation.GetRawXml();
                var configPropertyValuesCollection = this.GetNameValueCollectionFromXml(configPropertyValues);

                // Turns the stored InternalSSLSupport flag into a connectivity choice: 'true' or a
                // missing value gives SSL, and any other stored value gives VPN. For example, a
                // section holding 'false' opens in VPN mode, and an LCN section without the key
                // opens in SSL mode.
                if (Convert.ToString(configPropertyValuesCollection["InternalSSLSupport"]) == "true" || (configPropertyValuesCollection["Type"].ToString() == "LCN" && configPropertyValuesCollection["InternalSSLSupport"] == null))
                {
                    configPropertyValuesCollection["InternalSSLSupport"] = PropertyConstants.LCN_CON_SSL;
                }
                else if ((configPropertyValuesCollection != null) && (configPropertyValuesCollection["InternalSSLSupport"] == null))
                {
                    configPropertyValuesCollection["InternalSSLSupport"] = PropertyConstants.LCN_CON_SSL;
                }
                else
                {
                    configPropertyValuesCollection["InternalSSLSupport"] = PropertyConstants.LCN_CON_VPN;
                }
                // Enum.Parse throws when Type is missing or not a HostHandlerType name. The catch
                // below logs it, and the grids keep showing the previous selection.
                var type = (HostHandlerType) Enum.Parse(typeof (HostHandlerType), configPropertyValuesCollection["Type"]);
                switch (type)
                {
                    case HostHandlerType.LCN:
                        // LCN hosts get both a host handler and a connectivity handler, each
                        // filled from its own keys. Missing keys come through Convert.ToString as
                        // empty strings.
                        this._hostHandler =
                            new LCNHostHandler(
                                displayName,
                                Convert.ToString(configPropertyValuesCollection["ClientID"]),
                                type,
                                Convert.ToString(configPropertyValuesCollection["Assembly"]),
                                Convert.ToString(configPropertyValuesCollection["Cached IPC List"]),
                                Convert.ToString(configPropertyValuesCollection["Cached GTID List"]));
                        // Removing before adding means each object carries one subscription of
                        // this window's handler, so a single edit leads to a single apply.
                        this._hostHandler.PropertyChanged -= this.OnHostPropertyChanged;
                        this._hostHandler.PropertyChanged += this.OnHostPropertyChanged;

                        this._connectivityHandler =
                            new ConnectivityHandler(
                                Convert.ToString(configPropertyValuesCollection["InternalSSLSupport"]),
                                Convert.ToString(configPropertyValuesCollection["Config Server Address List"]));
                        this._connectivityHandler.PropertyChanged -= this.OnConnectivityPropertyChanged;
                        this._connectivityHandler.PropertyChanged += this.OnConnectivityPropertyChanged;
                        // The connectivity grid edits this handler directly, so every change made
                        // there reaches OnConnectivityPropertyChanged and is applied at once.
                        this.connectivityPropertyGrid.SelectedObject = this._connectivityHandler;
                        this.connectivityPropertyGrid.Visibility = this.lbxHostHandlers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;
                        break;
                    case HostHandlerType.NPG:
                        this._hostHandler =
                            new NPGHostHandler(
                                displayName,
                                Convert.ToString(configPropertyValuesCollection["ClientID"]),
                                type,
                                Convert.ToString(configPropertyValuesCollection["Assembly"]),
                                Convert.ToString(configPropertyValuesCollection["Service Address"]));
                        this._hostHandler.PropertyChanged -= this.OnHostPropertyChanged;
                        this._hostHandler.PropertyChanged += this.OnHostPropertyChanged;
                        // NPG hosts have no editable connectivity: the handler is fixed to SSL
                        // with an empty address, and its grid is hidden. Because the apply also
                        // reads an NPG host's stored mode as SSL, the two modes compare equal.
                        this._connectivityHandler = new ConnectivityHandler(PropertyConstants.LCN_CON_SSL, string.Empty);
                        this.connectivityPropertyGrid.Visibility = Visibility.Hidden;
                        break;
                }

                // With the handler in the host grid, each edit raises OnHostPropertyChanged, which
                // applies the change immediately.
                this.hostPropertyGrid.SelectedObject = this._hostHandler;

                this.hostPropertyGrid.Visibility = this.lbxHostHandlers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

        }

        /// <summary>
        ///  Adds new host
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnAddNewHostClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wizard raises AddNew after it writes a new host. The handler is attached
                // only while the modal dialog is open and is detached once ShowDialog returns.
                var dialog = new HostWizardApplication.MainWindow();
                dialog.AddNew += this.OnAddNewHost;
                dialog.Owner = this;
                dialog.ShowDialog();
                dialog.AddNew -= this.OnAddNewHost;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Deletes for service config
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDeleteHostClick(object sender, RoutedEventArgs e)
        {
            // Deleting needs a selected host. Without one the click is ignored, and no prompt is
            // shown.
            if (this.lbxHostHandlers.SelectedItem == null)
            {
                return;
            }

            try
            {
                // The prompt names the entry and the file it will be removed from. Any answer but
                // Yes cancels the delete.
                if (MessageBox.Show(
                    string.Format(Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.PROMPT_DELETE, this.lbxHostHandlers.SelectedItem, "Host.config"),
                    Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.TITLE_PRINT_MANAGER_CONFIGURATION,
                    MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                int number;
                string lbxSelectedHost = this.lbxHostHandlers.SelectedItem.ToString();
                // Same display-to-key mapping as in the selection handler. For example, 'North
                // Office' becomes 'North-Office'.
                var result = Int32.TryParse(lbxSelectedHost.Substring(0, 1), out number);
                string name = result == false
                                  ? this.lbxHostHandlers.SelectedItem.ToString()
                                  : "_" + this.lbxHostHandlers.SelectedItem;
                name = name.Replace(" ", "-");

                var configProperties = this._hostConfig.GetSection("HostHandlers/" + name);
                // When the section exists it is removed from its group and the file is saved in
                // Full mode, with ForceSave set on the removed section. If GetSection finds
                // nothing, the file is left unchanged, but the list is still reloaded below.
                if (configProperties != null)
                {
                    this._hostConfig.GetSectionGroup("HostHandlers").Sections.Remove(name);
                    configProperties.SectionInformation.ForceSave = true;
                    this._hostConfig.Save(ConfigurationSaveMode.Full);
                }

                // Rereads Host.config into a new configuration object, then rebuilds the list,
                // which selects the first entry and loads it into the grids.
                this.ReloadConfig("Host.Config");
                this.PopulateHostHandlers();
                SetChanges();
                // When no host is left, nothing is selected, so the grids are cleared here to stop
                // them showing the deleted host.
                if (this.lbxHostHandlers.SelectedItem == null)
                {
                    this.hostPropertyGrid.SelectedObject = null;
                    this.connectivityPropertyGrid.SelectedObject = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Applies the changes
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnHostApplyClick(object sender, RoutedEventArgs e)
        {
            // Returns at once when nothing is selected or another apply is running.
            // Property-change handlers call this method, so the guard stops a nested call from
            // writing the same section again.
            if (this.lbxHostHandlers.SelectedItem == null || this._applyingChanges)
            {
                return;
            }

            try
            {
                this._applyingChanges = true;
                this._applyingConnChanges = true;
                bool isSslSupportKeyMissing = false;
                // The host name goes through Utilities.CollapseSpaces and must then contain only
                // letters, digits and spaces. The message box appears only when the pattern fails,
                // and since it has only an OK button that branch always returns after disabling
                // apply.
                this._hostHandler.HostName = Utilities.CollapseSpaces(this._hostHandler.HostName);
                if ((Regex.IsMatch(this._hostHandler.HostName, "^[a-zA-Z0-9 ]*$") == false)
                    && MessageBox.Show(LanguageResources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED,
                        LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning)
                    == MessageBoxResult.OK)
                {
                    this.IsHostApplyEnabled = false;
                    return;
                }

                // The client ID may contain letters, digits, underscores and hyphens. An empty ID
                // also matches, because the pattern uses *.
                if ((Regex.IsMatch(this._hostHandler.ClientID, "^[a-zA-Z0-9_-]*$") == false)
                    && MessageBox.Show(LanguageResources.MESSAGE_SPECIAL_CHARACTERS_NOT_ALLOWED,
                        LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning)
                    == MessageBoxResult.OK)
                {
                    this.IsHostApplyEnabled = false;
                    return;
                }

                var selectedHostIndex = this.lbxHostHandlers.SelectedIndex;
                var lbxHost = this.lbxHostHandlers.SelectedItem.ToString();
                int number;
                // Same display-to-key mapping again; lbxHost becomes the key of the section being
                // edited.
                var result = Int32.TryParse(lbxHost.Substring(0, 1), out number);
                lbxHost = result == false
                                  ? this.lbxHostHandlers.SelectedItem.ToString()
                                  : "_" + this.lbxHostHandlers.SelectedItem;
                lbxHost = lbxHost.Replace(" ", "-");
                // The section is cast to PrintManagerConfigurationSection so single keys can be
                // read with GetElementValue. The stored client ID and, for LCN hosts only, the
                // stored connectivity flag are captured for the change comparison below.
                var configProperties = this._hostConfig.GetSection("HostHandlers/" + lbxHost) as PrintManagerConfigurationSection;
                var configuredClientID = configProperties.GetElementValue("ClientID");
                var configuredConnectivity = this._hostHandler.HandlerType == HostHandlerType.LCN ? configProperties.GetElementValue("InternalSSLSupport") : string.Empty;

                // A stored InternalSSLSupport of "true", or no value at all, means SSL; any other
                // value means VPN. A missing value on an LCN host also sets isSslSupportKeyMissing, so the
                // key is appended below instead of updated. For NPG handlers the value read is
                // empty, so they take the SSL path and get no such key.
                if (configuredConnectivity == "true" || string.IsNullOrEmpty(configuredConnectivity))
                {
                    if (string.IsNullOrEmpty(configuredConnectivity) && this._hostHandler.HandlerType == HostHandlerType.LCN)
                    {
                        isSslSupportKeyMissing = true;
                    }
                    configuredConnectivity = PropertyConstants.LCN_CON_SSL;
                }
                else
                {
                    configuredConnectivity = PropertyConstants.LCN_CON_VPN;
                }
                // The edited name gets the same mapping as stored keys: trimmed, an underscore
                // prefix for a leading digit, and spaces to hyphens. For example, 'Front Desk'
                // becomes 'Front-Desk' and '2 Lobby' becomes '_2-Lobby'.
                var newName = this._hostHandler.HostName.Trim();
                if (Int32.TryParse(newName.Substring(0, 1), out number))
                {
                    newName = "_" + this._hostHandler.HostName;
                }
                newName = newName.Replace(" ", "-");
                var configuredIPAddressList = configProperties.GetElementValue("Config Server Address List");
                // A write happens only when the section key, the trimmed client ID, the
                // connectivity mode or the address list differs from what is stored. An edit that
                // leaves all four unchanged only resets the flags at the end.
                if (configProperties.SectionInformation.Name != newName || configuredClientID != this._hostHandler.ClientID.Trim() || configuredConnectivity != this._connectivityHandler.SSLConnectivity || configuredIPAddressList != this._connectivityHandler.ConfigIPAddress)
                {
                    var hostGroup = this._hostConfig.GetSectionGroup("HostHandlers");
                    var hostConfigurationSectionCollection = hostGroup.Sections;
                    var enumerator = hostConfigurationSectionCollection.Keys.GetEnumerator();
                    var index = 0;
                    // Walks the group's keys by index and rejects the new name when a key already
                    // matches it, ignoring case. The second condition skips the check when the
                    // name is unchanged. Nothing is saved on this path.
                    while (enumerator.MoveNext())
                    {
                        if (newName.Equals(hostConfigurationSectionCollection.GetKey(index), StringComparison.OrdinalIgnoreCase)
                            &&
                            configProperties.SectionInformation.Name != newName)
                        {
                            MessageBox.Show(
                                LanguageResources.MESSAGE_HOST_NAME_ALREADY_EXISTS,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            return;
                        }
                        index++;
                    }

                    // The Instances collection of the edited section is changed in place below;
                    // the save step later moves it, updated, into the rebuilt section.
                    var configPropertyElementCollectionObject = configProperties.Instances;

                    var clientIDs = new List<string>();

                    // Collects the ClientID of every section, this one included, and rejects the
                    // edit when the new ID is already present, unless it equals this section's
                    // stored ID. An ID the host already had therefore never counts as a clash. The
                    // check runs after each value is added, so the first match ends the apply.
                    foreach (PrintManagerConfigurationElement item in hostConfigurationSectionCollection.Cast<PrintManagerConfigurationSection>().SelectMany(printManagerConfigurationSection => printManagerConfigurationSection.Instances.Cast<PrintManagerConfigurationElement>(), (printManagerConfigurationSection, collectionElement) => new { printManagerConfigurationSection, collectionElement }).Where(t => t.collectionElement.Key == "ClientID").Select(t => t.collectionElement))
                    {
                        clientIDs.Add(item.Value);
                        //if the client id was successfully read and the list does not contain the
                        //new value
                        if (clientIDs.Contains(this._hostHandler.ClientID, StringComparer.OrdinalIgnoreCase) && configuredClientID != this._hostHandler.ClientID.Trim())
                        {
                            MessageBox.Show(
                                LanguageResources.MESSAGE_CLIENT_ID_ALREADY_EXISTS,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            return;
                        }
                    }

                    // Only the first ClientID element is updated; the break stops the loop after
                    // it.
                    foreach (
                        var collectionElement in
                            configPropertyElementCollectionObject.Cast<PrintManagerConfigurationElement>().Where(collectionElement => collectionElement.Key == "ClientID"))
                    {
                        collectionElement.Value = this._hostHandler.ClientID;
                        break;
                    }

                    PrintManagerConfigurationElement instancesElement;
                    // isSslSupportKeyMissing means the section had no InternalSSLSupport key, so a new
                    // element is appended; otherwise the existing one is overwritten. SSL is
                    // stored as "true" and clears the address, and VPN is stored as "false".
                    if (isSslSupportKeyMissing)
                    {
                        instancesElement = new PrintManagerConfigurationElement();
                        instancesElement.Key = "InternalSSLSupport";
                        if (this._connectivityHandler.SSLConnectivity.Contains("SSL"))
                        {
                            instancesElement.Value = "true";
                            this._connectivityHandler.ConfigIPAddress = string.Empty;
                        }
                        else
                        {
                            instancesElement.Value = "false";
                        }
                        configPropertyElementCollectionObject.Add(instancesElement);
                    }
                    else
                    {
                        foreach (
                                var element in
                                    configPropertyElementCollectionObject.Cast<PrintManagerConfigurationElement>().Where(element => element.Key == "InternalSSLSupport"))
                        {
                            if (this._connectivityHandler.SSLConnectivity.Contains("SSL"))
                            {
                                element.Value = "true";
                                this._connectivityHandler.ConfigIPAddress = string.Empty;
                            }
                            else
                            {
                                element.Value = "false";
                            }
                            break;
                        }
                    }
                    // Handles the address list element. In VPN mode a missing or invalid address
                    // clears _applyingConnChanges and shows a warning; in SSL mode the address is
                    // cleared. The element is assigned the handler's address either way, but the
                    // section is saved only while both flags are still set.
                    foreach (
                        var collectionElementIP in
                            configPropertyElementCollectionObject.Cast<PrintManagerConfigurationElement>().Where(collectionElementIP => collectionElementIP.Key == "Config Server Address List"))
                    {
                        bool canSet = true;
                        if (!this._connectivityHandler.SSLConnectivity.Contains("SSL"))
                        {
                            // Empty on both sides is the only case treated as missing. A stored
                            // address with an empty new one goes on to the character check, which
                            // rejects empty text with the invalid-address message.
                            if (string.IsNullOrEmpty(collectionElementIP.Value) && string.IsNullOrEmpty(this._connectivityHandler.ConfigIPAddress))
                            {
                                canSet = false;
                            }
                            if (!canSet)
                            {
                                this._applyingConnChanges = false;
                                MessageBox.Show(
                                LanguageResources.MESSAGE_IP_EMPTY,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            }
                            else if (!string.IsNullOrEmpty(collectionElementIP.Value) || !string.IsNullOrEmpty(this._connectivityHandler.ConfigIPAddress))
                            {
                                var check = this.RestrictUnwantedCharacters(this._connectivityHandler.ConfigIPAddress);
                                if (!check)
                                {
                                    this._applyingConnChanges = false;
                                    MessageBox.Show(
                                LanguageResources.MESSAGE_IP_INVALID,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                                }
                            }
                        }
                        else
                        {
                            this._connectivityHandler.ConfigIPAddress = string.Empty;
                        }
                        collectionElementIP.Value = this._connectivityHandler.ConfigIPAddress;
                        break;
                    }
                    // Refreshes the connectivity grid so values changed above, such as an address
                    // cleared for SSL, show there.
                    this.connectivityPropertyGrid.RefreshPropertyList();


                    if (this._applyingConnChanges && this._applyingChanges)
                    {
                        // Renaming builds a new section under newName that shares the edited
                        // Instances, removes the old key and adds the new one. An unchanged name
                        // is removed and added back under the same key. The Full save writes every
                        // setting, then the file is reread and the list rebuilt.
                        var sectionInstance = new PrintManagerConfigurationSection();
                        sectionInstance.SectionName = newName;
                        sectionInstance.Instances = configProperties.Instances;
                        hostConfigurationSectionCollection.Remove(configProperties.SectionInformation.Name);
                        configProperties.SectionInformation.ForceSave = true;
                        hostConfigurationSectionCollection.Add(newName, sectionInstance);
                        this._hostConfig.Save(ConfigurationSaveMode.Full);
                        this.IsHostApplyEnabled = false;
                        this.ReloadConfig("Host.Config");
                        this.PopulateHostHandlers();
                        // Rebuilding the list selects index 0, so the old index is restored to
                        // keep a host selected. After a rename, the key order in the file decides
                        // which host sits at that index.
                        this.lbxHostHandlers.SelectedIndex = selectedHostIndex;
                    }
                }

                // Reached after a successful write, when nothing differed, or when the address
                // check failed. Apply is turned off and the connectivity flag reset for the next
                // run.
                this.IsHostApplyEnabled = false;
                this._applyingConnChanges = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            finally
            {
                // Cleared in finally so every return above, the validation returns included, frees
                // the guard for the next apply.
                this._applyingChanges = false;
            }
        }

        private bool RestrictUnwantedCharacters(string keyWord)
        {
            // 1.Total use 4 octets 
            // 2.Max char in keyword 15 
            // 3.No special Char in the keyword
            // 4.If there is no "." present in keyword or vice versa and will not allow white spaces
            // 5.No .. allowed in keyword
            // 6.An address made only of zeros is not permitted
            // 7.Keywords cannot start or end with "."
            if (!((!string.IsNullOrEmpty(keyWord)
                && !string.IsNullOrWhiteSpace(keyWord))
                && (keyWord.Split('.').Length - 1 == 3)
                && (keyWord.Length <= 15)
                && !Regex.IsMatch(keyWord, @"[^a-zA-Z0-9.]+")
                && !keyWord.Contains("..")
                && !string.IsNullOrWhiteSpace(keyWord.Replace(".", string.Empty).Trim('0'))
                && !keyWord.Substring(keyWord.Length - 1).Contains(".")
                && !keyWord[0].ToString().Contains(".")))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Event when any key is pressed in host
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnHostPreviewkeyDown(object sender, KeyEventArgs e)
        {
            // IsValidKey returns 0 for keys to block, 1 for navigation and modifier keys that pass
            // without marking a change, and 2 for editing keys that pass and enable host apply.
            // Setting Handled stops a blocked key from reaching the edit box.
            var status = this.IsValidKey(e.Key);

            if (status == 0)
            {
                e.Handled = true;
            }

            if (status == 2)
            {
                this.IsHostApplyEnabled = true;
            }
        }

        /// <summary>
        ///  Event when IP address text box is edited
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnHostIPPreviewkeyDown(object sender, KeyEventArgs e)
        {
            // Same scheme with IsValidIPKey, which accepts only digits, the period keys and
            // Backspace as editing keys. Letters and Space are blocked in this field.
            var status = this.IsValidIPKey(e.Key);

            if (status == 0)
            {
                e.Handled = true;
            }

            if (status == 2)
            {
                this.IsHostApplyEnabled = true;
            }
        }

        /// <summary>
        ///  Event when any key is pressed in driver
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDeviceDriversSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null selection happens while PopulateDrivers replaces the items source. The
                // grid then keeps its current driver.
                if (this.lbxDeviceDrivers.SelectedItem == null)
                {
                    return;
                }

                int number;
                // Items are ListBoxDriverTemplate objects, so the section key is derived from
                // Device with the same underscore and hyphen mapping used for hosts.
                string ele = ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;
                var result = Int32.TryParse(ele.Substring(0, 1), out number);
                var name = result == false ? ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device : "_" + ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;
                name = name.Replace(" ", "-");
                var displayName = ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;
                var configProperties = this._driverConfig.GetSection("DeviceDrivers/" + name);
                var configPropertyValues = configProperties.SectionInformation.GetRawXml();

                var configPropertyValuesCollection = this.GetNameValueCollectionFromXml(configPropertyValues);
                // Each Type value builds its own driver class from the keys it needs. A name that
                // is not a DriverType throws in Enum.Parse and is logged. A Type with no case
                // below leaves _driver from the previous selection.
                var type = (DriverType)Enum.Parse(typeof(DriverType), configPropertyValuesCollection["Type"]);

                switch (type)
                {
                    case DriverType.PDF:
                        // PDF drivers read printer, page settings, default-printer, line-feed and
                        // template-path keys. Only this branch shows the Edit button and records
                        // the printer name for the edit window.
                        this._driver = new PDFDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]),
                            Convert.ToString(configPropertyValuesCollection["Windows Printer"]),
                            Convert.ToString(configPropertyValuesCollection["PageSettings"]),
                            Convert.ToString(configPropertyValuesCollection["DefaultPrinter"]),
                            Convert.ToString(configPropertyValuesCollection["IgnoreLineFeeder"]),
                            Convert.ToString(configPropertyValuesCollection["ConfigFilePath"]));

                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;
                        this._printerName = Convert.ToString(configPropertyValuesCollection["Windows Printer"]);
                        this.EditButton.Visibility = Visibility.Visible;
                        break;
                    case DriverType.MIR:
                        // MIR drivers read their address from the key 'Uri' and hide the Edit
                        // button.
                        this._driver = new MIRDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]),
                            Convert.ToString(configPropertyValuesCollection["Uri"]));

                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;
                        this.EditButton.Visibility = Visibility.Collapsed;
                        break;
                    case DriverType.ATB:
                        // ATB drivers keep their serial settings as one comma-separated Port
                        // value, which the driver object reads.
                        this._driver = new ATBDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]),
                            Convert.ToString(configPropertyValuesCollection["Port"]));

                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;

                        this.EditButton.Visibility = Visibility.Collapsed;
                        break;
                    case DriverType.ITINERARY:
                        // Itinerary drivers read seven layout keys as well. A section without some
                        // of them gets empty strings here, and ValidateConfigElements adds those
                        // keys on the next apply.
                        this._driver = new Fenvato.PrintManager.Drivers.ITINDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]),
                            Convert.ToString(configPropertyValuesCollection["Windows Printer"]),
                            Convert.ToString(configPropertyValuesCollection["DefaultPrinter"]),
                            Convert.ToString(configPropertyValuesCollection["IgnoreLineFeeder"]),
                            Convert.ToString(configPropertyValuesCollection["Lines Per Page"]),
                            Convert.ToString(configPropertyValuesCollection["Top Margin"]),
                            Convert.ToString(configPropertyValuesCollection["Left Margin"]),
                            Convert.ToString(configPropertyValuesCollection["Characters Per Line"]),
                            Convert.ToString(configPropertyValuesCollection["Font Name"]),
                            Convert.ToString(configPropertyValuesCollection["Font Size"]),
                            Convert.ToString(configPropertyValuesCollection["Line Spacing"]));
                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;
                        this.EditButton.Visibility = Visibility.Collapsed;
                        break;
                    case DriverType.OPTAT:
                        // OPTAT drivers read the same comma-separated Port value as ATB, plus the
                        // Append Form Feed flag.
                        this._driver = new OPTATDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]),
                            Convert.ToString(configPropertyValuesCollection["Port"]),
                            Convert.ToString(configPropertyValuesCollection["Append Form Feed"]));

                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;
                        this.EditButton.Visibility = Visibility.Collapsed;
                        break;
                    case DriverType.NULL:
                        // NULL drivers carry only the name, type, ordinal and driver keys.
                        this._driver = new NULLDriver(
                            displayName,
                            type,
                            Convert.ToString(configPropertyValuesCollection["Ordinal"]),
                            Convert.ToString(configPropertyValuesCollection["Driver"]));

                        this._driver.PropertyChanged -= this.OnDriverPropertyChanged;
                        this._driver.PropertyChanged += this.OnDriverPropertyChanged;
                        this.EditButton.Visibility = Visibility.Collapsed;
                        break;

                }

                // The grid edits _driver directly; each edit raises OnDriverPropertyChanged, which
                // applies it at once.
                this.devicePropertyGrid.SelectedObject = this._driver;
                this.devicePropertyGrid.Visibility = this.lbxDeviceDrivers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            
        }

        /// <summary>
        ///  Handles OnAddNewDeviceClick
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnAddNewDeviceClick(object sender, RoutedEventArgs e)
        {
            // The device wizard writes the new section itself. Its AddNew event tells this window
            // to reread Driver.config, and the handler is detached once the modal dialog closes.
            var dialog = new WizardApplication.MainWindow();
            dialog.AddNew += this.OnAddNewDevice;
            dialog.Owner = this;
            dialog.ShowDialog();
            dialog.AddNew -= this.OnAddNewDevice;
        }

        /// <summary>
        /// deletes for service config
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDeviceDelete(object sender, RoutedEventArgs e)
        {
            try
            {
                string lbxSelectedDevice = ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;


                // The prompt names the device and Driver.config. Any answer but Yes leaves the
                // file untouched.
                if (MessageBox.Show(
                    string.Format(Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.PROMPT_DELETE, lbxSelectedDevice, "Driver.config"),
                    Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.TITLE_PRINT_MANAGER_CONFIGURATION,
                    MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                int number;

                // Same key mapping as in the selection handler. For example, '7 Tags' becomes
                // '_7-Tags'.
                var result = Int32.TryParse(lbxSelectedDevice.Substring(0, 1), out number);
                lbxSelectedDevice = result == false
                                  ? ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device
                                  : "_" + ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;
                lbxSelectedDevice = lbxSelectedDevice.Replace(" ", "-");

                var configProperties = this._driverConfig.GetSection("DeviceDrivers/" + lbxSelectedDevice);
                // Same remove, ForceSave and Full save sequence as host deletion. A missing
                // section skips the save, but the reload below still runs.
                if (configProperties != null)
                {
                    this._driverConfig.GetSectionGroup("DeviceDrivers").Sections.Remove(lbxSelectedDevice);
                    configProperties.SectionInformation.ForceSave = true;
                    this._driverConfig.Save(ConfigurationSaveMode.Full);
                }

                // Rereads Driver.config and rebuilds the list, which selects and loads the first
                // driver.
                this.ReloadConfig("Driver.Config");
                this.PopulateDrivers();
                this.SetChanges();
                // With no driver left, nothing loads, so the grid is cleared here.
                if (this.lbxDeviceDrivers.SelectedItem == null)
                {
                    this.devicePropertyGrid.SelectedObject = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        ///  Applies the changes is made to driver
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDeviceApplyClick(object sender, RoutedEventArgs e)
        {
            // Apply is turned off before anything else, so a rejected or failed validation also
            // leaves it off until the next key press or property change.
            this.IsDriverApplyEnabled = false;

            // The same guard as the host apply. The property-change handler calls this method, so
            // a nested call returns here.
            if (this.lbxDeviceDrivers.SelectedItem == null || this._applyingChanges)
            {
                return;
            }

            try
            {
                this._applyingChanges = true;
                // Selection index saved so the same-name path can select the edited driver again
                // after the list is rebuilt.
                var index = this.lbxDeviceDrivers.SelectedIndex;
                string deviceName = ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;

                int number;

                var result = Int32.TryParse(deviceName.Substring(0, 1), out number);
                deviceName = result == false
                                  ? ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device
                                  : "_" + ((ListBoxDriverTemplate)this.lbxDeviceDrivers.SelectedItem).Device;
                deviceName = deviceName.Replace(" ", "-");
                var configProperties = this._driverConfig.GetSection("DeviceDrivers/" + deviceName) as PrintManagerConfigurationSection;
                // The new name comes from the driver object and must be letters, digits and spaces
                // before mapping. An empty name passes the pattern, but the Substring below then
                // throws, and the catch logs it.
                var newName = this._driver.DriverName;
                if (Regex.IsMatch(newName, "^[0-9a-zA-Z ]*$") == false)
                {
                    MessageBox.Show(
                                LanguageResources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                    return;
                }
                result = Int32.TryParse(newName.Substring(0, 1), out number);
                if (result == true)
                {
                    newName = "_" + newName;
                }
                newName = newName.Replace(" ", "-");
                // Two paths follow. A new name rebuilds the section under that key, while the same
                // name updates the existing section in place.
                if (configProperties.SectionInformation.Name != newName)
                {
                    var deviceConfigurationSections = this._driverConfig.GetSectionGroup("DeviceDrivers");
                    var deviceConfigurationSectionCollection = deviceConfigurationSections.Sections;
                    var enumerator = deviceConfigurationSectionCollection.Keys.GetEnumerator();
                    var driverIndex = 0;
                    // Rejects the new name when any existing key matches it, ignoring case.
                    // Nothing is saved on this path.
                    while (enumerator.MoveNext())
                    {
                        if (newName.Equals(deviceConfigurationSectionCollection.GetKey(driverIndex), StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show(
                                LanguageResources.MESSAGE_DEVICE_NAME_ALREADY_EXISTS,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            return;
                        }
                        driverIndex++;
                    }

                    var configPropertyElementCollectionObject = configProperties.Instances;
                    // throw error for ordinal
                    var ordinals = new List<string>();

                    // Ordinal is checked only when it differs from the stored one. It must parse
                    // as an integer from 1 to 254: '0', '255' and 'x' are rejected, while '254' is
                    // accepted. It is then compared as text with every section's Ordinal. Because
                    // this section's stored value differs, any match belongs to another device.
                    if (configProperties.GetElementValue("Ordinal") != this._driver.Ordinal)
                    {
                        // throw error if ordinal is not number or is greater than 255
                        if ((Int32.TryParse(this._driver.Ordinal, out number) == false || number >= 255 || number <= 0))
                        {
                            MessageBox.Show(
                                LanguageResources.MESSAGE_DEVICE_MUST_BE_BETWEEN_1_AND_254,
                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                            return;
                        }

                        var drivergroup = this._driverConfig.GetSectionGroup("DeviceDrivers");
                        var driverConfigurationSectionCollection = drivergroup.Sections;
                        foreach (PrintManagerConfigurationElement item in driverConfigurationSectionCollection.Cast<PrintManagerConfigurationSection>().SelectMany(printManagerConfigurationSection => printManagerConfigurationSection.Instances.Cast<PrintManagerConfigurationElement>(), (printManagerConfigurationSection, collectionElement) => new { printManagerConfigurationSection, collectionElement }).Where(t => t.collectionElement.Key == "Ordinal").Select(t => t.collectionElement))
                        {
                            ordinals.Add(item.Value);
                            if (ordinals.Contains(this._driver.Ordinal, StringComparer.OrdinalIgnoreCase))
                            {
                                MessageBox.Show(
                                    LanguageResources.MESSAGE_ORDINAL_ALREADY_EXISTS,
                                    LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                                return;
                            }
                        }
                    }

                    // For itinerary drivers, missing layout keys are added first so the update
                    // pass below has elements to fill.
                    this.ValidateConfigElements(configPropertyElementCollectionObject);

                    // Each element goes through all six updaters. Each one checks the runtime type
                    // of _driver and returns unless it matches, so only one of them writes values.
                    foreach (
                        var collectionElement in configPropertyElementCollectionObject.Cast<PrintManagerConfigurationElement>()
                        )
                    {
                        this.UpdateATBSection(collectionElement);
                        this.UpdatePdfSection(collectionElement);
                        this.UpdateItinerarySection(collectionElement);
                        this.UpdateMirSection(collectionElement);
                        this.UpdateOPTATSection(collectionElement);
                        this.UpdateNULLSection(collectionElement);
                    }

                    //update

                    var instance = new PrintManagerConfigurationSection();
                    // Checked after mapping, so hyphens and the underscore prefix are allowed
                    // here. The elements were already updated in memory, and returning skips only
                    // the save.
                    if (!Regex.IsMatch(newName, "^[0-9a-zA-Z-_]*$"))
                    {
                        MessageBox.Show(
                            LanguageResources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED,
                            LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                        return;
                    }
                    // Same rename sequence as for hosts. A new section under newName shares the
                    // updated Instances and replaces the old key; the file is then saved in Full
                    // mode, reread and listed again.
                    instance.SectionName = newName;
                    instance.Instances = configProperties.Instances;
                    deviceConfigurationSectionCollection.Remove(configProperties.SectionInformation.Name);
                    configProperties.SectionInformation.ForceSave = true;
                    deviceConfigurationSectionCollection.Add(newName, instance);
                    this._driverConfig.Save(ConfigurationSaveMode.Full);
                    this.ReloadConfig("Driver.Config");
                    this.PopulateDrivers();
                }
                else
                {

                    // Same-name path. The ordinal rules match the rename path, but a range failure
                    // also rereads the file and rebuilds the list, so the grid shows values from
                    // the file again.
                    if (configProperties != null)
                    {
                        var collection = configProperties.Instances;
                        var ordinals = new List<string>();
                        if (configProperties.GetElementValue("Ordinal") != this._driver.Ordinal)
                        {
                            // throw error if ordinal is not number or is greater than 255
                            if ((Int32.TryParse(this._driver.Ordinal, out number) == false || number >= 255 || number <= 0))
                            {
                                MessageBox.Show(
                                    LanguageResources.MESSAGE_DEVICE_MUST_BE_BETWEEN_1_AND_254,
                                    LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                                this.ReloadConfig("Driver.Config");
                                this.PopulateDrivers();
                                return;
                            }
                            var drivergroup = this._driverConfig.GetSectionGroup("DeviceDrivers");
                            var driverConfigurationSectionCollection = drivergroup.Sections;
                            // Walks every section's elements directly; the first section whose
                            // Ordinal equals the new value stops the apply.
                            foreach (PrintManagerConfigurationSection item in driverConfigurationSectionCollection)
                            {
                                foreach (PrintManagerConfigurationElement element in item.Instances)
                                {
                                    if (element.Key == "Ordinal")
                                    {
                                        ordinals.Add(element.Value);
                                        if (ordinals.Contains(this._driver.Ordinal, StringComparer.OrdinalIgnoreCase))
                                        {
                                            MessageBox.Show(
                                                LanguageResources.MESSAGE_ORDINAL_ALREADY_EXISTS,
                                                LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Warning);
                                            return;
                                        }
                                    }
                                }
                            }

                        }
                        this.ValidateConfigElements(collection);
                        foreach (
                                var collectionElement in
                                    collection.Cast<PrintManagerConfigurationElement>())
                        {

                            this.UpdateATBSection(collectionElement);
                            this.UpdatePdfSection(collectionElement);
                            this.UpdateItinerarySection(collectionElement);
                            this.UpdateMirSection(collectionElement);
                            this.UpdateOPTATSection(collectionElement);
                            this.UpdateNULLSection(collectionElement);
                        }

                        // The section is saved only when the driver's Ordinal is all digits, an
                        // empty ordinal included. An unchanged, non-numeric ordinal skips the
                        // save, but the file is still reread below.
                        if (Regex.IsMatch(this._driver.Ordinal, "^[0-9]*$"))
                        {
                            configProperties.Instances = collection;
                            configProperties.SectionInformation.ForceSave = true;
                            this._driverConfig.Save(ConfigurationSaveMode.Full);
                        }
                        this.ReloadConfig("Driver.Config");
                        this.PopulateDrivers();
                    }
                    // Restores the selection that rebuilding the list moved to the first entry.
                    this.lbxDeviceDrivers.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            finally
            {
                // Cleared in finally so the validation returns above also free the guard.
                this._applyingChanges = false;
            }
        }

        /// <summary>
        /// For itinerary drivers, appends an element with no value for each layout key the section
        /// lacks. For example, a section without 'Font Size' gains that key, and
        /// UpdateItinerarySection then writes the driver's value into it. Other driver types pass
        /// through unchanged.
        /// </summary>
        private void ValidateConfigElements(PrintManagerConfigurationElementCollection collection)
        {
            if (this._driver is ITINDriver)
            {
                var keyList = new string[] { "Lines Per Page", "Top Margin", "Left Margin", "Characters Per Line", "Font Name", "Font Size", "Line Spacing" };
                foreach (string key in keyList)
                {
                    bool keyFound = false;
                    foreach (PrintManagerConfigurationElement item in collection.Cast<PrintManagerConfigurationElement>().Where(collectionElement => collectionElement.Key == key)
                        )
                    {
                        if (item.Key != key)
                        {
                            continue;
                        }

                        keyFound = true;
                        break;
                    }

                    if (!keyFound)
                    {
                        PrintManagerConfigurationElement instance = new PrintManagerConfigurationElement();
                        instance.Key = key;
                        collection.Add(instance);
                    }
                }
            }
        }

        /// <summary>
        ///  sort column when clicked
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDeviceDriversColumnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var column = e.OriginalSource as GridViewColumnHeader;
                // Ignores clicks that are not on a header, and clicks on the padding header that
                // fills the space after the last column.
                if ((column == null) || (column.Role == GridViewColumnHeaderRole.Padding))
                {
                    return;
                }

                // A newly clicked column starts in ascending order. Clicking the same column again
                // flips the last direction: ascending becomes descending and back.
                var direction = column != this._lastHeaderClickedDriver ? ListSortDirection.Ascending : this._lastDirectionDriver == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

                var header = column.Column.Header as string;

                // The header text is passed to SortDevice as the property name to sort by.
                this.SortDevice(header, direction);

                // The template resource matching the direction is set on the clicked header. The
                // previous header's template is cleared, so only one column carries a sort
                // template.
                column.Column.HeaderTemplate = direction == ListSortDirection.Ascending
                                                   ? this.Resources["HeaderTemplateAscending"] as DataTemplate
                                                   : this.Resources["HeaderTemplateDescending"] as DataTemplate;

                if ((this._lastHeaderClickedDriver != null) && (this._lastHeaderClickedDriver != column))
                {
                    this._lastHeaderClickedDriver.Column.HeaderTemplate = null;
                }

                this._lastHeaderClickedDriver = column;
                this._lastDirectionDriver = direction;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in PrintManagerConfiguration - lbxDeviceDrivers_Click() method as ", ex);
            }
        }

        /// <summary>
        /// only allows valid value to be entered
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDriverPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Same 0, 1 and 2 scheme as the host keys, using IsValidDriverKey, with apply enabled
            // for editing keys.
            var status = this.IsValidDriverKey(e.Key);

            if (status == 0)
            {
                e.Handled = true;
            }

            if (status == 2)
            {
                this.IsDriverApplyEnabled = true;
            }
        }

        /// <summary>
        /// Event fires when something in driver is changed
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnDriverPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every driver property edit is applied at once: the flag is set, OnDeviceApplyClick
            // runs with a null event argument, then SetChanges marks changes as pending and
            // updates the restart notice.
            this.IsDriverApplyEnabled = true;
            this.OnDeviceApplyClick(this, null);
            this.SetChanges();
        }

        /// <summary>
        /// Event fires when something in host is changed
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnHostPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every host property edit is applied at once through the host apply with a null event
            // argument, then SetChanges records the pending change.
            this.IsHostApplyEnabled = true;
            this.OnHostApplyClick(this, null);
            this.SetChanges();
        }

        /// <summary>
        /// Event fires when connectivity is changed
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnConnectivityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Connectivity edits go through the same host apply, since the connectivity values are
            // stored in the host section.
            this.IsHostApplyEnabled = true;
            this.OnHostApplyClick(this, null);
            this.SetChanges();
        }

        /// <summary>
        ///  add new host
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnAddNewHost(object sender, RoutedEventArgs e)
        {
            try
            {
                // Called by the host wizard after it writes Host.config. The file is reread and
                // the list rebuilt before changes are marked as pending.
                this.ReloadConfig("Host.Config");
                this.PopulateHostHandlers();
                this.SetChanges();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        ///  Added new driver
        /// </summary>
        /// <param name="sender"> Event Sender </param>
        /// <param name="e"> Event Argument </param>
        private void OnAddNewDevice(object sender, RoutedEventArgs e)
        {
            try
            {
                // Called by the device wizard and after a PDF edit. Driver.config is reread and
                // the list rebuilt before changes are marked as pending.
                this.ReloadConfig("Driver.Config");
                this.PopulateDrivers();
                this.SetChanges();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// REmoves all invalid key
        /// </summary>
        /// <param name="key"> Key </param>
        /// <returns> Returns the status</returns>
        private int IsValidKey(Key key)
        {
            // Class 1 covers navigation, lock, modifier and system keys, plus Space. They reach
            // the edit box without enabling apply.
            switch (key)
            {
                case Key.Left:
                case Key.Right:
                case Key.Tab:
                case Key.Up:
                case Key.Down:
                case Key.Prior: 
                case Key.Next:
                case Key.Cancel:
                case Key.CapsLock:
                case Key.Escape:
                case Key.Clear:
                case Key.CrSel:
                case Key.Delete:
                case Key.End:
                case Key.Home:
                case Key.Enter:
                case Key.Help:
                case Key.Insert:
                case Key.LeftAlt:
                case Key.LeftCtrl:
                case Key.LeftShift:
                case Key.NumLock:
                case Key.Print:
                case Key.Snapshot:
                case Key.RightAlt:
                case Key.RightCtrl:
                case Key.RightShift:
                case Key.Scroll:
                case Key.Select:
                case Key.Space:
                case Key.System:
                    {
                        return 1;
                    }

                // Class 2 covers Backspace, letters, digits, numpad digits, numpad decimal, comma,
                // pipe and semicolon. These change the text and enable apply.
                case Key.Back:
                case Key.Decimal:
                case Key.OemComma:
                case Key.OemPipe:
                case Key.OemSemicolon:
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.A:
                case Key.B:
                case Key.C:
                case Key.D:
                case Key.E:
                case Key.F:
                case Key.G:
                case Key.H:
                case Key.I:
                case Key.J:
                case Key.K:
                case Key.L:
                case Key.M:
                case Key.N:
                case Key.O:
                case Key.P:
                case Key.Q:
                case Key.R:
                case Key.S:
                case Key.T:
                case Key.U:
                case Key.V:
                case Key.W:
                case Key.X:
                case Key.Y:
                case Key.Z:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        return 2;
                    }
            }

            // Any other key, such as period or minus, returns 0 and is blocked.
            return 0;
        }

        /// <summary>
        /// REmoves all invalid key
        /// </summary>
        /// <param name="key"> Key </param>
        /// <returns> Returns the status</returns>
        private int IsValidIPKey(Key key)
        {
            // Unlike IsValidKey, Space is not in the pass-through class, so it is blocked in
            // address fields.
            switch (key)
            {
                case Key.Left:
                case Key.Right:
                case Key.Tab:
                case Key.Up:
                case Key.Down:
                case Key.Prior:
                case Key.Next:
                case Key.Cancel:
                case Key.CapsLock:
                case Key.Escape:
                case Key.Clear:
                case Key.CrSel:
                case Key.Delete:
                case Key.End:
                case Key.Home:
                case Key.Enter:
                case Key.Help:
                case Key.Insert:
                case Key.LeftAlt:
                case Key.LeftCtrl:
                case Key.LeftShift:
                case Key.NumLock:
                case Key.Print:
                case Key.Snapshot:
                case Key.RightAlt:
                case Key.RightCtrl:
                case Key.RightShift:
                case Key.Scroll:
                case Key.Select:
                case Key.System:
                    {
                        return 1;
                    }

                // Editing keys are limited to digits, the main and numpad period keys, and
                // Backspace, which is enough to type the dotted addresses
                // RestrictUnwantedCharacters checks.
                case Key.Back:
                case Key.Decimal:
                case Key.OemPeriod:
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        return 2;
                    }
            }

            // Letters, Space and every other key are blocked.
            return 0;
        }

        /// <summary>
        /// REmoves all invalid key
        /// </summary>
        /// <param name="key"> Key </param>
        /// <returns> Returns the status</returns>
        private int IsValidDriverKey(Key key)
        {
            // The pass-through class matches IsValidKey's, Space included.
            switch (key)
            {
                case Key.Left:
                case Key.Right:
                case Key.Tab:
                case Key.Up:
                case Key.Down:
                case Key.Prior:
                case Key.Next:
                case Key.Cancel:
                case Key.CapsLock:
                case Key.Escape:
                case Key.Clear:
                case Key.CrSel:
                case Key.Delete:
                case Key.End:
                case Key.Home:
                case Key.Enter:
                case Key.Help:
                case Key.Insert:
                case Key.LeftAlt:
                case Key.LeftCtrl:
                case Key.LeftShift:
                case Key.NumLock:
                case Key.Print:
                case Key.Snapshot:
                case Key.RightAlt:
                case Key.RightCtrl:
                case Key.RightShift:
                case Key.Scroll:
                case Key.Select:
                case Key.Space:
                case Key.System:
                    {
                        return 1;
                    }

                // The editing class is IsValidKey's set plus OemMinus. Oem1 and Oem5 are the same
                // keys as OemSemicolon and OemPipe in the WPF Key enumeration.
                case Key.Back:
                case Key.Decimal:
                case Key.OemComma:
                case Key.OemMinus:
                case Key.Oem1:
                case Key.Oem5:                
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.A:
                case Key.B:
                case Key.C:
                case Key.D:
                case Key.E:
                case Key.F:
                case Key.G:
                case Key.H:
                case Key.I:
                case Key.J:
                case Key.K:
                case Key.L:
                case Key.M:
                case Key.N:
                case Key.O:
                case Key.P:
                case Key.Q:
                case Key.R:
                case Key.S:
                case Key.T:
                case Key.U:
                case Key.V:
                case Key.W:
                case Key.X:
                case Key.Y:
                case Key.Z:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        return 2;
                    }
            }

            return 0;
        }

        /// <summary>
        /// Populates the config
        /// </summary>
        private void PopulateDrivers()
        {
            try
            {
                // Walks the section keys by index and turns each into a list item. A key
                // containing an underscore loses every underscore, then hyphens become spaces, so
                // '_3-Label-Printer' shows as '3 Label Printer'.
                var deviceConfigSections = this._driverConfig.GetSectionGroup("DeviceDrivers");
                var deviceConfigurationSectionCollection = deviceConfigSections.Sections;
                var enumerator = deviceConfigurationSectionCollection.Keys.GetEnumerator();
                var deviceDrivers = new List<ListBoxDriverTemplate>();
                var driverIndex = 0;
                while (enumerator.MoveNext())
                {
                    var configProperties = this._driverConfig.GetSection("DeviceDrivers/" + deviceConfigurationSectionCollection.GetKey(driverIndex)) as PrintManagerConfigurationSection;
                    ListBoxDriverTemplate deviceItem = new ListBoxDriverTemplate();
                    deviceItem.Device = deviceConfigurationSectionCollection.GetKey(driverIndex).Contains("_") ? deviceConfigurationSectionCollection.GetKey(driverIndex).Replace("_", string.Empty).Replace("-", " ") : deviceConfigurationSectionCollection.GetKey(driverIndex).Replace("-", " ");
                    // Ordinal is parsed with Convert.ToInt32. If several Ordinal elements exist
                    // the last one wins; a non-numeric value throws, so the catch logs it and the
                    // list keeps its old items.
                    foreach (PrintManagerConfigurationElement element in configProperties.Instances.Cast<PrintManagerConfigurationElement>().Where(element => element.Key == "Ordinal"))
                    {
                        deviceItem.Ordinal = Convert.ToInt32(element.Value);
                    }
                    deviceDrivers.Add(deviceItem);
                    driverIndex++;
                }
                // Replacing ItemsSource and then selecting index 0 loads the first driver through
                // the selection handler.
                this.lbxDeviceDrivers.ItemsSource = deviceDrivers;
                this.lbxDeviceDrivers.SelectedIndex = 0;
            }
            catch (ConfigurationErrorsException ex)
            {
                Logger.Error(ex.ToString());
            }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// populates host handler
        /// </summary>
        private void PopulateHostHandlers()
        {
            try
            {
                var hostConfigSections = this._hostConfig.GetSectionGroup("HostHandlers");
                var hostConfigurationSectionCollection = hostConfigSections.Sections;
                var enumerator = hostConfigurationSectionCollection.Keys.GetEnumerator();
                var hostNames = new List<string>();
                var hostIndex = 0;
                while (enumerator.MoveNext())
                {
                    // Mirrors the mapping in PopulateDrivers: every underscore is removed, not
                    // only a leading one, and hyphens become spaces. For example, 'HQ-Main' shows
                    // as 'HQ Main'.
                    if (hostConfigurationSectionCollection.GetKey(hostIndex).Contains("_"))
                    {
                        var hostName = hostConfigurationSectionCollection.GetKey(hostIndex).Replace("_", string.Empty).Replace("-", " ");
                        hostNames.Add(hostName);
                    }
                    else
                    {
                        hostNames.Add(hostConfigurationSectionCollection.GetKey(hostIndex).Replace("-", " "));
                    }

                    hostIndex++;
                }
                // A plain list of strings is bound, and selecting index 0 loads the first host
                // into the grids.
                this.lbxHostHandlers.ItemsSource = hostNames;
                this.lbxHostHandlers.SelectedIndex = 0;
            }
            catch (ConfigurationErrorsException ex)
            {
                Logger.Error(ex.ToString());
            }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            }

        }

        /// <summary>
        /// Reads the raw XML of one section and collects the key and value attributes of every add
        /// element, matching the tag name without regard to case. Closing add tags carry no
        /// attributes and are skipped. Repeated keys are joined by NameValueCollection, so two
        /// 'Port' entries with 'A' and 'B' read back as 'A,B'. A section with no add elements
        /// returns null rather than an empty collection.
        /// </summary>
        private NameValueCollection GetNameValueCollectionFromXml(string xml)
        {
            var values = new NameValueCollection();

            using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml)))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.LocalName.ToLower() != "add")
                    {
                        continue;
                    }

                    if (xmlReader.HasAttributes)
                    {
                        values.Add(
                            xmlReader.GetAttribute("key"),
                            xmlReader.GetAttribute("value"));
                    }
                }

                //Close the reader
                xmlReader.Close();
            }

            if (values.Count == 0)
            {
                values = null;
            }

            return values;
        }

        /// <summary>
        /// gets the config
        /// </summary>
        /// <param name="configFileName"> config File Name </param>
        /// <param name="config"> output Config file </param>
        /// <param name="sectionGroupNameToRead"> section Group Name To Read </param>
        /// <returns> true if success</returns>
        private bool GetConfig(string configFileName, out System.Configuration.Configuration config, string sectionGroupNameToRead)
        {
            // Builds the path from the application base directory and opens it as a mapped exe
            // configuration. Opening does not depend on the file existing, so the out value is
            // assigned before the existence check. Returns true only when the file exists and
            // contains the named section group.
            string sPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + configFileName;
            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
            configFileMap.ExeConfigFilename = sPath;
            config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            if (!File.Exists(sPath))
            {
                return false;
            }
            return config.GetSectionGroup(sectionGroupNameToRead) != null;
        }

        /// <summary>
        /// reload config
        /// </summary>
        /// <param name="configname"> config name </param>
        private void ReloadConfig(string configname)
        {
            // Any name other than 'Host.Config' reloads the driver file. The field is set to null,
            // then replaced by a fresh read; the GetConfig result is not checked here.
            if (configname == "Host.Config")
            {
                this._hostConfig = null;
                this.GetConfig("Host.Config", out this._hostConfig, "HostHandlers");
            }
            else
            {
                this._driverConfig = null;
                this.GetConfig("Driver.Config", out this._driverConfig, "DeviceDrivers");
            }

        }

        /// <summary>
        /// update ATB section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdateATBSection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                // Called for every element of the section, and acts only when the current driver
                // is an ATB driver.
                if (!(this._driver is ATBDriver))
                {
                    return;
                }

                switch (collectionElement.Key)
                {
                    case "Port":
                        // Port is written as six fields joined by commas with no spaces: port
                        // name, bits per second, data bits, parity, stop bits and flow control, in
                        // that order, each in its string form.
                        collectionElement.Value = ((ATBDriver)this._driver).PortName + "," + ((ATBDriver)this._driver).BitsPerSecond + "," + ((ATBDriver)this._driver).DataBits + "," + ((ATBDriver)this._driver).Parity + "," + ((ATBDriver)this._driver).StopBits + "," + ((ATBDriver)this._driver).FlowControl;
                        break;
                    case "Ordinal":
                        collectionElement.Value = this._driver.Ordinal;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdateATBSection() " + ex.Message);
            }
        }

        /// <summary>
        /// Update pdf section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdatePdfSection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                if (!(this._driver is PDFDriver))
                {
                    return;
                }

                // Maps each known key to the matching PDF driver property. Keys not listed keep
                // their stored value.
                switch (collectionElement.Key)
                {
                    case "PageSettings":
                        {
                            collectionElement.Value = ((PDFDriver)this._driver).SupportedDocuments;
                            collectionElement.LockItem = true;
                            break;
                        }

                    case "Windows Printer":
                        {
                            collectionElement.Value = ((PDFDriver)this._driver).WindowsPrinter;
                            break;
                        }

                    case "Ordinal":
                        {
                            collectionElement.Value = this._driver.Ordinal;
                            break;
                        }

                    case "DefaultPrinter":
                        {
                            collectionElement.Value = ((PDFDriver)this._driver).UseDefaultPrinter;
                            break;
                        }

                    case "IgnoreLineFeeder":
                        {
                            collectionElement.Value = ((PDFDriver)this._driver).IgnoreLineFeeder;
                            break;
                        }

                    case "ConfigFilePath":
                        {
                            collectionElement.Value = ((PDFDriver)this._driver).FormTemplateFile;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdatePDFSection() " + ex.Message);
            }
        }

        /// <summary>
        /// UPdate itinerary section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdateItinerarySection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                if (!(this._driver is ITINDriver))
                {
                    return;
                }

                // Numeric layout values are written with ToString. Font Name and Font Size are
                // copied as they are.
                switch (collectionElement.Key)
                {
                    case "Windows Printer":
                        collectionElement.Value = ((ITINDriver)this._driver).WindowsPrinter;
                        break;
                    case "Ordinal":
                        collectionElement.Value = this._driver.Ordinal;
                        break;
                    case "DefaultPrinter":
                        collectionElement.Value = ((ITINDriver)this._driver).UseDefaultPrinter;
                        break;
                    case "IgnoreLineFeeder":
                        collectionElement.Value = ((ITINDriver)this._driver).IgnoreLineFeeder;
                        break;
                    case "Lines Per Page":
                        collectionElement.Value = ((ITINDriver)this._driver).LinesPerPage.ToString();
                        break;
                    case "Top Margin":
                        collectionElement.Value = ((ITINDriver)this._driver).TopMargin.ToString();
                        break;
                    case "Left Margin":
                        collectionElement.Value = ((ITINDriver)this._driver).LeftMargin.ToString();
                        break;
                    case "Characters Per Line":
                        collectionElement.Value = ((ITINDriver)this._driver).CharactersPerLine.ToString();
                        break;
                    case "Font Name":
                        collectionElement.Value = ((ITINDriver)this._driver).FontName;
                        break;
                    case "Font Size":
                        collectionElement.Value = ((ITINDriver)this._driver).FontSize;
                        break;
                    case "Line Spacing":
                        collectionElement.Value = ((ITINDriver)this._driver).LineSpacing.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdateItinerarySection() " + ex.Message);
            }
        }

        /// <summary>
        /// update NULL section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdateNULLSection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                if (!(this._driver is NULLDriver))
                {
                    return;
                }

                // NULL drivers store only the ordinal; every other element keeps its stored value.
                switch (collectionElement.Key)
                {
                    case "Ordinal":
                        collectionElement.Value = this._driver.Ordinal;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdateNULLSection() " + ex.Message);
            }
        }

        /// <summary>
        /// Update OPT AT section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdateOPTATSection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                if (!(this._driver is OPTATDriver))
                {
                    return;
                }

                switch (collectionElement.Key)
                {
                    case "Port":
                        // Same six-field comma-joined Port format as ATB.
                        collectionElement.Value = ((OPTATDriver)this._driver).PortName + "," + ((OPTATDriver)this._driver).BitsPerSecond + "," + ((OPTATDriver)this._driver).DataBits + "," + ((OPTATDriver)this._driver).Parity + "," + ((OPTATDriver)this._driver).StopBits + "," + ((OPTATDriver)this._driver).FlowControl;
                        break;
                    case "Append Form Feed":
                        collectionElement.Value = ((OPTATDriver)this._driver).AppendFormFeed;
                        break;
                    case "Ordinal":
                        collectionElement.Value = this._driver.Ordinal;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdateOPTATSection() " + ex.Message);
            }
        }

        /// <summary>
        /// Update MIR section
        /// </summary>
        /// <param name="collectionElement"> collectionElement </param>
        private void UpdateMirSection(PrintManagerConfigurationElement collectionElement)
        {
            try
            {
                if (!(this._driver is MIRDriver))
                {
                    return;
                }

                // MIR drivers update the 'URI' element and the ordinal; other keys keep their
                // stored values.
                switch (collectionElement.Key)
                {
                    case "URI":
                        collectionElement.Value = ((MIRDriver)this._driver).Uri;
                        break;
                    case "Ordinal":
                        collectionElement.Value = this._driver.Ordinal;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in UpdateMirSection() " + ex.Message);
            }
        }

        /// <summary>
        /// sorts the device
        /// </summary>
        /// <param name="sortBy"> sort By </param>
        /// <param name="direction"> direction </param>
        private void SortDevice(string sortBy, ListSortDirection direction)
        {
            // Works on the default collection view of the bound list, so the view shows the sort
            // while the list keeps its own order. Existing sort descriptions are cleared so only
            // the last clicked column sorts.
            var dataView = CollectionViewSource.GetDefaultView(this.lbxDeviceDrivers.ItemsSource);
            dataView.SortDescriptions.Clear();
            var sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        /// <summary>
        /// set changes
        /// </summary>
        private void SetChanges()
        {
            // Marks changes as pending so Close and Exit offer a restart. The grids are then
            // refreshed, and each is shown only when its list has entries.
            this._hasChanges = true;

            this.hostPropertyGrid.RefreshPropertyList();
            this.hostPropertyGrid.Visibility = this.lbxHostHandlers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;

            this.connectivityPropertyGrid.RefreshPropertyList();
            this.connectivityPropertyGrid.Visibility = this.lbxHostHandlers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;

            this.devicePropertyGrid.Visibility = this.lbxDeviceDrivers.Items.Count > 0 ? Visibility.Visible : Visibility.Hidden;

            // The restart notice appears only when the service is not stopped or the monitor
            // process is running. Reading Status throws if no service of that name is installed,
            // which counts as stopped.
            var gpmService = new ServiceController("GPM_Service.exe");

            // The first process found with the monitor's name, if any, counts as running.
            var presence = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");
            var processMonitorService = presence.Length > 0 ? presence[0] : null;

            ServiceControllerStatus gpmServiceStatus;
            try
            {
                gpmServiceStatus = gpmService.Status;
            }
            catch (InvalidOperationException)
            {
                gpmServiceStatus = ServiceControllerStatus.Stopped;
            }

            // if both services is stopped return
            if (gpmServiceStatus == ServiceControllerStatus.Stopped && processMonitorService == null)
            {
                return;
            }

            // Shown only when the service is running or the monitor process exists. RestartService
            // is what clears it on close or exit.
            this._notifyChangesTextBlock.Text = LanguageResources.MESSAGE_NOTIFY_RESTART;
        }

        /// <summary>
        /// RESTART service
        /// </summary>
        private void RestartService()
        {
            try
            {
                // Unlike SetChanges, a missing service here makes Status throw into the catch,
                // which shows the unable-to-restart message. When the service is stopped and no
                // monitor process runs, there is nothing to restart and the user is not asked.
                var gpmService = new ServiceController("GPM_Service.exe");

                var presence = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");
                var processMonitorService = presence.Length > 0 ? presence[0] : null;

                // if both services is stopped return
                if (gpmService.Status == ServiceControllerStatus.Stopped && processMonitorService == null)
                {
                    return;
                }

                // The restart runs only on Yes. Otherwise the window closes and the changes take
                // effect whenever the service next starts.
                if (MessageBox.Show(
                    LanguageResources.PROMPT_CONFIRM_RESTART,
                    LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION,
                    MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                // The reset executable must sit beside the running executable. It is started
                // hidden, and this method does not wait for it to finish.
                string directory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                Logger.Debug("Reset Path = " + directory + "\\GPMReset.exe");
                var info = new ProcessStartInfo
                {
                    FileName = directory + "\\GPMReset.exe",
                    WindowStyle = ProcessWindowStyle.Hidden,
                };
                Process.Start(info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    LanguageResources.MESSAGE_UNABLE_TO_RESTART_SERVICE,
                    LanguageResources.TITLE_PRINT_MANAGER_CONFIGURATION);
                Logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// Opens the PDF edit window with no frame, sized to its content and centred on the screen.
        /// It runs modally, and only PDF selections make its button visible.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            var editConfigurationPDFWindow = new WizardApplication.EditPDF();
            editConfigurationPDFWindow.Owner = this;
            editConfigurationPDFWindow.WindowStyle = WindowStyle.None;
            editConfigurationPDFWindow.SizeToContent = SizeToContent.WidthAndHeight;
            editConfigurationPDFWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // With no driver loaded, the window opens without device details.
            if (this._driver != null)
            {
                editConfigurationPDFWindow.DeviceName = this._driver.DriverName;
                editConfigurationPDFWindow.DeviceNo = this._driver.Ordinal;
                editConfigurationPDFWindow.PrinterName = this._printerName;
            }
            editConfigurationPDFWindow.ShowDialog();
            if (editConfigurationPDFWindow.IsChangesMade)
            {
                this._hasChanges = true;
                // The edit window rewrote Driver.Config: reopen it, as after adding a device.
                this.OnAddNewDevice(this, e);
            }
        }

        #endregion
    }
}
