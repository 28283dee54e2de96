/*
 * Runs a status window for a print-management service, and the same window instance also serves as
 * that service's callback endpoint through a WCF ServiceHost. Outgoing requests use one cached
 * client channel built from an endpoint configuration name. Service state changes arrive through
 * NotifyServiceStatus, which records the latest status and queues UpdateStatus on the dispatcher.
 * UpdateStatus then opens the host, loads the device and host lists, and sets the header text, the
 * message list and the button states. Host and device callbacks edit the bound collections in
 * place and refresh the buttons for the selected row. The channel and host are cleared together
 * when the host closes or the service stops, so the next Started or Initializing status rebuilds
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.ApplicationInsights.DataContracts;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Logging;
using Fenvato.Printing;

namespace Fenvato.PrintManager
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.Single)]
    public partial class PrintManagerStatus : Window, IServerToClientMessages, IDatascopeNotifyService
    {
        /// <summary>
        /// Upper bound on entries kept in the message list; LimitStatusCount trims anything beyond
        /// it after each UpdateStatus pass.
        /// </summary>
        private const int MaximumStatusMessageCount = 1000;
        /// <summary>
        /// Name of the client endpoint entry that ChannelFactory looks up in the application
        /// configuration when OpenChannel builds the channel.
        /// </summary>
        private const string EndpointConfigurationName = "netNamedPipeBinding_GPMService";
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PMServiceLog");
        /// <summary>
        /// Host that exposes this window instance as the callback service. It is null until
        /// OpenServiceHost succeeds, and it is reset to null when the host closes or
        /// CloseServiceHost runs.
        /// </summary>
        private ServiceHost _serviceHost;
        /// <summary>
        /// Cached client channel shared by every outgoing call. OpenChannel creates it once;
        /// CloseChannel and OpenServiceHost clear it so the next call builds a fresh one.
        /// </summary>
        private IClientToServerMessages _clientServerChannel;
        /// <summary>
        /// Ensures that the service status is queried on the first Loaded event only.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Set once PopulateLists has loaded both lists, so later Started or Initializing statuses
        /// skip the reload. The Stopped case clears it, so a restarted service reloads the lists.
        /// </summary>
        private bool _listsArePopulated;
        /// <summary>
        /// Message filters driven by the check boxes. They only decide whether new messages are
        /// inserted; entries already listed stay when a box is unchecked.
        /// </summary>
        private bool _statusFilterInformation;
        private bool _statusFilterWarning;
        private bool _statusFilterError;
        /// <summary>
        /// Last status passed to NotifyServiceStatus, written immediately rather than when the
        /// queued UpdateStatus runs. It is used to drop repeated Started or Stopped notices, and
        /// EnableHost reads it to keep the host buttons off while the service is stopped.
        /// </summary>
        private ServiceStatus _serviceStatus;
        /// <summary>
        /// Header and direction of the last sort on the devices list. They are used to flip the
        /// direction on a repeat click and to remove the arrow template from the previously sorted
        /// header.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClickedDriver;
        private ListSortDirection _lastDirectionDriver;
        /// <summary>
        /// Same sort bookkeeping as above, kept separately for the host list.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClickedHost;
        private ListSortDirection _lastDirectionHost;
        /// <summary>
        /// Newest-first message list: UpdateStatus always inserts at index 0, so trimming from the
        /// end drops the oldest entries.
        /// </summary>
        private readonly ObservableCollection<StatusViewModel> _serviceStatusList = new ObservableCollection<StatusViewModel>();
        /// <summary>
        /// Collections that PopulateLists assigns as ItemsSource. They are cleared and refilled in
        /// place, and callbacks change their items rather than replacing them, so the list views
        /// keep the same source.
        /// </summary>
        private readonly ObservableCollection<HostConnection> _hostConnections = new ObservableCollection<HostConnection>();
        private readonly ObservableCollection<ConfiguredDevices> _configuredDevices = new ObservableCollection<ConfiguredDevices>();

        /// <summary>
        /// Returns the same instance every time, so anything bound to it follows the inserts,
        /// removals and Clear calls.
        /// </summary>
        public ObservableCollection<StatusViewModel> ServiceStatusList
        {
            get { return _serviceStatusList; }
        }

        /// <summary>
        /// Builds the window in a disabled state: the lists and action buttons stay off until a
        /// Started or Initializing status loads data and EnableHost and EnableDevice turn the
        /// buttons on.
        /// </summary>
        public PrintManagerStatus()
        {
            try
            {
                InitializeComponent();

                //Configure Action buttons depending on user level
                btnConnect.IsEnabled = Utilities.IsUserAdministrator;
                btnDisconnect.IsEnabled = Utilities.IsUserAdministrator;
                btnConfigure.IsEnabled = Utilities.IsUserAdministrator;
                Configurebutton.IsEnabled = Utilities.IsUserAdministrator;

                uiRestoreButton.Visibility = Visibility.Collapsed;

                Loaded += OnPrintManagerStatusLoaded;
                Closing += OnPrintManagerStatusClosing;
                Closed += OnPrintManagerStatusClosed;

                // The entry assembly's version is appended in parentheses after the localized
                // title.
                var currentVersion = Assembly.GetEntryAssembly().GetName().Version;

                _StatusTitle.Text = Common.Common.Resources.Languages.Resources.TITLE_PRINT_MANAGER_STATUS + @" (" + currentVersion + @")";

                // All three filters start on, so every severity is listed until its box is
                // unchecked.
                _statusFilterInformation = true;
                _statusFilterWarning = true;
                _statusFilterError = true;

                // Disable all fields until the connection is ready 
                _hostConnectionListView.IsEnabled = false;
                // Connect and Disconnect, set from the administrator check above, are switched off
                // again here; EnableHost decides their state once a host is selected.
                btnConnect.IsEnabled = false;
                btnDisconnect.IsEnabled = false;
                btnCheckQueueue.IsEnabled = false;
                _configuredDevicesListView.IsEnabled = false;
                btnTestPrint.IsEnabled = false;
                btnResetDriver.IsEnabled = false;

                // Asks the service to turn tracing on through the shared channel. If no channel
                // can be created, the call returns without doing anything.
                SetDatascopeTracing(true);
                // Seeds _serviceStatus with NoStatus. UpdateStatus has no case for NoStatus, so
                // the queued call only runs LimitStatusCount.
                NotifyServiceStatus(StatusNotificationType.ServiceStatus, ServiceStatus.NoStatus, null);
            }
            catch (Exception ex)
            {
                // Construction failures are logged to telemetry and to the log and are not
                // rethrown, so the window still exists even if a step failed partway.
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - PrintManagerStatus() method as ", ex);
            }
        }

        /// <summary>
        /// Callback for one device's status. It finds the loaded device with the same Ordinal,
        /// copies only its Status, and refreshes the device buttons when that device is the
        /// selected row.
        /// </summary>
        public void NotifyDeviceStatus(ConfiguredDevices e)
        {
            ConfiguredDevices selectedDevice;

            try
            {
                Logger.Debug("Calling NotifyDeviceStatus() method...");
                // Before PopulateLists has run, the collection is empty, so the notice is dropped
                // rather than kept for later.
                if (e == null || _configuredDevices == null || _configuredDevices.Count == 0)
                {
                    return;
                }

                selectedDevice = _configuredDevices.FirstOrDefault(x => x.Ordinal == e.Ordinal);
                if (selectedDevice != null)
                {
                    selectedDevice.Status = e.Status;
                    // Each "InUse" notice adds one. For example, three InUse notices in a row for
                    // the same ordinal raise that device's ProcessCount by 3.
                    if (selectedDevice.Status == "InUse")
                    {
                        selectedDevice.ProcessCount++;
                    }
                }

                // When no device matches and nothing is selected, both sides are null, and
                // EnableDevice(null) turns the device buttons off.
                if (selectedDevice == _configuredDevicesListView.SelectedItem)
                {
                    EnableDevice(selectedDevice);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> NotifyDeviceStatus() method as ", ex);
            }
        }

        /// <summary>
        /// Callback for one host's status. It copies ConnectionStatus onto the loaded host with the
        /// same HostName, updates every device's host association, and refreshes the host buttons
        /// when that host is the selected row.
        /// </summary>
        public void NotifyHostStatus(HostConnection e)
        {
            HostConnection selectedHost;

            try
            {
                Logger.Debug("Calling NotifyHostStatus() method...");
                if (e == null || _hostConnections == null || _hostConnections.Count == 0)
                {
                    return;
                }

                selectedHost = _hostConnections.FirstOrDefault(x => x.HostName == e.HostName);

                if (selectedHost != null)
                {
                    selectedHost.ConnectionStatus = e.ConnectionStatus;
                }

                // Passes the incoming object rather than the matched one, so device associations
                // change even when no listed host carries that name.
                UpdateConfigurationHostAssociationDictionary(e, _hostConnectionListView.SelectedItem as HostConnection);

                if (selectedHost == _hostConnectionListView.SelectedItem)
                {
                    EnableHost(selectedHost);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> NotifyHostStatus() method as ", ex);
            }
        }

        /// <summary>
        /// Compares the trace's DeviceOrdinal with the selected device and writes a debug line on a
        /// match; nothing in the window changes.
        /// </summary>
        public void NotifyTraceData(TraceData traceData)
        {
            try
            {
                Logger.Debug("Calling NotifyTraceData() method...");

                var selectedDevice = _configuredDevicesListView.SelectedItem as ConfiguredDevices;
                if (selectedDevice == null)
                {
                    return;
                }

                if (traceData.DeviceOrdinal == selectedDevice.Ordinal)
                {
                    Logger.Debug("In side NotifyTrace Data");
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> NotifyTraceData() method as ", ex);
            }
        }

        /// <summary>
        /// Entry point for service state. It filters duplicates, records the new status right away,
        /// and defers the UI work to UpdateStatus on the dispatcher queue, so the caller returns
        /// before any control changes.
        /// </summary>
        public void NotifyServiceStatus(StatusNotificationType sender, ServiceStatus e, string messageText)
        {
            try
            {
                Logger.Debug("Calling NotifyServiceStatus() method...");

                // Only Started and Stopped are deduplicated. For example, Started followed by
                // Started runs UpdateStatus once, while repeated Running or NotificationChange
                // notices each run it again.
                if ((e == ServiceStatus.Started || e == ServiceStatus.Stopped))
                {
                    if (_serviceStatus == e)
                    {
                        return;
                    }
                }

                // We need this workaround for the respawn first time
                if (_serviceStatus == ServiceStatus.Stopped && e == ServiceStatus.Running)
                {
                    // Both updates are queued at Normal priority, and the dispatcher runs
                    // same-priority items in order. The synthetic Started, which opens the host
                    // and loads the lists, therefore runs before the Running update queued below.
                    Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(() => { UpdateStatus(ServiceStatus.Started, string.Empty); }));
                }

                // Assigned before queuing, so a second notice that arrives before this one is
                // dispatched is compared against the new value.
                _serviceStatus = e;
                // The lambda uses the e passed now, so each queued item renders its own status
                // even if a second notification arrives before the first is dispatched.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new Action(() => { UpdateStatus(e, messageText); }));
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> NotifyServiceStatus() method as ", ex);
            }
        }

        public void NotifyToDataScope(TraceData e)
        {
            //empty implementation
        }

        #region Private Methods
        /// <summary>
        /// Event handler called when setting z-order on buttons
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleMouseEnter(object sender, MouseEventArgs e)
        {
            // Raises the hovered title button to z-index 999 so it draws above overlapping
            // siblings in its panel; OnTitleMouseLeave puts it back to 0.
            var button = sender as Button;
            if (button != null)
            {
                Panel.SetZIndex(button, 999);
            }
        }

        /// <summary>
        /// Event handler called when dragging the window
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove only works while the left button is held, which is why it is called only
            // when the button is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Event handler called when setting z-order on buttons
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleMouseLeave(object sender, MouseEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                Panel.SetZIndex(button, 0);
            }
        }

        /// <summary>
        /// Event handler called when minimizing windows
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleMinimizeWindowClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Event handler called when maximizing windows
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleMaximizeWindowClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;

            // Swaps which caption button is visible. The constructor collapses Restore, so exactly
            // one of the two shows at any time.
            uiMaximizeButton.Visibility = Visibility.Collapsed;
            uiRestoreButton.Visibility = Visibility.Visible;

            // The title bar and menu are resized to the window's Width after the state change.
            _Title.Width = Width;
            _Menu.Width = Width;
        }

        /// <summary>
        /// Event handler called when restoring the windows
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleRestoreWindowClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Normal;

            uiRestoreButton.Visibility = Visibility.Collapsed;
            uiMaximizeButton.Visibility = Visibility.Visible;

            _Title.Width = Width;
            _Menu.Width = Width;
        }

        /// <summary>
        /// Event handler called when closing window
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnTitleCloseWindowClick(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing, so the instance, its service host and the loaded lists
            // remain for the next time the window is shown.
            Hide();
        }

        /// <summary>
        /// Event handler called when exiting from the menu
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnExitClick(object sender, RoutedEventArgs e)
        {
            // Exit from the menu also only hides the window, just like the title-bar close button.
            Hide();
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusInformationChecked(object sender, RoutedEventArgs e)
        {
            // UpdateStatus reads this flag for the Information entries added by Initializing,
            // Starting, Started, Stopping, Stopped, Running and NotificationRestart.
            _statusFilterInformation = true;
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusInformationUnchecked(object sender, RoutedEventArgs e)
        {
            _statusFilterInformation = false;
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusWarningChecked(object sender, RoutedEventArgs e)
        {
            // The warning flag controls only the entries that NotificationError adds.
            _statusFilterWarning = true;
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusWarningUnchecked(object sender, RoutedEventArgs e)
        {
            _statusFilterWarning = false;
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusErrorChecked(object sender, RoutedEventArgs e)
        {
            // The error flag controls the FatalError entries from ErrorWcfService and the Error
            // entries from ErrorConfiguration.
            _statusFilterError = true;
        }

        /// <summary>
        /// CHECKS
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnStatusErrorUnchecked(object sender, RoutedEventArgs e)
        {
            _statusFilterError = false;
        }

        private void OnAboutClick(object sender, RoutedEventArgs e)
        {
            AboutGPMWindow aboutGpm = new AboutGPMWindow();
            // Modal: the call returns only after the dialog is closed.
            aboutGpm.ShowDialog();
        }

        private void OnGpmNetHelpClick(object sender, RoutedEventArgs e)
        {
            // Hands the help address to Process.Start, which opens it with the system's default
            // handler.
            System.Diagnostics.Process.Start("https://support.printhelp.example/webhelp/GPM.NET/GPM.NET.htm");
        }

        private void OnClearClick(object sender, RoutedEventArgs e)
        {
            // Removes every message, including ones that the current filters would no longer
            // admit.
            _serviceStatusList.Clear();
        }

        private void OnConfigureClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PrintManagerConfigurationWindow configurationWindow = new PrintManagerConfigurationWindow();
                // The configuration dialog is modal; any exception it throws is logged and the
                // status window stays open.
                configurationWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnConfigureClick() method as ", ex);
            }
        }

        /// <summary>
        /// Sorts the host list by the clicked column and marks that header with an arrow template.
        /// </summary>
        private void OnHostConnectionColumnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

                // Clicks on the padding header (the empty area past the last column) and on
                // anything that is not a column header are ignored.
                if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
                {
                    return;
                }

                // A repeat click on the same header flips the direction, and a different header
                // starts ascending. For example, Name gives Ascending, Name again gives
                // Descending, and then Status gives Ascending.
                var direction = headerClicked == _lastHeaderClickedHost
                    ? _lastDirectionHost == ListSortDirection.Ascending
                        ? ListSortDirection.Descending
                        : ListSortDirection.Ascending
                    : ListSortDirection.Ascending;

                // The column's header string is used as the property name for the sort, so it only
                // has an effect when the caption matches a HostConnection property.
                string header = headerClicked.Column.Header as string;
                SortHost(header, direction);

                headerClicked.Column.HeaderTemplate = direction == ListSortDirection.Ascending
                    ? Resources["HeaderTemplateAscending"] as DataTemplate
                    : Resources["HeaderTemplateDescending"] as DataTemplate;

                // Removes the arrow from the previously sorted column, so only one header shows a
                // direction.
                if (_lastHeaderClickedHost != null && _lastHeaderClickedHost != headerClicked)
                {
                    _lastHeaderClickedHost.Column.HeaderTemplate = null;
                }

                _lastHeaderClickedHost = headerClicked;
                _lastDirectionHost = direction;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnHostConnectionColumnClick() method as ", ex);
            }
        }

        private void OnHostConnectionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Points every device's SelectedHostAssociation at the newly selected host, then
                // recomputes the host buttons for it.
                UpdateSelectedHostAssociation(_hostConnectionListView.SelectedItem as HostConnection);
                EnableHost(_hostConnectionListView.SelectedItem as HostConnection);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> OnHostConnectionSelectionChanged() method as ", ex);
            }
        }

        private void OnHostConnectClick(object sender, RoutedEventArgs e)
        {
            var hostConnection = _hostConnectionListView.SelectedItem as HostConnection;
            if (hostConnection == null)
            {
                return;
            }

            // OpenChannel returns null only when creating the channel failed; in that case the
            // click does nothing.
            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                // The connect request is sent only when the host's status text contains
                // "Disconnect", for example "Disconnected"; any other status makes the click a
                // no-op.
                if (hostConnection.ConnectionStatus.Contains("Disconnect"))
                {
                    channel.ConnectHostConnection(hostConnection);
                    btnConnect.IsEnabled = false;
                    btnDisconnect.IsEnabled = true;
                    btnCheckQueueue.IsEnabled = true;
                    EnableHost(hostConnection);
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // An unreachable endpoint is logged at Info level without telemetry; every other
                // failure goes to telemetry and the error log.
                Logger.Info("Error in PMS - OnHostConnectClick() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnHostConnectClick() method as ", ex);
            }
        }

        private void OnHostDisconnectClick(object sender, RoutedEventArgs e)
        {
            var hostConnection = _hostConnectionListView.SelectedItem as HostConnection;
            if (hostConnection == null)
            {
                return;
            }

            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                // The disconnect request is sent only when the status does not contain
                // "Disconnect". Afterwards, Connect is re-enabled for administrators only.
                if (!hostConnection.ConnectionStatus.Contains("Disconnect"))
                {
                    channel.DisconnectHostConnection(hostConnection);
                    btnConnect.IsEnabled = Utilities.IsUserAdministrator;
                    btnDisconnect.IsEnabled = false;
                    btnCheckQueueue.IsEnabled = false;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PMS - OnHostDisconnectClick() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnHostDisconnectClick() method as ", ex);
            }
        }

        /// <summary>
        /// Sends a queue check for the selected host without checking its status here; EnableHost
        /// decides when this button is available.
        /// </summary>
        private void OnCheckQueueueClick(object sender, RoutedEventArgs e)
        {
            Logger.Debug("OnCheckQueueueClick() method is called by the user manually.");
            var hostConnection = _hostConnectionListView.SelectedItem as HostConnection;
            if (hostConnection == null)
            {
                return;
            }

            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                channel.CheckHostQueueus(hostConnection);
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PMS - OnCheckQueueueClick() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnCheckQueueueClick() method as ", ex);
            }
        }

        /// <summary>
        /// Same sort toggle as the host list, applied to the devices list with its own last-header
        /// and direction fields.
        /// </summary>
        private void OnConfiguredDevicesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

                if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
                {
                    return;
                }

                var direction = headerClicked == _lastHeaderClickedDriver
                    ? _lastDirectionDriver == ListSortDirection.Ascending
                        ? ListSortDirection.Descending
                        : ListSortDirection.Ascending
                    : ListSortDirection.Ascending;

                string header = headerClicked.Column.Header as string;
                SortDevice(header, direction);

                headerClicked.Column.HeaderTemplate = direction == ListSortDirection.Ascending
                    ? Resources["HeaderTemplateAscending"] as DataTemplate
                    : Resources["HeaderTemplateDescending"] as DataTemplate;

                if (_lastHeaderClickedDriver != null && _lastHeaderClickedDriver != headerClicked)
                {
                    _lastHeaderClickedDriver.Column.HeaderTemplate = null;
                }

                _lastHeaderClickedDriver = headerClicked;
                _lastDirectionDriver = direction;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnConfiguredDevicesClick() method as ", ex);
            }
        }

        private void OnConfiguredDevicesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Recomputes the Test Print and Reset Driver buttons for the newly selected
                // device, or turns them off when the selection is empty.
                EnableDevice(_configuredDevicesListView.SelectedItem as ConfiguredDevices);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> OnConfiguredDevicesSelectionChanged() method as ", ex);
            }
        }

        private void OnDeviceTestPrintClick(object sender, RoutedEventArgs e)
        {
            var configuredDevice = _configuredDevicesListView.SelectedItem as ConfiguredDevices;
            if (configuredDevice == null)
            {
                return;
            }

            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                // The call is made synchronously on the shared channel and returns no result to
                // the window.
                channel.TestPrint(configuredDevice);
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PMS - OnDeviceTestPrintClick() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnDeviceTestPrintClick() method as ", ex);
            }
        }

        private void OnDeviceResetDriverClick(object sender, RoutedEventArgs e)
        {
            var configuredDevice = _configuredDevicesListView.SelectedItem as ConfiguredDevices;
            if (configuredDevice == null)
            {
                return;
            }

            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                // Sent for any selected device whatever its status; EnableDevice controls whether
                // the button is enabled.
                channel.ResetDriver(configuredDevice);
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PMS - OnDeviceResetDriverClick() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnDeviceResetDriverClick() method as ", ex);
            }
        }

        /// <summary>
        /// Queries the live service status once and routes it through NotifyServiceStatus.
        /// </summary>
        private void OnPrintManagerStatusLoaded(object sender, RoutedEventArgs e)
        {
            if (_isLoaded)
            {
                return;
            }

            _isLoaded = true;
            // If the service is unreachable, RetrieveServiceStatus yields NoStatus and nothing
            // visible happens. A Started result queues UpdateStatus, which opens the host and
            // loads the lists.
            NotifyServiceStatus(StatusNotificationType.ServiceStatus, RetrieveServiceStatus(), null);
        }

        /// <summary>
        /// Cancels the close and hides the window instead, keeping the instance and its service
        /// host alive.
        /// </summary>
        private void OnPrintManagerStatusClosing(object sender, CancelEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Tells the service that the window is gone and switches tracing off; both calls go
        /// through the shared channel.
        /// </summary>
        private void OnPrintManagerStatusClosed(object sender, EventArgs e)
        {
            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                channel.IsPMSAlive(false);
                SetDatascopeTracing(false);
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PMS - OnPrintManagerStatusClosed() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OnPrintManagerStatusClosed() method as ", ex);
            }
        }

        /// <summary>
        /// A faulted host is torn down through CloseServiceHost, which also drops the client
        /// channel.
        /// </summary>
        private void OnServiceHostFaulted(object sender, EventArgs e)
        {
            Logger.Debug("Calling OnServiceHostFaulted() method...");
            CloseServiceHost();
        }

        /// <summary>
        /// Raised whenever the host closes, including from inside CloseServiceHost. Clearing the
        /// field here is why CloseServiceHost checks it again after Close.
        /// </summary>
        private void OnServiceHostClosed(object sender, EventArgs e)
        {
            Logger.Debug("Calling OnServiceHostClosed() method...");
            CloseChannel();
            _serviceHost = null;
        }

        /// <summary>
        /// Asks the service for its current state. It returns NoStatus when no channel can be
        /// created or when the call fails.
        /// </summary>
        public ServiceStatus RetrieveServiceStatus()
        {
            ServiceStatus serviceStatus = ServiceStatus.NoStatus;
            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return ServiceStatus.NoStatus;
            }

            try
            {
                serviceStatus = channel.RetrieveServiceStatus();
            }
            catch (EndpointNotFoundException ex)
            {
                // An unreachable endpoint and a faulted channel are both logged at Info level and
                // leave the result at NoStatus.
                Logger.Info("Error in PrintManagerStatus - RetrieveServiceStatus() method as ", ex);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                Logger.Info("Error in PrintManagerStatus - RetrieveServiceStatus() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PrintManagerStatus - RetrieveServiceStatus() method as ", ex);
            }

            return serviceStatus;
        }

        /// <summary>
        /// Returns nothing here; this class receives host updates through NotifyHostStatus.
        /// </summary>
        public void RetrieveHostStatus()
        {
            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                channel.RetrieveHostStatus();
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PrintManagerStatus - RetrieveHostStatus() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PrintManagerStatus - RetrieveHostStatus() method as ", ex);
            }
        }

        /// <summary>
        /// Returns nothing here; this class receives device updates through NotifyDeviceStatus.
        /// </summary>
        public void RetrieveDeviceStatus()
        {
            IClientToServerMessages channel = OpenChannel();
            if (channel == null)
            {
                return;
            }

            try
            {
                channel.RetrieveDeviceStatus();
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PrintManagerStatus - RetrieveDeviceStatus() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PrintManagerStatus - RetrieveDeviceStatus() method as ", ex);
            }
        }

        /// <summary>
        /// Turns service-side tracing on or off. A caller may pass its own channel; otherwise the
        /// shared cached channel is used.
        /// </summary>
        public void SetDatascopeTracing(bool status, IClientToServerMessages channel = null)
        {
            Logger.Debug("Calling PMS ->SetDatascopeTracing() method...");
            if (channel == null)
            {
                channel = OpenChannel();
            }

            if (channel == null)
            {
                return;
            }

            try
            {
                channel.IsDataScopeAlive(status);
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Info("Error in PrintManagerStatus - SetDatascopeTracing() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PrintManagerStatus - SetDatascopeTracing() method as ", ex);
            }
        }

        /// <summary>
        /// Returns the cached channel, or creates and caches one on first use. Creating a channel
        /// does not contact the service, so an unreachable service only shows up when a call on the
        /// channel fails.
        /// </summary>
        private IClientToServerMessages OpenChannel()
        {
            Logger.Debug("Calling PMS ->OpenChannel() method...");
            try
            {
                if (_clientServerChannel != null)
                {
                    return _clientServerChannel;
                }

                // Set up a communication channel
                var channelFactory = new ChannelFactory<IClientToServerMessages>(EndpointConfigurationName);
                // Only the channel is kept; the factory is not stored in a field.
                _clientServerChannel = channelFactory.CreateChannel();
                return _clientServerChannel;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> OpenChannel() method as ", ex);
            }

            return null;
        }

        /// <summary>
        /// Aborts the cached channel and clears it, so the next OpenChannel builds a new one.
        /// </summary>
        private void CloseChannel()
        {
            Logger.Debug("Calling PMS ->CloseChannel() method...");
            try
            {
                var channel = _clientServerChannel as ICommunicationObject;

                if (channel == null)
                {
                    return;
                }
                // Abort tears the channel down immediately without a graceful close, and it does
                // not throw on a faulted channel.
                channel.Abort();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS -> CloseChannel() method as ", ex);
            }
            finally
            {
                // Cleared even when Abort throws, so a broken channel is never reused.
                _clientServerChannel = null;
            }
        }

        /// <summary>
        /// Hosts this window as the callback service if it is not hosted yet. It returns true when
        /// a host exists after the call and false when opening failed.
        /// </summary>
        private bool OpenServiceHost()
        {
            Logger.Debug("Calling OpenServiceHost() method...");
            try
            {
                if (_serviceHost != null)
                {
                    return true;
                }

                // Passing an instance to ServiceHost requires InstanceContextMode.Single, which
                // the class attribute sets; Reentrant lets callbacks arrive while this instance is
                // waiting on an outgoing call.
                _serviceHost = new ServiceHost(this);

                _serviceHost.Open();

                // The handlers are attached only after Open succeeds.
                _serviceHost.Faulted += OnServiceHostFaulted;
                _serviceHost.Closed += OnServiceHostClosed;

                // Get rid of any old communication channel.
                _clientServerChannel = null;
                // A host that already existed also returns true, so the Started and Initializing
                // branches can call this every time.
                return true;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - OpenServiceHost() method as ", ex);
                // Open failures are reported directly as a warning entry rather than being queued,
                // so they appear in the same UpdateStatus pass that called this method.
                UpdateStatus(ServiceStatus.NotificationError, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Aborts the channel, closes the host and detaches its handlers. The field ends up null
        /// whatever happens.
        /// </summary>
        private void CloseServiceHost()
        {
            Logger.Debug("Calling CloseServiceHost() method...");
            try
            {
                if (_serviceHost == null)
                {
                    return;
                }

                // The channel is dropped first so no call uses it while the host goes down.
                CloseChannel();

                // Close raises Closed, and OnServiceHostClosed sets _serviceHost to null before
                // control returns here.
                _serviceHost.Close();

                // This check is needed because the Closed handler may already have cleared the
                // field.
                if (_serviceHost == null)
                {
                    return;
                }
                _serviceHost.Faulted -= OnServiceHostFaulted;
                _serviceHost.Closed -= OnServiceHostClosed;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS - CloseServiceHost() method as ", ex);
            }
            finally
            {
                _serviceHost = null;
            }
        }

        /// <summary>
        /// Loads devices and hosts from the service once and selects the first row of each. It
        /// returns true when the lists are loaded, now or earlier, and false when there is no
        /// channel or a call failed.
        /// </summary>
        private bool PopulateLists()
        {
            Logger.Debug("Calling PopulateLists() method...");
            IClientToServerMessages channel = OpenChannel();

            // Once loaded, the lists are not reloaded until the Stopped case clears the flag.
            if (_listsArePopulated)
            {
                return true;
            }

            if (channel == null)
            {
                return false;
            }

            try
            {
                Logger.Debug("Loading Configured Devices...");
                // Devices are loaded first because the host loop below fills each device's
                // HostAssociation.
                List<ConfiguredDevices> configuredDevices = channel.GetConfiguredDevices();
                // A null or empty reply leaves the previous contents and ItemsSource as they were.
                if (configuredDevices != null && configuredDevices.Count > 0)
                {
                    _configuredDevices.Clear();
                    foreach (ConfiguredDevices configuredDevice in configuredDevices)
                    {
                        _configuredDevices.Add(configuredDevice);
                    }

                    _configuredDevicesListView.ItemsSource = _configuredDevices;
                    if (_configuredDevicesListView.Items.Count > 0)
                    {
                        // Selecting index 0 raises SelectionChanged, which runs EnableDevice for
                        // that row.
                        _configuredDevicesListView.SelectedIndex = 0;
                    }
                }

                Logger.Debug("Loading Hosts...");
                List<HostConnection> hostConnections = channel.GetHostConnections();
                if (hostConnections != null && hostConnections.Count > 0)
                {
                    _hostConnections.Clear();
                    // Null host entries from the service are skipped.
                    foreach (var hostConnection in hostConnections.Where(hostConnection => hostConnection != null))
                    {
                        _hostConnections.Add(hostConnection);

                        // Adds one entry per host to every device that lacks it. For example,
                        // hosts H1 and H2 with device ordinals 1 and 2 give device 1 the entries
                        // H1 → H1.OrdinalToGtid[1] and H2 → H2.OrdinalToGtid[1]; keys that already
                        // exist are left alone.
                        foreach (var configuredDevice in _configuredDevices.Where(
                            configuredDevice => !configuredDevice.HostAssociation.ContainsKey(hostConnection.HostName)))
                        {
                            configuredDevice.HostAssociation.Add(hostConnection.HostName, hostConnection.OrdinalToGtid[configuredDevice.Ordinal]);
                        }
                    }

                    _hostConnectionListView.ItemsSource = _hostConnections;
                    if (_hostConnectionListView.Items.Count > 0)
                    {
                        _hostConnectionListView.SelectedIndex = 0;
                    }
                }

                // Set only after both lists loaded without an exception.
                _listsArePopulated = true;
                return true;
            }
            catch (EndpointNotFoundException ex)
            {
                // The error is queued as ErrorWcfService, whose UpdateStatus branch marks
                // everything Unavailable, disables the controls and closes the host.
                NotifyServiceStatus(StatusNotificationType.ServiceStatus, ServiceStatus.ErrorWcfService, Common.Common.Resources.Languages.Resources.MESSAGE_ERROR_FINDING_GPM_NO_ENDPOINT_FOUND);
                Logger.Info("Error in PrintManagerStatus - PopulateLists() method as ", ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                NotifyServiceStatus(StatusNotificationType.ServiceStatus, ServiceStatus.ErrorWcfService, Common.Common.Resources.Languages.Resources.MESSAGE_FATAL_ERROR_RETRIEVE_HOST_AND_DEVICES);
                Logger.Error("Error in PrintManagerStatus - PopulateLists() method as ", ex);
            }

            return false;
        }

        /// <summary>
        /// Applies one service status on the UI thread: it sets the header text, adds a filtered
        /// message, and for some statuses opens or closes the host and loads or disables the lists.
        /// </summary>
        private void UpdateStatus(ServiceStatus serviceStatus, string messageText)
        {
            // Nothing is done if the named status group box has not been created.
            if (_StatusGroupBox == null)
            {
                return;
            }

            try
            {
                switch (serviceStatus)
                {
                    case ServiceStatus.Initializing:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_INITIALIZING_SERVICE_STATUS + @")";
                        // A message is added only when it is non-empty and its severity's filter
                        // is on; this test repeats in each branch with the matching flag.
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }

                        // The lists are loaded only after the host is open; a failure in either
                        // step stops the update here.
                        var isOpened = OpenServiceHost();

                        if (isOpened)
                        {
                            isOpened = PopulateLists();
                        }

                        // Returning here skips the button refresh and LimitStatusCount, so the
                        // controls stay disabled until a later status succeeds.
                        if (!isOpened)
                        {
                            return;
                        }

                        // The association is refreshed before the buttons, using the first rows
                        // that PopulateLists selected.
                        UpdateSelectedHostAssociation(_hostConnectionListView.SelectedItem as HostConnection);
                        EnableHost(_hostConnectionListView.SelectedItem as HostConnection);
                        EnableDevice(_configuredDevicesListView.SelectedItem as ConfiguredDevices);
                        break;

                    case ServiceStatus.Starting:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_STARTING_SERVICE_STATUS + @")";
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }
                        break;

                    case ServiceStatus.Started:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_STARTED_SERVICE_STATUS + @")";
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }

                        // Started follows the same host-then-lists sequence as Initializing.
                        isOpened = OpenServiceHost();
                        if (isOpened)
                        {
                            isOpened = PopulateLists();
                        }

                        if (!isOpened)
                        {
                            return;
                        }

                        UpdateSelectedHostAssociation(_hostConnectionListView.SelectedItem as HostConnection);
                        EnableHost(_hostConnectionListView.SelectedItem as HostConnection);
                        EnableDevice(_configuredDevicesListView.SelectedItem as ConfiguredDevices);
                        break;

                    case ServiceStatus.Stopping:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_STOPPING_SERVICE_STATUS + @")";
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }
                        break;

                    case ServiceStatus.Stopped:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_STOPPED_SERVICE_STATUS + @")";

                        // Closing the host also aborts the client channel, so later button clicks
                        // create a new channel.
                        CloseServiceHost();
                        foreach (HostConnection hostConnection in _hostConnections)
                        {
                            // Every host and device is marked "Unavailable" and their lists and
                            // buttons are disabled, so no action can be sent while the service is
                            // down.
                            hostConnection.ConnectionStatus = "Unavailable";
                        }

                        _hostConnectionListView.IsEnabled = false;
                        btnConnect.IsEnabled = false;
                        btnDisconnect.IsEnabled = false;
                        btnCheckQueueue.IsEnabled = false;

                        foreach (ConfiguredDevices configuredDevice in _configuredDevices)
                        {
                            configuredDevice.Status = "Unavailable";
                        }

                        _configuredDevicesListView.IsEnabled = false;
                        btnTestPrint.IsEnabled = false;
                        btnResetDriver.IsEnabled = false;

                        // Cleared so the next Started or Initializing reloads the lists from the
                        // service.
                        _listsArePopulated = false;
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }
                        break;

                    case ServiceStatus.Running:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.MESSAGE_RUNNING_SERVICE_STATUS + @")";
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }
                        break;

                    case ServiceStatus.ErrorWcfService:
                        _StatusHeader.Text = Common.Common.Resources.Languages.Resources.LABEL_SERVICE_STATUS + @" (" + Common.Common.Resources.Languages.Resources.LABEL_ERROR + @")";
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterError)
                        {
                            // The message is added as a FatalError entry and is controlled by the
                            // error filter.
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.FatalError, messageText));
                        }

                        foreach (HostConnection hostConnection in _hostConnections)
                        {
                            hostConnection.ConnectionStatus = "Unavailable";
                        }

                        _hostConnectionListView.IsEnabled = false;
                        btnConnect.IsEnabled = false;
                        btnDisconnect.IsEnabled = false;
                        btnCheckQueueue.IsEnabled = false;

                        foreach (ConfiguredDevices configuredDevice in _configuredDevices)
                        {
                            configuredDevice.Status = "Unavailable";
                        }

                        _configuredDevicesListView.IsEnabled = false;
                        btnTestPrint.IsEnabled = false;
                        btnResetDriver.IsEnabled = false;

                        // Unlike the Stopped case, the host is closed only after the controls are
                        // disabled, and _listsArePopulated keeps its value.
                        CloseServiceHost();
                        break;

                    case ServiceStatus.ErrorConfiguration:
                        // Configuration errors only add an Error entry; the header and controls
                        // are unchanged.
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterError)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Error, messageText));
                        }
                        break;

                    case ServiceStatus.NotificationError:
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterWarning)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Warning, messageText));
                        }
                        break;

                    case ServiceStatus.NotificationRestart:
                        if (!string.IsNullOrEmpty(messageText) && _statusFilterInformation)
                        {
                            _serviceStatusList.Insert(0, new StatusViewModel(StatusType.Information, messageText));
                        }
                        break;

                    // Asks the service to resend host and device state; the results come back
                    // through the Notify callbacks.
                    case ServiceStatus.NotificationChange:
                        RetrieveHostStatus();
                        RetrieveDeviceStatus();
                        break;
                }

                // Runs after every branch that does not return early.
                LimitStatusCount();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in UpdateStatus() : " + ex);
            }
        }

        /// <summary>
        /// Removes entries from the end until at most MaximumStatusMessageCount remain. For
        /// example, with 1003 entries the loop runs for i = 1003, 1002 and 1001 and removes indexes
        /// 1002, 1001 and 1000, leaving 1000.
        /// </summary>
        private void LimitStatusCount()
        {
            for (int i = _serviceStatusList.Count; i > MaximumStatusMessageCount; i--)
            {
                _serviceStatusList.RemoveAt(i - 1);
            }
        }

        #region Device

        private void SortDevice(string sortBy, ListSortDirection direction)
        {
            // The default view is the one the ListView displays, so sorting it reorders the rows
            // without touching the collection.
            ICollectionView devicesDataView = CollectionViewSource.GetDefaultView(_configuredDevicesListView.ItemsSource);

            // Existing sort descriptions are cleared so that only the clicked column determines
            // the order.
            devicesDataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            devicesDataView.SortDescriptions.Add(sd);
            devicesDataView.Refresh();
        }

        /// <summary>
        /// Enables the device list and sets the device buttons for the given device. Reset Driver
        /// needs only a selection, while Test Print also needs a non-error status and an
        /// administrator.
        /// </summary>
        private void EnableDevice(ConfiguredDevices configuredDevice)
        {
            btnTestPrint.IsEnabled = false;
            btnResetDriver.IsEnabled = false;
            _configuredDevicesListView.IsEnabled = true;

            if (configuredDevice == null)
            {
                return;
            }

            btnResetDriver.IsEnabled = true;

            // For example, a status containing "ERROR" leaves Reset Driver on and Test Print off;
            // the match is case-sensitive.
            if (configuredDevice.Status.Contains("ERROR"))
            {
                return;
            }

            btnTestPrint.IsEnabled = Utilities.IsUserAdministrator;
        }
        #endregion Device

        #region Host

        /// <summary>
        /// Same sorting as SortDevice, applied to the host list's default view.
        /// </summary>
        private void SortHost(string sortBy, ListSortDirection direction)
        {
            ICollectionView hostsDataView = CollectionViewSource.GetDefaultView(_hostConnectionListView.ItemsSource);

            hostsDataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            hostsDataView.SortDescriptions.Add(sd);
            hostsDataView.Refresh();
        }

        /// <summary>
        /// Enables the host list and derives the three host buttons from the host's status prefix.
        /// Statuses other than Connected, Notifiable or Disconnect, such as "Unavailable", leave
        /// all three off.
        /// </summary>
        private void EnableHost(HostConnection hostConnection)
        {
            btnConnect.IsEnabled = false;
            btnDisconnect.IsEnabled = false;
            btnCheckQueueue.IsEnabled = false;

            _hostConnectionListView.IsEnabled = true;

            // A missing host, an empty status or a stopped service leaves all three buttons off.
            if (hostConnection == null || string.IsNullOrEmpty(hostConnection.ConnectionStatus) || _serviceStatus == ServiceStatus.Stopped)
            {
                return;
            }

            // For example, "Connected" on a GPDS host enables Disconnect for administrators and
            // Check Queue for every user; the same status on another host type enables only
            // Disconnect.
            if (hostConnection.ConnectionStatus.StartsWith("Connected") || hostConnection.ConnectionStatus.StartsWith("Notifiable"))
            {
                btnDisconnect.IsEnabled = Utilities.IsUserAdministrator;
                if (hostConnection.HostType == "GPDS") // Enabled only for GDS as for LCN we don't need
                {
                    btnCheckQueueue.IsEnabled = true;
                }
            }
            else if (hostConnection.ConnectionStatus.StartsWith("Disconnect"))
            {
                btnConnect.IsEnabled = Utilities.IsUserAdministrator;
            }
        }

        /// <summary>
        /// Called when host state changes to update the association dictionary.
        /// </summary>
        private void UpdateConfigurationHostAssociationDictionary(HostConnection hostConnection, HostConnection selectedHostConnection)
        {
            // The host's association is dropped when its status contains "Connecting" or starts
            // with "Disconnect" or "ConfigRefresh"; any other status adds it where it is missing.
            bool toBeRemoved = hostConnection.ConnectionStatus.Contains("Connecting") || hostConnection.ConnectionStatus.StartsWith("Disconnect") || hostConnection.ConnectionStatus.StartsWith("ConfigRefresh");

            foreach (ConfiguredDevices configuredDevice in _configuredDevices)
            {
                // For example, with "Connected" a device without an entry for the host gets
                // HostName → OrdinalToGtid[device ordinal], and with "Disconnected" an existing
                // entry is removed; the other combinations leave the device as it is.
                if (!configuredDevice.HostAssociation.ContainsKey(hostConnection.HostName) && !toBeRemoved)
                {
                    configuredDevice.HostAssociation.Add(hostConnection.HostName, hostConnection.OrdinalToGtid[configuredDevice.Ordinal]);
                }
                else if (configuredDevice.HostAssociation.ContainsKey(hostConnection.HostName))
                {
                    if (toBeRemoved)
                    {
                        configuredDevice.HostAssociation.Remove(hostConnection.HostName);
                    }
                }
            }

            // if the updated host is the one selected on the screen, update the assoc host.
            if (selectedHostConnection != null && hostConnection.HostName == selectedHostConnection.HostName)
            {
                // The selected host's devices are refreshed so their displayed association follows
                // the change.
                UpdateSelectedHostAssociation(selectedHostConnection);
            }
        }

        /// <summary>
        /// Called to update the Host Association only on the -selected- host.
        /// </summary>
        private void UpdateSelectedHostAssociation(HostConnection hostConnection)
        {
            // Sets each device's SelectedHostAssociation from its association entry for the given
            // host, leaving devices without a matching entry unchanged.
            if (hostConnection == null || string.IsNullOrEmpty(hostConnection.HostName))
            {
                return;
            }

            foreach (ConfiguredDevices configuredDevice in _configuredDevices)
            {
                if (configuredDevice != null && configuredDevice.HostAssociation != null && configuredDevice.HostAssociation.Count != 0)
                {
                    // Matches the first key that contains the host name as a substring, not only
                    // an exact key.
                    var d = configuredDevice.HostAssociation.FirstOrDefault(p => p.Key.Contains(hostConnection.HostName));
                    // When no key matches, FirstOrDefault returns a default pair whose Value is
                    // null, so that device keeps its previous value.
                    if (d.Value != null)
                    {
                        if (hostConnection.HostType == "LCN")
                        {
                            // For LCN hosts, the first two characters are removed unless the value
                            // equals the localized not-configured text. For example, "ab123"
                            // becomes "123".
                            configuredDevice.SelectedHostAssociation = d.Value != Common.Common.Resources.Languages.Resources.STATUS_NOT_CONFIGURED ? d.Value.Substring(2, d.Value.Length - 2) : d.Value;
                        }
                        else
                        {
                            configuredDevice.SelectedHostAssociation = d.Value;
                        }
                    }
                }
            }
        }
        #endregion Host
        #endregion Private Methods
    }
}
