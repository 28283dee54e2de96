/*
 * Runs a tray application that controls a Windows service, named in config, through a locally
 * hosted WCF service controller. The constructor picks free local TCP ports. OnStartup then
 * enforces a single instance through a named mutex, builds the icons, the hidden status window and
 * the context menu, and starts the poll timer. After that it opens the WCF host on the chosen
 * net.tcp port and calls the start handler, which opens a client channel to that same port. Each
 * timer tick polls the service state and updates which menu items are enabled. Status messages
 * reach the status window asynchronously through NotifyServiceStatus.
 */
namespace Fenvato.PrintManager.TPMServiceMonitor
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using Common;
    using Common.Common.Resources.Languages;
    using LanguageResources = Common.Common.Resources.Languages.Resources;
    using Logging;
    using Microsoft.ApplicationInsights.DataContracts;
    using ServiceControllerWcfService;
    using Utilities = Common.Utilities;
    using Application = System.Windows.Application;
    using MessageBox = System.Windows.MessageBox;

    public partial class App : Application
    {
        /// <summary>
        /// Loaded from embedded resources by LoadIcon; either one is null when its resource stream
        /// is not found.
        /// </summary>
        private Icon _startIcon, _stopIcon;
        /// <summary>
        /// Created only when the start icon loaded; its context menu is attached in AddMenuItems.
        /// </summary>
        private NotifyIcon _appIcon;
        /// <summary>
        /// Replaced on every StartServiceHost attempt, including each port retry.
        /// </summary>
        private ServiceHost _serviceHost;
        /// <summary>
        /// Client proxy rebuilt by CreateChannel before each start and stop; timer polling goes
        /// through whichever proxy was created last.
        /// </summary>
        private IServiceController _serviceController;
        private DispatcherTimer _timer;
        private ToolStripMenuItem _statusItem, _startItem, _stopItem, _closeItem, _restartItem, _helpItem;
        private AboutGPMWindow _aboutWindow;
        private PrintManagerStatus _printManagerStatusWindow;
        /// <summary>
        /// Read once from app settings and passed to the controller's Start call.
        /// </summary>
        private static readonly string ServiceName = ConfigurationManager.AppSettings["ServiceName"];
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PMServiceLog");
        /// <summary>
        /// Owned by this process only when OnStartup created it; otherwise set to null so
        /// OnCurrentExit skips the release.
        /// </summary>
        private Mutex _instanceMutex;
        /// <summary>
        /// To assign net.TCP Port availability
        /// </summary>
        int freePort4TCP;
        /// <summary>
        /// To assign HTTP Port availability
        /// </summary>
        int freePort4HTTP;
        /// <summary>
        /// To find next available port
        /// </summary>
        int unusedPort;
        /// <summary>
        /// To incriment port search count
        /// </summary>
        int portFindCount;
        /// <summary>
        /// To get port count
        /// </summary>
        int portRecursiveCount;

        /// <summary>
        /// To check whethe the app started or not
        /// </summary>
        bool isAppStarted;
        /// <summary>
        /// Matches InvokeServiceStatus so NotifyServiceStatus can run it through BeginInvoke
        /// without blocking the caller.
        /// </summary>
        private delegate void CallInvokeServiceStatus(StatusNotificationType sender, ServiceStatus serviceStatus, string messageText);

        /// <summary>
        /// Sets the retry limit for port searching and picks the two ports before any WPF startup
        /// runs. GetPortCount values above 10, zero or a missing key all give 10. Other values are
        /// used as they are, so "25" gives 10 and "4" gives 4.
        /// </summary>
        public App()
        {
            // Discards cached culture data so later culture-sensitive formatting reflects the
            // current system settings.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
            if (Convert.ToInt32(ConfigurationManager.AppSettings["GetPortCount"]) > 10
                || string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["GetPortCount"]))
                || Convert.ToInt32(ConfigurationManager.AppSettings["GetPortCount"]) == 0)
                portRecursiveCount = 10;
            else
                portRecursiveCount = Convert.ToInt32(ConfigurationManager.AppSettings["GetPortCount"]);
            // Scans upward from 49152; a result of 0 means no free listener port was found, and
            // StartServiceHost checks for that.
            freePort4TCP = GetFreePort(0);
            Logger.Debug("freePort4TCP - " + freePort4TCP);
            // Http port is +1 number from net.TCP
            freePort4HTTP = GetFreePort(freePort4TCP + 1);
            // The HTTP port only feeds the non-zero check in StartServiceHost; the host address
            // built there uses the net.tcp port alone.
            Logger.Debug("freePort4HTTP - " + freePort4HTTP);
        }
             
        /// <summary>
        /// Order matters here: the window and menu must exist before the host and the start call
        /// send notifications and toggle items. The exit and unhandled-exception handlers are
        /// attached only after everything else succeeds.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                //Global Mutex for Shared Resource
                _instanceMutex = new Mutex(true, LanguageResources.TITLE_GPM_SERVICE_MONITOR, out bool createdNew);
                //Already Same Application is Running
                if (!createdNew)
                {
                    // Another process already owns the mutex name, so this instance quits before
                    // creating an icon or attaching the Exit handler.
                    _instanceMutex = null;
                    Current.Shutdown();
                    return;
                }

                // FullName looks like "Name, Version=..., Culture=..."; splitting at the comma
                // keeps "Name", which gives "Name.Resources.ServiceStart.ICO". Resource lookup is
                // case-sensitive, so each suffix must match the embedded file name exactly.
                _startIcon = LoadIcon(Assembly.GetEntryAssembly().GetManifestResourceStream(GetType().Assembly.FullName.Split(',')[0] + ".Resources.ServiceStart.ICO"));
                _stopIcon = LoadIcon(Assembly.GetEntryAssembly().GetManifestResourceStream(GetType().Assembly.FullName.Split(',')[0] + ".Resources.ServiceStop.ico"));
                if (_startIcon != null)
                {
                    // Double-clicking the tray icon opens the status window through the same
                    // handler as the status menu item.
                    _appIcon = new NotifyIcon
                    {
                        Icon = _startIcon,
                        Visible = true,
                        Text = LanguageResources.TITLE_GPM_SERVICE_MONITOR
                    };
                    _appIcon.DoubleClick += OnServiceStatusClick;

                }
                else
                {
                    Logger.Error("Start Icon could not be loaded!!!!!!!!!!!!");
                }
                if (_stopIcon == null)
                {
                    Logger.Error("Stop Icon could not be loaded!!!!!!!!!!!!");
                }

                // Built first so status notifications sent during startup have a window to reach.
                CreatePrintManager();

                AddMenuItems();
                // Leaves only Exit usable until a successful start or a timer tick enables the
                // other items again.
                DisableMenuItem();

                // IsEnabled true starts ticking at once; the interval is the TimerInterval setting
                // in milliseconds.
                _timer = new DispatcherTimer
                {
                    Interval = TimeSpan.FromMilliseconds(Convert.ToInt32(ConfigurationManager.AppSettings["TimerInterval"])),
                    IsEnabled = true
                };
                // Ticks are dispatched on the UI thread and call SetServiceStatus, which relies on
                // the channel that OnStartServiceClick creates below.
                _timer.Tick += OnTimerTick;

                //calling host when app starts
                StartServiceHost();
                // Starts the configured service at launch with no event args, just as a menu click
                // would.
                OnStartServiceClick(this, null);

                // Subscribed last, so failures in the steps above go to the catch blocks below
                // rather than to these handlers.
                Current.Exit += OnCurrentExit;
                Current.DispatcherUnhandledException += OnCurrentDispatcherUnhandledException;
                AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                // Service faults carry their text in Detail.ErrorDetails and are logged without
                // telemetry.
                Logger.Error(ex.Detail.ErrorDetails);
                DisableMenuItem();
            }
            catch (Exception ex)
            {
                // Any other failure is sent to telemetry and logged, and the menu is reduced to
                // Exit.
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                DisableMenuItem();

                Logger.Error("App.xaml.cs::OnStartup() - " + ex.Message + " " + ex.InnerException);
            }
        }

        //Handle any(Special case) in UI untouched exception which may cause application crash
        private void OnCurrentDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Logs the exception and reports a fatal dispatcher error to the status window;
            // e.Handled is left unchanged.
            Logger.Error("DispatcherUnhandledException " + e.Exception);
            NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError, LanguageResources.MESSAGE_FATAL_DIPATCHER_ERROR_IN_APPLICATION);
        }

        //Handle any(Special case) in untouched exception which may cause application crash
        private void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Reports a fatal domain error to the status window after logging the exception
            // object.
            Logger.Error("DispatcherUnhandledException " + e.ExceptionObject);
            NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError, LanguageResources.MESSAGE_FATAL_DOMAIN_ERROR_IN_APPLICATION);
        }

        /// <summary>
        /// Each tick polls the service once.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            SetServiceStatus();
        }

        /// <summary>
        /// Closes the status window, releases the mutex when this process owns it, and then kills
        /// the first process found for each listed name. Failures are logged, and the exit
        /// continues.
        /// </summary>
        private void OnCurrentExit(object sender, ExitEventArgs e)
        {
            try
            {
                if (_printManagerStatusWindow != null)
                {
                    _printManagerStatusWindow.Close();
                }

                // Only the reference is dropped here; OnExitServiceClick is the path that also
                // hides the icon.
                _appIcon = null;
                if (_instanceMutex != null)
                {
                    _instanceMutex.ReleaseMutex();
                }
                Process[] p = Process.GetProcessesByName("Fenvato.PrintManager.DataScope");
                if (p.Length > 0)
                    p[0].Kill();
                // Excludes this process's own id, so only another monitor instance can be killed.
                p = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor").Where(x => x.Id != Process.GetCurrentProcess().Id).ToArray();
                if (p.Length > 0)
                    p[0].Kill();
                p = Process.GetProcessesByName("Fenvato.PrintManager");
                if (p.Length > 0)
                    p[0].Kill();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in App->OnCurrentExit() method as :" + ex);
            }
        }

        /// <summary>
        /// CreatePrintManager is a no-op once the window exists, so repeated clicks reuse the same
        /// window.
        /// </summary>
        private void OnServiceStatusClick(object sender, EventArgs e)
        {
            try
            {
                CreatePrintManager();
                _printManagerStatusWindow.Show();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError, LanguageResources.MESSAGE_ERROR_STARTING_PRINT_MANAGER_STATUS);
            }
        }

        /// <summary>
        /// Sends a pending notice, opens a fresh channel, asks the controller to start the service,
        /// then updates the timer, menu and icon. A timestamp in invariant culture goes into the
        /// started message.
        /// </summary>
        private void OnStartServiceClick(object sender, EventArgs e)
        {
            try
            {
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServicePendingStart, null);

                CreateChannel();
                // Any failure from here on skips the menu and icon updates, disables every item
                // except Exit, and reports that the service could not be started.
                _serviceController.Start(ServiceName);
                _timer.Start();

                SetStartServiceItem();
                _appIcon.Icon = _startIcon;

                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceStarted,
                    string.Format(LanguageResources.MESSAGE_SERVICE_STARTED, DateTime.Now.ToString(CultureInfo.InvariantCulture)));
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                Logger.Error(ex.Detail.ErrorDetails);
                DisableMenuItem();
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_UNABLE_TO_RESTART_SERVICE);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
                DisableMenuItem();
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                LanguageResources.MESSAGE_UNABLE_TO_RESTART_SERVICE);
            }
        }

        /// <summary>
        /// Mirrors the start handler through a fresh channel; unlike start, a failure here leaves
        /// the menu items as they were.
        /// </summary>
        private void OnStopServiceClick(object sender, EventArgs e)
        {
            try
            {
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServicePendingStop, null);

                CreateChannel();
                _serviceController.Stop();
                SetStopServiceItem();

                // Keeps the current icon when the stop icon failed to load.
                if (_stopIcon != null)
                {
                    _appIcon.Icon = _stopIcon;
                }

                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceStopped,
                    string.Format(LanguageResources.MESSAGE_SERVICE_STOPPED, DateTime.Now.ToString(CultureInfo.InvariantCulture)));
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                Logger.Error(ex.Detail.ErrorDetails);
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_ERROR_STOPPING_SERVICE);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_ERROR_STOPPING_SERVICE);
            }
        }

        /// <summary>
        /// Runs only after the user answers Yes. It then launches the GPMReset.exe helper from the
        /// monitor's own folder in a hidden window and does not wait for it.
        /// </summary>
        private void OnRestartItemClick(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(LanguageResources.PROMPT_GPM_SERVICE_RESTART,
                    LanguageResources.TITLE_PRINT_MANAGER_STATUS, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    return;

                // The folder comes from the running executable's main module path rather than the
                // working directory.
                string appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                Logger.Debug("Reset Path = " + appPath + "\\GPMReset.exe");
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = appPath + "\\GPMReset.exe";
                processInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(processInfo);
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                Logger.Error(ex.Detail.ErrorDetails);
                DisableMenuItem();
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_UNABLE_TO_RESTART_SERVICE);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
                DisableMenuItem();
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_UNABLE_TO_RESTART_SERVICE);
            }
        }

        /// <summary>
        /// Hides the tray icon before shutdown so it does not linger in the notification area;
        /// Shutdown then raises Exit, which runs OnCurrentExit.
        /// </summary>
        private void OnExitServiceClick(object sender, EventArgs e)
        {
            try
            {
                if (_printManagerStatusWindow != null)
                {
                    _printManagerStatusWindow.Close();
                }

                if (_appIcon != null)
                {
                    _appIcon.Visible = false;
                    _appIcon = null;
                }

                Current.Shutdown();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
            }
        }

        /// <summary>
        /// The About window is created once and reused, because its Closing handler hides it
        /// instead of closing it.
        /// </summary>
        private void OnHelpClick(object sender, EventArgs e)
        {
            if (_aboutWindow == null)
            {
                _aboutWindow = new AboutGPMWindow();
                _aboutWindow.Closing += OnAboutClosing;
            }
            _aboutWindow.Show();
        }

        /// <summary>
        /// Hands the help address to Process.Start, which opens it in the system's default handler.
        /// </summary>
        private void OnGpmNetHelpClick(object sender, EventArgs e)
        {
            Process.Start("https://support.help.example/webhelp/GPM.NET/GPM.NET.htm");
        }

        /// <summary>
        /// Cancelling the close keeps the same instance alive for OnHelpClick to show again.
        /// </summary>
        private void OnAboutClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _aboutWindow.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Returns null for a missing resource stream; callers check for null before using the
        /// icon.
        /// </summary>
        private Icon LoadIcon(Stream iconStream)
        {
            if (iconStream != null)
                return new Icon(iconStream);

            return null;
        }

        /// <summary>
        /// Runs only when both ports are non-zero. Open runs on a new thread that is joined, so the
        /// caller waits for the attempt to finish. When Open throws, the thread finds the next free
        /// port above the current one, counts the attempt and calls this method again. On re-entry,
        /// freePort4TCP takes the new port, so CreateChannel later connects to it. Example: limit
        /// 10, port 49152 busy; unusedPort becomes 49153, the count becomes 1, and the nested call
        /// opens 49153.
        /// </summary>
        private void StartServiceHost()
        {
            try
            {
                Logger.Debug("calling App->StartServiceHost() method");
                
                //Condition to verify available HTTP and net.TCP Port
                if (!freePort4TCP.Equals(0) && !freePort4HTTP.Equals(0))
                {
                    //when port is in use and next available port is taken
                    if (unusedPort != 0)
                    {
                        // A non-zero unusedPort means an earlier attempt failed, so the retry port
                        // replaces the original before the address is built.
                        freePort4TCP = unusedPort;
                    }

                    //Create base address of net.TCP by using available port
                    Uri[] baseAddresses = new Uri[]
                    {
                        new Uri("net.tcp://localhost:" + freePort4TCP.ToString() + "/ServiceControllerWcfService/"),
                    };
                    // The host exposes WcfServiceController at the base address only; bindings and
                    // endpoints come from configuration.
                    _serviceHost = new ServiceHost(typeof(WcfServiceController), baseAddresses);

                    ThreadStart ts = () =>
                    {
                        try
                        {
                            // Exceptions from Open are caught inside this thread, so the outer
                            // catch blocks see only failures in building the host or starting the
                            // thread.
                            _serviceHost.Open();
                        }
                        catch (Exception ex)
                        {
                            // isAppStarted is set once any nested call's Join returns, so the
                            // outer loop stops after the first nested attempt has run its course.
                            while (portFindCount < portRecursiveCount)
                            {
                                if(isAppStarted)
                                {
                                    break;
                                }
                                Logger.Error("Exception occured while starting the service host: " + ex.Message + "Port Number: "+ freePort4TCP);
                                //To find next available port if first port is in use or not available
                                unusedPort = GetFreePort(freePort4TCP + 1);
                                portFindCount++;
                                //host need to be started again with the new net.tcp port
                                StartServiceHost();
                            }
                        }
                    };
                    //Start the Thread
                    Thread t = new Thread(ts);
                    t.Start();
                    // Join the Thread
                    t.Join();
                    // Set after Join whatever Open's outcome was; it marks that an attempt
                    // finished, and that ends the retry loops above.
                    isAppStarted = true;
                }
                else
                {
                    // No host is created, so later channel calls have no listener.
                    Logger.Error(" No free ports found for net.TCP and HTTP : StartServiceHost Method ");                   
                }
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                // Faults disable the menu and report a WCF start error to the status window.
                Logger.Error(ex.Detail.ErrorDetails);
                DisableMenuItem();

                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_ERROR_STARTING_WCF_SERVICE);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message);
                DisableMenuItem();
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                    LanguageResources.MESSAGE_ERROR_STARTING_WCF_SERVICE);
            }

        }

        /// <summary>
        /// To find free port
        /// </summary>
        /// <param name="startPort">start found from the specified port</param>
        private static int GetFreePort(int startPort = 0)
        {
            // Scans from 49152, the start of the dynamic port range, unless a non-zero startPort
            // is given. It returns the first port without an active TCP listener, stopping below
            // 65535. Example: listeners on 49152 and 49153 give 49154. It returns 0 when every
            // port in range is in use. The result is only a snapshot, so the port can be taken
            // before it is bound.
            int firstPort = 49152;
            int endPort = IPEndPoint.MaxPort;

            if (startPort != 0)
                firstPort = startPort;

            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();
            List<int> listeningPorts = ipEndPoints.Select(p => p.Port).ToList<int>();

            int unusedPort = 0;
            for (int i = firstPort; i < endPort; i++)
            {
                if (!listeningPorts.Contains(i))
                {
                    unusedPort = i;
                    break;
                }
            }
            return unusedPort;
        }

        /// <summary>
        /// Takes the binding from the "netTcp_Endpoint" client configuration but overrides the
        /// address with the chosen port, so client and host stay on the same port after retries. A
        /// new factory and proxy are made on each call.
        /// </summary>
        private void CreateChannel()
        {
            try
            {
                Logger.Debug("calling App->CreateChannel() method");
                ChannelFactory<IServiceController> channelFactory = new ChannelFactory<IServiceController>("netTcp_Endpoint");
                _serviceController = channelFactory.CreateChannel(new EndpointAddress("net.tcp://localhost:" + freePort4TCP.ToString() + "/ServiceControllerWcfService/"));
            }
            catch (FaultException<ServiceFaultException> ex)
            {
                Logger.Error(ex.Detail.ErrorDetails);
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
               LanguageResources.MESSAGE_SERVICE_CANT_BE_STARTED);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message + " " + ex.InnerException);
                NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceError,
                   LanguageResources.MESSAGE_SERVICE_CANT_BE_STARTED);
                // Any non-fault failure here ends the application after notifying the status
                // window.
                Current.Shutdown();
            }

        }


        /// <summary>
        /// Builds the tray menu: Status, Start, Stop, Restart, a Help submenu (About and online
        /// help) and Exit. A "-" entry becomes a separator. Start, Stop and Restart are enabled
        /// only for administrators, though OnStartup calls DisableMenuItem right after this method.
        /// </summary>
        private void AddMenuItems()
        {
            var menu = new ContextMenuStrip();

            _statusItem = new ToolStripMenuItem(LanguageResources.LABEL_SERVICE_STATUS)
            {
                ToolTipText = LanguageResources.TOOLTIP_SERVICE_STATUS
            };
            _statusItem.Click += OnServiceStatusClick;
            menu.Items.Add(_statusItem);

            menu.Items.Add("-");

            _startItem = new ToolStripMenuItem(LanguageResources.LABEL_START)
            {
                ToolTipText = LanguageResources.TOOLTIP_START
            };
            _startItem.Click += OnStartServiceClick;
            menu.Items.Add(_startItem);

            menu.Items.Add("-");

            _stopItem = new ToolStripMenuItem(LanguageResources.LABEL_STOP)
            {
                ToolTipText = LanguageResources.TOOLTIP_STOP
            };
            _stopItem.Click += OnStopServiceClick;
            menu.Items.Add(_stopItem);

            menu.Items.Add("-");

            _restartItem = new ToolStripMenuItem(LanguageResources.LABEL_RESTART)
            {
                ToolTipText = LanguageResources.TOOLTIP_RESTART
            };
            _restartItem.Click += OnRestartItemClick;
            menu.Items.Add(_restartItem);

            menu.Items.Add("-");

            _helpItem = new ToolStripMenuItem(LanguageResources.LABEL_HELP);
            var aboutHelpItem = new ToolStripMenuItem(LanguageResources.LABEL_ABOUT){ ToolTipText = LanguageResources.TOOLTIP_ABOUT };
            aboutHelpItem.Click += OnHelpClick;
            var helpOnlineMenuItem = new ToolStripMenuItem(LanguageResources.LABEL_GPM_NET_HELP) { ToolTipText = LanguageResources.TOOLTIP_GPM_NET_HELP };
            helpOnlineMenuItem.Click += OnGpmNetHelpClick;
            _helpItem.DropDown.Items.Add(aboutHelpItem);
            _helpItem.DropDown.Items.Add(helpOnlineMenuItem);
            menu.Items.Add(_helpItem);

            menu.Items.Add("-");

            _closeItem = new ToolStripMenuItem(LanguageResources.LABEL_EXIT)
            {
                ToolTipText = LanguageResources.TOOLTIP_EXIT
            };
            _closeItem.Click += OnExitServiceClick;
            menu.Items.Add(_closeItem);

            // Needs _appIcon to exist, so OnStartup must build the icon before calling this
            // method.
            _appIcon.ContextMenuStrip = menu;
            _startItem.Enabled = Utilities.IsUserAdministrator;
            _stopItem.Enabled = Utilities.IsUserAdministrator;
            _restartItem.Enabled = Utilities.IsUserAdministrator;
        }

        /// <summary>
        /// After a start, Start is off and Stop follows the administrator flag. For an
        /// administrator this gives Stop enabled and Start disabled.
        /// </summary>
        private void SetStartServiceItem()
        {
            _statusItem.Enabled = true;

            _startItem.Enabled = false;
            // Evaluates to the administrator flag, because _startItem was set to false on the line
            // above.
            _stopItem.Enabled = Utilities.IsUserAdministrator && !_startItem.Enabled;
            _restartItem.Enabled = Utilities.IsUserAdministrator;
        }

        /// <summary>
        /// After a stop, Start follows the administrator flag.
        /// </summary>
        private void SetStopServiceItem()
        {
            _statusItem.Enabled = true;

            _startItem.Enabled = Utilities.IsUserAdministrator;
            // Always false: an administrator gets true && !true, and anyone else gets false && ...
            // So Stop stays disabled while stopped.
            _stopItem.Enabled = Utilities.IsUserAdministrator && !_startItem.Enabled;
            _restartItem.Enabled = Utilities.IsUserAdministrator;
        }

        /// <summary>
        /// Exit is left enabled so the user can always quit after a failure.
        /// </summary>
        private void DisableMenuItem()
        {
            _statusItem.Enabled = false;
            _startItem.Enabled = false;
            _stopItem.Enabled = false;
            _closeItem.Enabled = true;
            _restartItem.Enabled = false;
        }

        /// <summary>
        /// Showing and then hiding makes the window build and load once without staying on screen,
        /// so later notifications reach a fully loaded window.
        /// </summary>
        private void CreatePrintManager()
        {
            if (_printManagerStatusWindow != null)
                return;

            _printManagerStatusWindow = new PrintManagerStatus();

            _printManagerStatusWindow.Show();
            _printManagerStatusWindow.Hide();
        }

        /// <summary>
        /// Stopped switches the menu to the stopped layout and sends a timestamped stopped message.
        /// Running sends idle and then running notices, each queued on its own. Any other state,
        /// such as pending, changes nothing.
        /// </summary>
        private void SetServiceStatus()
        {
            try
            {
                var status = _serviceController.CheckServiceStatus();
                if (status == ServiceControllerStatus.Stopped)
                {
                    SetStopServiceItem();
                    NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceStopped,
                        string.Format(LanguageResources.MESSAGE_SERVICE_STOPPED, DateTime.Now.ToString(CultureInfo.InvariantCulture)));
                }
                else if (status == ServiceControllerStatus.Running)
                {
                    SetStartServiceItem();
                    NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceIdle, null);
                    NotifyServiceStatus(StatusNotificationType.System, ServiceStatus.ServiceRunning, null);
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // A faulted channel is logged at info level without telemetry; polling keeps
                // failing until a start or stop builds a new channel.
                Logger.Info("Communication issue in App->SetServiceStatus() method as :" + ex);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in App->SetServiceStatus() method as :" + ex);
            }
        }

        /// <summary>
        /// BeginInvoke queues InvokeServiceStatus on a thread-pool thread and returns at once, so
        /// the window's handler runs off the UI thread. The passed state object is not read, and
        /// EndInvoke is never called.
        /// </summary>
        private void NotifyServiceStatus(StatusNotificationType sender, ServiceStatus serviceStatus, string messageText)
        {
            var callNewServiceStatus = new CallInvokeServiceStatus(InvokeServiceStatus);
            callNewServiceStatus.BeginInvoke(sender, serviceStatus, messageText, null, new object());
        }

        /// <summary>
        /// Notifications are dropped when the status window has not been created.
        /// </summary>
        private void InvokeServiceStatus(StatusNotificationType sender, ServiceStatus serviceStatus, string messageText)
        {
            if (_printManagerStatusWindow != null)
                _printManagerStatusWindow.NotifyServiceStatus(sender, serviceStatus, messageText);

        }
    }
}
