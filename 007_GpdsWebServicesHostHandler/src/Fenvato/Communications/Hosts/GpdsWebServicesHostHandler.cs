/*
 * Connects a print manager to GPDS document queues, one queue per configured ordinal, named from
 * the client id plus a three-digit ordinal. The constructor reads settings, builds the web service
 * URLs and wires up the NPG notification client. An optional polling timer, NPG notifications and
 * finished transactions all lead to CheckGpdsDocumentQueue, which runs under one lock. Each check
 * retrieves at most one document, caches it by queue name plus TCN, marks the ordinal
 * ProcessingData and raises AsyncDataFromHost. A FinalizeTransaction overload then sends the
 * answerback, drops the cached document and checks that queue again. Queue checks do nothing until
 * SetValidOrdinals has run. After ConnectAsync, the first full check waits for the NPG
 * registration reply.
 */
#region -- Import Namespaces

using GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService;
using GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSRegistrationService;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.HostHandlers.Interfaces;
using Fenvato.PrintManager.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using Microsoft.ApplicationInsights.DataContracts;

#endregion Import Namespaces

namespace Fenvato.Communications.Hosts
{
  [HostHandlerPlugin]
  public class GpdsWebServicesHostHandler : IFenvatoHostHandler, IDisposable
  {
    /// <summary>
    /// Static, so every handler instance in the process writes to the same named log.
    /// </summary>
    private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("GPDSHostHandlerLog");

    #region -- Data Members

    private Timer timer;
    private readonly SecureString _username;
    private readonly SecureString _password;
    private readonly SecureString _temporaryPassword;

    /// <summary>
    /// Set together with _ordinalDevicesList by SetValidOrdinals. CheckAllGpdsQueues tests this
    /// list for null but loops over the other one.
    /// </summary>
    private List<int> _ordinalswithconfigureddevices = null;
    private List<OrdinalConfigureddevice> _ordinalDevicesList = null;
    private TraceSource _hostTraceSource;
    private string _hostStatusText = string.Empty;

    /// <summary>
    /// Holds state per ordinal, indexed directly by ordinal number, so only ordinals 0 to 254 are
    /// valid. Any other ordinal makes GetStatusForOrdinal, GetStatusForOrdinalAsync and
    /// ChangeOrdinalStatusTo throw IndexOutOfRangeException.
    /// </summary>
    private readonly OrdinalQueueStates[] _queueStates = new OrdinalQueueStates[255];
    /// <summary>
    /// Any nonzero value makes each successful retrieval start a background thread that dumps the
    /// response.
    /// </summary>
    private readonly int _dumpData;
    /// <summary>
    /// Static, so it is shared by every instance. This class only ever sets it to true, whenever an
    /// ordinal becomes Inhibited.
    /// </summary>
    public static bool InvertInhibited = false;

    private readonly GpdsNpgClient _notifyClient;
    private readonly GpdsWebServices _gpdsWebServices;

    /// <summary>
    /// Keyed by queue name plus TCN. For example, client "AB1", ordinal 7 and TCN "T9" give
    /// "AB1007T9". An entry stays until a successful or device-data finalization removes it, so
    /// negative answerbacks can still find the document.
    /// </summary>
    private readonly Dictionary<string, GPDSDocumentResponse> _lastRetrievedDocumentForQueue;

    /// <summary>
    /// Refresh interval in minutes, passed to the NPG Register call. It stays 10 unless the
    /// configuration parses as an int.
    /// </summary>
    private readonly int _registrationRefreshInterval = 10;

    /// <summary>
    /// Holds host data for later replay. Items stay listed until RemovePendingItem takes them out,
    /// so every queue check raises them again.
    /// </summary>
    private List<HostData> _pendingPrints = new List<HostData>();

    /// <summary>
    /// Used as the prefix of every queue name and reference key, and as the default web service
    /// username.
    /// </summary>
    public string ClientID { get; set; }

    #endregion -- Data Members

    #region -- Constructors

    /// <summary>
    ///   Dummy Constructor for Instantiation and Discovery
    /// </summary>
    public GpdsWebServicesHostHandler()
    {
    }

    /// <summary>
    ///   Full Constructor
    /// </summary>
    public GpdsWebServicesHostHandler(NameValueCollection configparams)
    {
      // With no settings the constructor returns early, leaving the services, notify client and
      // passwords unset, just as the parameterless constructor does.
      if (configparams == null)
      {
        return;
      }

      // Retrieve passed variables.
      ClientID = configparams["ClientID"];
      Logger.Debug($"GpdsWebServicesHostHandler -- Client ID is:   {ClientID}");
      if (string.IsNullOrEmpty(ClientID))
      {
        Logger.Fatal("No ClientID was found for GPDS host Handler in configuration!");
        // An empty ClientID also ends construction here, before any service or notify client
        // exists.
        return;
      }
      if (ClientID != null)
      {
        Dictionary<string, string> dictionary = new Dictionary<string, string>()
        {
          { "Host Type", "GPDS" },
          { "Client ID", ClientID }
        };
        ApplicationInsights.Instance.LogEvent("Host Type", dictionary);
      }

      Targetting = configparams["Service Address"];
      Logger.Debug($"GpdsWebServicesHostHandler -- Service Address Targeted:   {Targetting}");

      var username = configparams["Username"];
      if (!string.IsNullOrEmpty(username))
      {
        Logger.Debug($"GpdsWebServicesHostHandler -- Username from config:   {username}");
      }

      // Falls back to the ClientID as the username when no Username setting is given.
      _username = string.IsNullOrEmpty(username) ? ClientID.ToSecure() : username.ToSecure();

      string tempname = configparams["TempName"];
      _temporaryPassword = "<TEMPORARY_PASSWORD>".ToSecure();
      // A TempName setting replaces the default temporary password that UpdatePassword sends when
      // it renews credentials.
      if (!string.IsNullOrEmpty(tempname))
      {
        _temporaryPassword = tempname.ToSecure();
      }

      string autoReconnect = configparams["AutoReconnect"];
      // Reconnect stays on unless the setting is "false" in any letter case. For example, "False"
      // gives false, while "no" or a missing value gives true.
      AutoReconnect = string.IsNullOrEmpty(autoReconnect) || autoReconnect.ToUpper() != "FALSE";

      // Automatically poll for data as needed.
      uint autoPollTimer = 0;
      if (!string.IsNullOrEmpty(configparams["AutoPollQueues"]))
      {
        // Convert.ToUInt16 throws on non-numeric text or values above 65535, and that exception
        // leaves the constructor.
        autoPollTimer = Convert.ToUInt16(configparams["AutoPollQueues"]);
      }
      if (autoPollTimer != 0)
      {
        // Intervals of 1 to 4 seconds are raised to 5, so polling is never faster than every 5
        // seconds. Zero turns polling off and no timer is created.
        if (autoPollTimer < 5)
        {
          autoPollTimer = 5;
        }

        // A due time of 0 starts the first poll at once on a thread-pool thread. After that it
        // repeats every autoPollTimer seconds, for example 30 gives 30000 ms.
        timer = new Timer(callback, null, 0, autoPollTimer * 1000);
      }

      // The current password is looked up by ClientID, not by the configured username.
      _password = GpdsPasswordManager.GetPassword(ClientID);
      _gpdsWebServices = new GpdsWebServices();

      // Track last document for each queue also, so that we don't have
      // to go back to GPDS and get it again when we're ready to send an Answerback.
      _lastRetrievedDocumentForQueue = new Dictionary<string, GPDSDocumentResponse>();

      // Initialize Queue States
      _queueStates.Initialize();

      // Create required service urls.

      string baseurl = configparams["Service Address"];

      Logger.Debug($"GpdsWebServicesHostHandler -- Service Address from config:   {baseurl}");
      // When no service address is configured, all three service URLs below are built from the
      // default base address.
      if (string.IsNullOrEmpty(baseurl))
      {
        baseurl = "https://emea.webservices.example";
      }

      _gpdsWebServices.GpdsDocumentServiceUrl = baseurl + "/B2BGateway/service/GPDSDocumentService";
      _gpdsWebServices.GpdsRegistrationServiceUrl = baseurl + "/B2BGateway/service/GPDSRegistrationService";
      _gpdsWebServices.PasswordMaintenanceServiceUrl = baseurl + "/B2BGateway/service/PasswordMaintenanceService";

      // Create NPG Client
      _notifyClient = new GpdsNpgClient();
      _notifyClient.NotificationReceived += OnNotifyClientNotificationReceived;
      _notifyClient.Disconnected += OnNotifyClientDisconnected;

      string notifyproxyserveraddress = configparams["NotifyProxyServerAddress"];
      if (!string.IsNullOrEmpty(notifyproxyserveraddress))
      {
        Logger.Debug($"GpdsWebServicesHostHandler -- NotifyProxyServerAddress from config:   {notifyproxyserveraddress}");
      }

      string notifyProxyServerPort = configparams["NotifyProxyServerPort"];

      if (String.IsNullOrEmpty(notifyproxyserveraddress))
      {
        notifyproxyserveraddress = "docnotify.example";
        Logger.Debug($"GpdsWebServicesHostHandler -- NotifyProxyServerAddress was empty from config:   {notifyproxyserveraddress}");
      }

      // Without a port setting the NPG port is 80. Otherwise Convert.ToInt32 is used, which throws
      // on non-numeric text.
      if (String.IsNullOrEmpty(notifyProxyServerPort))
      {
        _notifyClient.NPGPort = 80;
      }
      else
      {
        _notifyClient.NPGPort = Convert.ToInt32(notifyProxyServerPort);
      }

      _gpdsWebServices.GpdsNotifyProxyGatewayUrl = notifyproxyserveraddress;

      _notifyClient.NotifyProxyGatewayUrl = notifyproxyserveraddress;
      // The raw port text, which may be null or empty, goes here, while NPGPort above receives the
      // parsed number.
      _notifyClient.NotifyProxyGatewayPort = notifyProxyServerPort;

      Logger.Debug($"GPDSWebServicesHostHandler is using {notifyproxyserveraddress} as the NPG URL");
      Logger.Debug($"GPDSWebServicesHostHandler is using {baseurl} as the STP Web Service base URL");


      // Registration Refresh Interval
      string registrationUpdateInterval = configparams["RegistrationRefreshIntervalMinutes"];
      if (!string.IsNullOrEmpty(registrationUpdateInterval))
      {
        // int.TryParse writes 0 into the field when it fails, so the next line restores the
        // default of 10.
        var success = int.TryParse(registrationUpdateInterval, out _registrationRefreshInterval);
        if (!success)
        {
          _registrationRefreshInterval = 10;
        }
      }
      Logger.Debug("In GpdsWebServicesHostHanlder...Past refresh Interval Stuff");

      // Data Dump
      if (!int.TryParse(configparams["Dump Data"], out _dumpData))
      {
        _dumpData = 0;
      }
    }

    /// <summary>
    /// Timer callback; its state argument is always null. It checks every eligible queue, with the
    /// same filter used for notifications.
    /// </summary>
    public void callback(Object sender)
    {
      Logger.Debug("Checking the GPDS Queue by the Autopolling timer callback method()....");
      CheckAllGpdsQueues();
    }

    #endregion -- Constructors

    /// <summary>
    ///   Check for items to be processed that were not processed because the handler was not active
    /// </summary>
    private void ProcessPendingItems()
    {
      // Runs inside the _sync lock taken by CheckGpdsDocumentQueue. The 500 ms pause per item
      // holds that lock, so four pending items delay the retrieval by at least two seconds.
      foreach (var pendingPrint in _pendingPrints)
      {
        OnAsyncDataFromHost(pendingPrint);
        Thread.Sleep(500);
      }
    }

    #region -- Private Event Handlers

    /// <summary>
    /// Handles two kinds of notification. While the sending client reports Registered, the message
    /// is treated as the registration handshake and confirmed through RegisterService. Otherwise
    /// the message body is read as a list of ordinals whose queues have new data.
    /// </summary>
    private void OnNotifyClientNotificationReceived(object sender, NotificationData e)
    {
      Logger.Info($"[NOTIFICATION] received from NPG. Data is: {e.messageBody}");

      var client = sender as GpdsNpgClient;

      try
      {
        if (client != null && client.Registered)
        {
          // No tasks are required for a registration response.
          GPDSRegistrationResponse response;
          int httpError = _gpdsWebServices.RegisterService(e, GPDSRegistrationOperationAction.REGISTER_CLIENT, out response, _username, _password);
          Logger.Debug($"GpdsWebServicesHostHandler/OnNotifyClientNotificationReceived -- Register Client:   {GPDSRegistrationOperationAction.REGISTER_CLIENT}");
          Logger.Debug($"GpdsWebServicesHostHandler/OnNotifyClientNotificationReceived -- Register Error:   {httpError}");

          // RegisterService returns 0 on success or an HTTP status code. A 0 makes the host
          // Notifiable and runs the first full queue check. A 401 tries a password renewal. Any
          // other code sets an error status.
          switch (httpError)
          {
            case 0:
              Logger.Info($"GpdsWebServicesHostHandler/ClientID {e.clientId} registered to NPG successfully.");
              ChangeHostStatusTo("Notifiable");

              // Check the queues for the first time once NPG finally confirms our registration.
              CheckAllGpdsQueues();
              break;

            case 401:
              Logger.Warn($"GpdsWebServicesHostHandler/ClientID {e.clientId} failed authentication to NPG.");
              ChangeHostStatusTo("Security Issue");

              // Call password renewal
              Logger.Debug("GpdsWebServicesHostHandler/OnNotifyClientNotificationReceived");
              Logger.Debug("GpdsWebServicesHostHandler/OnNotifyClientNotificationReceived -- Entering UpdatePassword()");
              // When the renewal fails, ConnectFailed is raised with AccessDenied and no queue
              // check is made. When it succeeds, the host becomes Notifiable and all queues are
              // checked.
              bool success = UpdatePassword(ClientID);
              if (!success)
              {
                ChangeHostStatusTo("Security Reset Required");
                OnConnectFailed(new HostConnectErrorInfo(ConnectErrorResult.AccessDenied, Resources.MESSAGE_ACCESS_DENIED));
                break;
              }

              ChangeHostStatusTo("Notifiable");
              CheckAllGpdsQueues();
              break;

            default:
              ChangeHostStatusTo("Registration Error", ServiceStatus.Error, Resources.MESSAGE_UNABLE_TO_READ_HOST_CONFIGURATION);
              Logger.Error($"ClientID {e.clientId} received an HTTP error {httpError.ToString(CultureInfo.InvariantCulture)} connecting to NPG.");
              break;
          }
        }
        else
        {
          if (e.messageBody != null)
          {
            // Splits on commas and line breaks and drops empty entries, so "3,12\r\n" gives "3"
            // and "12". Only ordinals whose state is Empty or Inhibited are checked. An ordinal in
            // ProcessingData is skipped, so its document in flight is not fetched again.
            string[] notificationOrdinals = e.messageBody.Split(new[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // int.Parse runs inside the filter, outside the inner try. A non-numeric entry
            // therefore throws to the outer catch, which logs it and skips the remaining ordinals.
            foreach (string notificationOrdinal in notificationOrdinals.Where(notificationOrdinal => GetStatusForOrdinal(int.Parse(notificationOrdinal)) == OrdinalQueueStates.Empty || GetStatusForOrdinal(int.Parse(notificationOrdinal)) == OrdinalQueueStates.Inhibited))
            {
              try
              {
                CheckGpdsDocumentQueue(int.Parse(notificationOrdinal));
              }
              catch (Exception ex)
              {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(ex.Message);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
        Logger.Error($"Exception while processing NPG notification: {ex.Message}");
      }
    }

    /// <summary>
    /// Raised by the notify client when its connection ends. It reports Disconnected to both the
    /// status and the DisconnectedFromHost listeners.
    /// </summary>
    private void OnNotifyClientDisconnected(object sender, EventArgs e)
    {
      ChangeHostStatusTo("Disconnected");
      OnDisconnectedFromHost(new EventArgs());
    }

    #endregion -- Private Event Handlers

    #region -- IFenvatoHostHandler Interface Implementation

    public string ShortName => "GPDS";

    public string DetailedDescription => "GPDS Web Services Support";

    public string ConfiguredName { get; set; }

    public string Targetting { get; set; }

    public bool AutoReconnect { get; set; }

    public TraceSource DataScope
    {
      // Created on first read and named by the ClientID current at that moment.
      get => _hostTraceSource ?? (_hostTraceSource = new TraceSource(ClientID));
      set => _hostTraceSource = value;
    }

    public bool Connected => _notifyClient != null && _notifyClient.Connected;

    public string StatusText => _hostStatusText;

    /// <summary>
    /// Connecting and registering run on a thread-pool thread, so this returns at once. Queues are
    /// not checked here; that waits for the registration notification. A forced reconnect while
    /// still connected skips Connect and only registers again.
    /// </summary>
    public void ConnectAsync(bool forceReconnect = false, int SSLSupportOption = 0)
    {
      if (!_notifyClient.Connected || forceReconnect)
      {
        ChangeHostStatusTo("Connecting");
        Logger.Debug("We have changed the status to Connecting");
        ThreadPool.QueueUserWorkItem(delegate (object obj)
        {
          if (!_notifyClient.Connected)
          {
            Logger.Debug("We are not connected so sending back to connect");
            _notifyClient.Connect();
            
          }

          Logger.Debug("Notify Connect() done");
          if (_notifyClient.Connected)
          {

            Logger.Debug("We are sending for Register the clientid with refresh interval  " + ClientID);
            
            _notifyClient.Register(ClientID, _registrationRefreshInterval);
            
            Logger.Debug("We are sent for Register the clientid with refresh interval. Are we connected?  " + _notifyClient.Connected);
          }
          else
          {
            // The worker thread reaches this only when Connect did not leave the client connected,
            // and it reports the failure as NetworkUnreachable.
            ChangeHostStatusTo("Unidentified Issue");
            OnConnectFailed(new HostConnectErrorInfo(ConnectErrorResult.NetworkUnreachable));
          }

        });
      }
      else
      {
        // When the client is reconnecting it goes into the else part because _notifyClient is still connected to the NPG host.
        Logger.Debug("We've reached the else of ConnectAsync and will change the status to Notifiable.  " + ClientID);
        ChangeHostStatusTo("Notifiable");
      }
    }

    /// <summary>
    /// When connected, only Disconnect is called, and the client's Disconnected event reports the
    /// change through OnNotifyClientDisconnected. When already disconnected, the status and event
    /// are raised here directly.
    /// </summary>
    public void DisconnectAsync()
    {
      ThreadPool.QueueUserWorkItem(delegate (object obj)
      {
        if (_notifyClient.Connected)
        {
          _notifyClient.Disconnect();
        }
        else
        {
          ChangeHostStatusTo("Disconnected");
          OnDisconnectedFromHost(new EventArgs());
        }
      });
    }

    public void SendDataAsync(int ordinal, byte[] data)
    {
      // The GPDS Host handler is receive-only.
      Logger.Warn("SendDataAsync() - Called but not implemented!");
    }

    public void GetHostStatusAsync()
    {
      // Answers through the HostStatusResponse event instead of a return value.
      OnHostStatusResponse(new HostStatus(_hostStatusText));
    }

    public void GetStatusForOrdinalAsync(int ordinal)
    {
      OnOrdinalStatusResponse(new OrdinalQueueStatus(ordinal, _queueStates[ordinal]));
    }

    public OrdinalQueueStates GetStatusForOrdinal(int ordinal)
    {
      return _queueStates[ordinal];
    }

    public void ReinitializeAsync()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns true without checking whether Disconnect succeeded.
    /// </summary>
    public bool Pause()
    {
      // NPG doesn't specify a way to shut-down or inhibit the notifications temporarily.
      // So, we'll just take this opportunity to disconnect.
      // Resume() will handle the reconnection process. :)
      _notifyClient.Disconnect();
      return true;
    }

    public bool Resume()
    {
      throw new NotImplementedException();
    }

    public void CheckQueues()
    {
      CheckAllGpdsQueues();
    }

    /// <summary>
    /// Only Success and GoodWithFlush count as success. The document is found through
    /// _referenceKeyForOrdinal, meaning the last document retrieved for this ordinal, and not
    /// through a TCN. Any exception, including an unknown ordinal, is logged and telemetered, and
    /// no answerback is sent.
    /// </summary>
    public void FinalizeTransaction(int ordinal, HostAnswerback hostAnswerback, string shortName)
    {
      try
      {
        Logger.Debug($"Entering into FinalizeTransaction(HostAnswerback) method...");
        byte[] buff = null;
        bool hostSuccess = false;
        switch (hostAnswerback)
        {
          case HostAnswerback.Success:
            buff = Encoding.ASCII.GetBytes("GOOD");
            hostSuccess = true;
            break;
          case HostAnswerback.GoodWithFlush:
            buff = Encoding.ASCII.GetBytes("GPDF");
            hostSuccess = true;
            break;
          case HostAnswerback.Fail:
            buff = Encoding.ASCII.GetBytes("BAD");
            break;
          case HostAnswerback.FailWithFlush:
            buff = Encoding.ASCII.GetBytes("BAD");
            break;
          case HostAnswerback.XpdlRetryData:
            buff = Encoding.ASCII.GetBytes("PDFR");
            break;
          case HostAnswerback.XpdlCancel:
            buff = Encoding.ASCII.GetBytes("PDFC");
            break;

          case HostAnswerback.XpdlOutOfPaperErrCancelTrx:
            buff = Encoding.ASCII.GetBytes("PDFO");
            break;

          // On a handled error - send back "PDFE"
          case HostAnswerback.XpdlErrorCancelTrx:
            buff = Encoding.ASCII.GetBytes("PDFE");
            break;

          // Flush queue, Printer OK
          case HostAnswerback.XpdlFlush:
            buff = Encoding.ASCII.GetBytes("PDFY");
            break;

          // Flush queue, Printer Check On
          case HostAnswerback.XpdlFlushPrinterCheckOn:
            buff = Encoding.ASCII.GetBytes("PDFV");
            break;
        }

        // Any answerback value not listed above leaves buff null. GetString then throws, and the
        // catch logs the error without sending anything.
        string b = System.Text.Encoding.UTF8.GetString(buff);
        Logger.Debug("Payload in FinalizeTransaction(HostAnswerback): " + b);
        string referenceKey = _referenceKeyForOrdinal[ordinal];

        if (hostSuccess)
        {
          // For the "MIR" short name no positive answerback is sent, but the cache cleanup and the
          // next queue check still run.
          if(shortName != "MIR")
          {
          _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], true, buff,
                    _username, _password);
          }
          Logger.Debug("Queuename removed for " + shortName + " driver is: " + referenceKey);
          // Removes every cached key that contains the reference key, not just the exact key.
          _lastRetrievedDocumentForQueue.Where(x => x.Key.Contains(referenceKey)).ToList().ForEach(del => _lastRetrievedDocumentForQueue.Remove(del.Key));
          CheckGpdsDocumentQueue(ordinal);
        }
        else
        {
          // On failure the ordinal is inhibited before the negative answerback is sent. The cached
          // document is kept, and the queue is only checked again once its state allows it.
          ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Inhibited);
          InvertInhibited = true;
          _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], false, buff,
              _username, _password);
        }
        Logger.Debug($"Exiting from FinalizeTransaction(HostAnswerback) method in GpdsWebServicesHostHandler.cs");
      }
      catch(Exception ex)
      {
        Logger.Debug($"Exception Occured in FinalizeTransaction(HostAnswerback) method: {ex.Message}");
        ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
      }

    }

    /// <summary>
    /// Builds the reference key from this call's TCN, so it finalizes that exact document even if a
    /// newer one was retrieved for the ordinal. Codes map to answerbacks as in the HostAnswerback
    /// overload, and telemetry is logged only when a TCN is present.
    /// </summary>
    public void FinalizeTransaction(int ordinal, AnswerBack answerback, string shortName)
    {
      byte[] buff = null;
      bool hostSuccess = false;
      string queuename = string.Format("{0}{1:d3}", ClientID, ordinal);
      // The key uses the same format as CheckGpdsDocumentQueue, so ordinal 7 with TCN "T9" under
      // client "AB1" gives "AB1007T9".
      string referenceKey = queuename + answerback.TcnNumber;
      Logger.Debug($"Entering FinalizeTransaction(AnswerBack) - " +
        $"QueueName: {queuename}; " +
        $"ReferenceKey: {referenceKey}; " +
        $"Thread ID: {Thread.CurrentThread.ManagedThreadId}");
      try
      {
        if (answerback != null)
        {
          switch (answerback.HostAnswerBack)
          {
            case HostAnswerback.Success:
              buff = Encoding.ASCII.GetBytes("GOOD");
              hostSuccess = true;
              break;
            case HostAnswerback.GoodWithFlush:
              buff = Encoding.ASCII.GetBytes("GPDF");
              hostSuccess = true;
              break;
            case HostAnswerback.Fail:
              buff = Encoding.ASCII.GetBytes("BAD");
              break;
            case HostAnswerback.FailWithFlush:
              buff = Encoding.ASCII.GetBytes("BAD");
              break;
            case HostAnswerback.XpdlRetryData:
              buff = Encoding.ASCII.GetBytes("PDFR");
              break;
            case HostAnswerback.XpdlCancel:
              buff = Encoding.ASCII.GetBytes("PDFC");
              break;
            case HostAnswerback.XpdlOutOfPaperErrCancelTrx:
              buff = Encoding.ASCII.GetBytes("PDFO");
              break;

            // On a handled error - send back "PDFE"
            case HostAnswerback.XpdlErrorCancelTrx:
              buff = Encoding.ASCII.GetBytes("PDFE");
              break;

            // Flush queue, Printer OK
            case HostAnswerback.XpdlFlush:
              buff = Encoding.ASCII.GetBytes("PDFY");
              break;

            // Flush queue, Printer Check On
            case HostAnswerback.XpdlFlushPrinterCheckOn:
              buff = Encoding.ASCII.GetBytes("PDFV");
              break;
          }

          string b = System.Text.Encoding.UTF8.GetString(buff);
          Logger.Debug("Payload in FinalizeTransaction(AnswerBack) is: " + b);

          if (answerback.TcnNumber != null)
          {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>()
          {
            { "GPDS Answerback", b},
            { "GPDS TCN Number", answerback.TcnNumber},
            { "Client ID", ClientID}
          };
            ApplicationInsights.Instance.LogEvent("GPDS Answerback", dictionary);
          }

          if (hostSuccess)
          {
            if (shortName != "MIR")
            {
              _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], true, buff,
              _username, _password);
            }
            Logger.Debug($"Reference key removed in FinalizeTransaction(AnswerBack): {referenceKey} for the TCN number: {answerback.TcnNumber}");
            // Only the exact key is removed here, unlike the contains-based cleanup in the
            // HostAnswerback overload.
            _lastRetrievedDocumentForQueue.Remove(referenceKey);
            CheckGpdsDocumentQueue(ordinal);
          }
          else
          {
            ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Inhibited);
            InvertInhibited = true;
            _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], false, buff,
                _username, _password);
          }
        }
        Logger.Debug($"Exiting from FinalizeTransaction(AnswerBack) method in GpdsWebServicesHostHandler.cs");
      }
      catch (Exception ex)
      {
        Logger.Debug($"Exception occured in FinalizeTransaction(AnswerBack) method: {ex.Message}");
        byte[] buffwhenerror = Encoding.ASCII.GetBytes("BAD");
        ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Inhibited);
        InvertInhibited = true;
        GPDSDocumentResponse failedDocument;
        // In the catch, "BAD" is sent only when the document is still cached. The ordinal is
        // inhibited either way.
        if (_lastRetrievedDocumentForQueue.TryGetValue(referenceKey, out failedDocument))
        {
          _gpdsWebServices.SendAnswerback(failedDocument, false, buffwhenerror,
                  _username, _password);
        }
      }
    }

    /// <summary>
    /// Treats the device reply as ASCII text and counts it as success unless it contains "ERR". For
    /// example, "OK" sends a positive answerback and "ERR 05" a negative one, each carrying the raw
    /// device bytes.
    /// </summary>
    public void FinalizeTransaction(int ordinal, byte[] devicedata, string shortName, string tcnReference)
    {
      try
      {
        string queuename = string.Format("{0}{1:d3}", ClientID, ordinal);
        string referenceKey = queuename + tcnReference;
        Logger.Debug($"Entering FinalizeTransaction(devicedata) method...");
        string devicesstatus = Encoding.ASCII.GetString(devicedata);
        Logger.Debug($"Answerback status in String format is: " + devicesstatus);
        if (shortName != "MIR")
        {
          if (!devicesstatus.Contains("ERR"))
          {
            Logger.Info("Finalizing " + ordinal.ToString(CultureInfo.InvariantCulture) + " with SUCCESS");
            _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], true, devicedata, _username, _password);
          }
          else
          {
            Logger.Info("Finalizing " + ordinal.ToString(CultureInfo.InvariantCulture) + " with FAIL");
            _gpdsWebServices.SendAnswerback(_lastRetrievedDocumentForQueue[referenceKey], false, devicedata, _username, _password);
          }
        }
        // Whatever the outcome, and also for "MIR" where nothing is sent, the cached document is
        // dropped and the queue is checked for the next one.
        _lastRetrievedDocumentForQueue.Remove(referenceKey);
        // We are ready for the next document.
        CheckGpdsDocumentQueue(ordinal);
      }
      catch (Exception ex)
      {
        // A missing cached document lands here, which inhibits the ordinal without sending any
        // answerback.
        Logger.Error($"Exception occured in FinalizeTransaction(devicedata): {ex.Message}");
        ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Inhibited);
        InvertInhibited = true;
      }

    }

    /// <summary>
    /// A null array keeps the previous lists. Until this runs with a non-null array,
    /// CheckAllGpdsQueues checks nothing.
    /// </summary>
    public void SetValidOrdinals(int[] ordinals)
    {
      if (ordinals != null)
      {
        // The log text keeps a trailing separator; for example, 1 and 2 give "1, 2, ".
        string ordinalsstring = ordinals.Aggregate(String.Empty, (current, ordinal) => (current + ordinal.ToString(CultureInfo.InvariantCulture) + ", "));
        Logger.Info($"Valid ordinals for {ConfiguredName} are: {ordinalsstring}");

        _ordinalswithconfigureddevices = new List<int>(ordinals);
        _ordinalDevicesList = new List<OrdinalConfigureddevice>();
        foreach (int ordinal in ordinals)
        {
          _ordinalDevicesList.Add(new OrdinalConfigureddevice(ordinal));
        }
      }
    }

    public string GetHostAssociationForOrdinal(int ordinal)
    {
      string hostAssociationForOrdinal = String.Empty;

      if (!String.IsNullOrEmpty(ClientID))
      {
        // Upper-cases the ClientID, unlike the queue names, and pads the ordinal to three digits.
        // For example, "ab1" with ordinal 5 gives "AB1005". Without a ClientID the result is
        // empty.
        hostAssociationForOrdinal = $"{ClientID.ToUpper()}{ordinal:D3}";
      }

      return hostAssociationForOrdinal;
    }

    public void GenerateDummyHostData(int ordinal, String filename = "default.dat")
    {
      // When the file is missing, listeners get HostData with null data, not an exception.
      var data = File.Exists(filename) ? File.ReadAllBytes(filename) : null;
      HostData hostdata = new HostData(data, ordinal);
      OnAsyncDataFromHost(hostdata);
    }

    #endregion -- IFenvatoHostHandler Interface Implementation

    #region Implementation of Event Declarations

    public event EventHandler ConnectedToHost;

    protected virtual void OnConnectedToHost(EventArgs e)
    {
      // Copying the delegate to a local first keeps a subscriber removed between the null check
      // and the call from causing a null invocation. The other On... helpers follow the same
      // pattern.
      EventHandler handler = ConnectedToHost;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler<HostConnectErrorInfo> ConnectFailed;

    protected virtual void OnConnectFailed(HostConnectErrorInfo e)
    {
      EventHandler<HostConnectErrorInfo> handler = ConnectFailed;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler DisconnectedFromHost;

    protected virtual void OnDisconnectedFromHost(EventArgs e)
    {
      EventHandler handler = DisconnectedFromHost;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler SendCompleted;

    public event EventHandler<HostWriteError> SendFailed;

    public event EventHandler InitializeComplete;

    public event EventHandler<HostStatus> HostStatusResponse;

    protected virtual void OnHostStatusResponse(HostStatus e)
    {
      EventHandler<HostStatus> handler = HostStatusResponse;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler<OrdinalQueueStatus> OrdinalStatusResponse;

    protected virtual void OnOrdinalStatusResponse(OrdinalQueueStatus e)
    {
      EventHandler<OrdinalQueueStatus> handler = OrdinalStatusResponse;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler<HostData> AsyncDataFromHost;

    protected virtual void OnAsyncDataFromHost(HostData e)
    {
      EventHandler<HostData> handler = AsyncDataFromHost;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    #endregion Implementation of Event Declarations

    #region GPDS Specific Event Handlers I wrote

    public void AddPendingItem(HostData hostdata)
    {
      // Two items count as the same when ordinal, DocumentId and TcnReference all match, so a
      // repeat add is ignored.
      if (!_pendingPrints.Any(data =>
          data.TargetOrdinal == hostdata.TargetOrdinal
          && data.DocumentId == hostdata.DocumentId
          && data.TcnReference == hostdata.TcnReference
          ))
      {
        _pendingPrints.Add(hostdata);
      }
    }

    public void RemovePendingItem(HostData hostdata)
    {
      if (_pendingPrints.Any(data =>
          data.TargetOrdinal == hostdata.TargetOrdinal
          && data.DocumentId == hostdata.DocumentId
          && data.TcnReference == hostdata.TcnReference
          ))
      {
        // Removes every item matching on all three fields.
        _pendingPrints.RemoveAll(data =>
          data.TargetOrdinal == hostdata.TargetOrdinal
          && data.DocumentId == hostdata.DocumentId
          && data.TcnReference == hostdata.TcnReference
          );
      }
    }

    #endregion GPDS Specific Event Handlers I wrote


    #region -- IDisposable Support

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// With disposing false nothing is released. The timer may be null when polling was off or
    /// construction ended early.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposing)
      {
        return;
      }

      if (_notifyClient != null)
      {
        _notifyClient.Dispose();
      }
      if (timer != null)
      {
        timer.Dispose();
      }
    }

    #endregion -- IDisposable Support

    #region -- Private Helper Methods

    private void ChangeHostStatusTo(string status, ServiceStatus serviceStatus = ServiceStatus.Idle, string serviceStatusText = "")
    {
      Logger.Info($"{ConfiguredName} changed status to: {status.ToUpper()}");

      // The text is stored before the event is raised, so a listener that calls StatusText sees
      // the new value.
      _hostStatusText = status;
      OnHostStatusResponse(new HostStatus(_hostStatusText, serviceStatus, serviceStatusText));
    }

    private void ChangeOrdinalStatusTo(int ordinal, OrdinalQueueStates state, ServiceStatus serviceStatus = ServiceStatus.Idle, string serviceStatusText = "")
    {
      Logger.Info($"{ConfiguredName} changed ordinal {ordinal.ToString(CultureInfo.InvariantCulture)} status to: {state}");

      // The state is written before OrdinalStatusResponse is raised, so listeners reading
      // GetStatusForOrdinal see the new state.
      _queueStates[ordinal] = state;
      OnOrdinalStatusResponse(new OrdinalQueueStatus(ordinal, state, serviceStatus, serviceStatusText));
    }

    private void CheckAllGpdsQueues()
    {
      Logger.Debug("CheckAllGpdsQueues() is called..");
      if (_ordinalswithconfigureddevices != null)
      {
        // Only Empty and Inhibited ordinals are checked. Ordinals in ProcessingData,
        // ProcessingError or DataAvailable are left until something else changes their state. Each
        // check takes the lock in turn.
        foreach (var ordinaldevice in _ordinalDevicesList.Where(ordinaldevice => GetStatusForOrdinal(ordinaldevice.Ordinal) == OrdinalQueueStates.Empty || GetStatusForOrdinal(ordinaldevice.Ordinal) == OrdinalQueueStates.Inhibited))
        {
          CheckGpdsDocumentQueue(ordinaldevice.Ordinal);
        }
      }
    }

    /// <summary>
    /// Serializes queue checks coming from the timer, notifications and finalizations. Monitor
    /// locks are re-entrant, so a listener that finalizes on the same thread during
    /// AsyncDataFromHost re-enters the check.
    /// </summary>
    readonly object _sync = new object();
    /// <summary>
    /// Maps each ordinal to the key of the document it received last. Only the HostAnswerback
    /// overload of FinalizeTransaction reads it.
    /// </summary>
    private readonly Dictionary<int, string> _referenceKeyForOrdinal = new Dictionary<int, string>();

    /// <summary>
    /// Under the lock, it replays pending items, retrieves one document for the ordinal's queue and
    /// sets the ordinal's state from the operation status. On success it caches the response and
    /// raises AsyncDataFromHost. Every exception is logged here and not rethrown.
    /// </summary>
    private void CheckGpdsDocumentQueue(int ordinal)
    {
      try
      {
        lock (_sync)
        {
          // Check if there are items pending to be processed in our list
          ProcessPendingItems();

          string queuename = string.Format("{0}{1:D3}", ClientID, ordinal);
          Logger.Info($"[CHECK] - Host Handler {ConfiguredName} Checking GPDS queue {queuename} for data...");

          GPDSDocumentResponse response;
          // RetrieveDocument returns 0 on success or an error code. A nonzero code is only logged,
          // and the ordinal's state is left unchanged.
          int error = _gpdsWebServices.RetrieveDocument(queuename, out response, _username, _password);

          // Logs ticket telemetry only when every nested part it reads is present.
          if (response != null && response.Task != null && response.Task.Document != null && response.Task.Document.contextInformation != null && response.Task.Document.displayInformation != null)
          {
            Logger.Debug($"Ticket received from GPDS ticket queue in CheckGpdsDocumentQueue().. Transaction Number(TCN): {response.Task.Document.contextInformation.tcn}" + "with the Thread ID: " + Thread.CurrentThread.ManagedThreadId);
            Logger.Debug($"GPDS Ticket Number: {response.Task.Document.displayInformation.ticketNo}");

            if (response.Task.Document.displayInformation.ticketNo != null)
            {
              var dictionary = new System.Collections.Generic.Dictionary<string, string>()
              {
                { "GPDS TCN Number", response.Task.Document.contextInformation.tcn},
                { "GPDS Ticket Number", response.Task.Document.displayInformation.ticketNo},
                { "PCC", response.Task.Document.contextInformation.pseudoCity},
                { "Client ID", ClientID}
              };
              ApplicationInsights.Instance.LogEvent("GPDS Ticket Information", dictionary);
            }
          }
          if (error != 0)
          {
            Logger.Warn($"gpdsWebServices.RetrieveDocument() - Service error response : {error.ToString(CultureInfo.InvariantCulture)}");
          }
        else
          {
            if (_dumpData != 0)
            {
              // Dumps on a separate thread so the lock is not held while writing.
              new Thread(() => Utilities.DataDump(response, ShortName)).Start();
            }

            switch (response.Task.Operation.status)
            {
              // Host presented an error:
              case GPDSDocumentOperationStatus.ERROR:
                Logger.Debug($"GPDSDocumentOperationStatus: ERROR");
                if (response.Task.Operation.ErrorMessage != null)
                {
                  // The match ignores letter case. A disabled queue becomes Inhibited, so later
                  // polls and notifications still retry it, while other errors become
                  // ProcessingError, which they skip. An ERROR with no message changes no state.
                  if (response.Task.Operation.ErrorMessage.ToUpper().Contains("QUEUE GET IS DISABLED"))
                  {
                    Logger.Info($"GPDS Queue number {ordinal.ToString(CultureInfo.InvariantCulture)} for ClientID {ClientID} is Inhibited.");
                    ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Inhibited);
                    InvertInhibited = true;
                  }
                  else
                  {
                    Logger.Warn($"ERROR reading GPDS queue {queuename} :- \n{response.Task.Operation.ErrorMessage}");
                    ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingError);
                    Logger.Debug($"GPDSDocumentOperationStatus: ProcessingError");
                  }
                }
                break;

              // Handle Service Errors:
              case GPDSDocumentOperationStatus.INVALID_ACTION:
                Logger.Debug($"GPDSDocumentOperationStatus: INVALID_ACTION");
                Logger.Warn($"INVALID_ACTION ERROR reading GPDS queue {queuename}");
                ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingError);
                break;

              // Handle Service Errors:
              case GPDSDocumentOperationStatus.INVALID_REQUEST_DATA:
                Logger.Debug($"GPDSDocumentOperationStatus: INVALID_REQUEST_DATA");
                Logger.Warn($"INVALID_REQUEST_DATA ERROR reading GPDS queue {queuename}");
                ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingError);
                break;

              // Handle Service Errors:
              case GPDSDocumentOperationStatus.NOT_EXECUTED:
                Logger.Debug($"GPDSDocumentOperationStatus: NOT_EXECUTED");
                Logger.Warn($"NOT_EXECUTED ERROR reading GPDS queue {queuename}");
                // DataAvailable is not retried by CheckAllGpdsQueues or by notifications.
                ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.DataAvailable);
                break;

              // Queue was empty.
              case GPDSDocumentOperationStatus.NOT_FOUND:
                Logger.Debug($"GPDSDocumentOperationStatus: NOT_FOUND");
                Logger.Info($"[EMPTY] GPDS queue {queuename}");
                // Empty makes the queue eligible for the next notification or poll.
                ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.Empty);
                break;

              // We got data.
              case GPDSDocumentOperationStatus.SUCCESS:
                Logger.Debug($"GPDSDocumentOperationStatus: SUCCESS");

                // A SUCCESS with an empty image changes no state and raises no event.
                if (!String.IsNullOrEmpty(response.Task.Document.payload[0].documentImage.image))
                {
                  Logger.Info($"[HOST DATA RECEIVED] {response.Task.Document.payload[0].documentImage.image.Length.ToString(CultureInfo.InvariantCulture)} bytes from GPDS queue {queuename}");
                  var dictionary = new System.Collections.Generic.Dictionary<string, string>()
                  {
                    { "GPDS Ticket Notification", "GPDS Ticket Received"},
                    { "Client ID", ClientID},
                    { "GPDS TCN Number", response.Task.Document.contextInformation.tcn},
                    { "GPDS Ticket Number", response.Task.Document.displayInformation.ticketNo}
                  };
                  ApplicationInsights.Instance.LogEvent("GPDS Ticket Notification", dictionary);

                  try
                  {
                    if (!String.IsNullOrEmpty(response.Task.Document.payload[0].documentImage.image))
                    {
                      var tcn = response.Task.Document.contextInformation.tcn;
                      string referenceKey = (queuename) + (tcn);
                      // Records which document the HostAnswerback overload of FinalizeTransaction
                      // must answer for this ordinal.
                      _referenceKeyForOrdinal[ordinal] = referenceKey;
                      // Retrieving the same TCN again replaces the cached response, because Add
                      // would throw on a duplicate key.
                      if (_lastRetrievedDocumentForQueue.ContainsKey(referenceKey))
                      {
                        _lastRetrievedDocumentForQueue.Remove(referenceKey);
                      }
                      _lastRetrievedDocumentForQueue.Add(referenceKey, response);
                      Logger.Debug($"ReferenceKey : {referenceKey} created for processing the TCN number: {tcn}");
                      // Set before the event, so notifications and polls skip this ordinal until a
                      // finalization checks it again.
                      ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingData);
                      string vendorID = null;
                      // The vendor id is passed on only for document classes containing "DB PDF".
                      // For all others it stays null.
                      if (response.Task.Document.gpdsContextInfo.docClass.Contains("DB PDF"))
                      {
                        vendorID = response.Task.Document.contextInformation.vendorId;
                      }

                      // A "TEXT" format, in any letter case, is sent as ASCII bytes; any other
                      // format is decoded as Base64. Invalid Base64 throws FormatException, which
                      // only the outer catch handles, and the ordinal stays in ProcessingData.
                      byte[] data = response.Task.Document.payload[0].documentImage.format.ToUpper() == "TEXT" ? Encoding.ASCII.GetBytes(response.Task.Document.payload[0].documentImage.image)
                                                                                  : Convert.FromBase64String(response.Task.Document.payload[0].documentImage.image);

                      Logger.Debug($"->DATA: {ConfiguredName} received {data.Length.ToString(CultureInfo.InvariantCulture)} bytes of data for ordinal {ordinal.ToString(CultureInfo.InvariantCulture)}");

                      // Inform listeners that we have data to be processed.
                      HostData hostdata = new HostData(data, ordinal, vendorID, tcn, ClientID);
                      OnAsyncDataFromHost(hostdata);
                    }
                  }
                  catch (NullReferenceException ex)
                  {
                    Logger.Error($"CheckGpdsDocumentQueue() - Document retrieval was successful, but the response contents was invalid. {ex.Message}");
                    ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingError);
                  }
                }
                break;
            }


            // Add handlers for 401, 403
            if (error == 401 || error == 403)
            {
              ChangeHostStatusTo("Security Issue");
              ChangeOrdinalStatusTo(ordinal, OrdinalQueueStates.ProcessingError);
              Logger.Warn($"CheckGpdsDocumentQueue() - Document retrieval failed due to SECURITY issue. Code: {error.ToString(CultureInfo.InvariantCulture)}");
            }
          }
          Logger.Debug($"Exiting from CheckGpdsDocumentQueue() method in GpdsWebServicesHostHandler.cs");
        }
      }
      catch (Exception ex)
      {
        ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
        Logger.Debug($"Exception occured in CheckGpdsDocumentQueue() method: {ex.Message}");
      }
    }

    /// <summary>
    /// Sends the client id, the temporary password and the password currently stored for the client
    /// to the password change service, and returns that service's result unchanged.
    /// </summary>
    private bool UpdatePassword(string clientid)
    {
      SecureString currentpassword = GpdsPasswordManager.GetPassword(clientid);

      Logger.Debug($"GpdsWebServicesHostHandler -- Updating the password for the Client ID:   {clientid}");

      bool response = _gpdsWebServices.ChangeWebServicePassword(clientid.ToSecure(), _temporaryPassword, currentpassword);


      return response;
    }


    #endregion -- Private Helper Methods
  }
}
