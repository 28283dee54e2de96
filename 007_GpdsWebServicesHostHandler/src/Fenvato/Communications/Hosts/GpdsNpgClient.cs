/*
 * Keeps one long-lived TCP connection to a notification gateway, optionally tunnelled through an
 * HTTP proxy and wrapped in TLS when the port is 443. It registers a client id over that
 * connection and turns newline-terminated reply lines into NotificationReceived events. Connect
 * must run before Register, because Register writes to the streams that Connect creates. After
 * Connect, an asynchronous read loop runs on its own. AsyncReadEvent re-arms itself after each
 * read and stops when the peer closes, raising Disconnected. The NPGPort value decides in three
 * places whether the TLS stream or the plain stream is used, so Connect, Register and the read
 * loop must agree on it.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Fenvato.PrintManager.Logging;
using System.Timers;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Net.Security;

namespace Fenvato.Communications.Hosts
{
    /// <summary>
    /// Event payload for one parsed reply line; ParseNotifyEvent fills the fields in the order they
    /// appear in the comma-separated line.
    /// </summary>
    internal class NotificationData : EventArgs
    {
        public string clientId = String.Empty;
        public IPAddress clientIpAddress;
        public int clientIpPort;
        /// <summary>
        /// Holds every field after the fifth, each followed by a comma, so a non-empty body always
        /// ends in ",".
        /// </summary>
        public string messageBody = String.Empty;
        public int processId;
        public IPAddress proxyIpAddress;

    }
    /// <summary>
    /// Owns the socket, its streams, the shared read buffer and the re-registration timer. Create
    /// it, set NotifyProxyGatewayUrl and NPGPort, call Connect, then call Register.
    /// </summary>
    internal class GpdsNpgClient : IDisposable
    {
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("GPDSHostHandlerLog");
        /// <summary>
        /// Static, so the host name from the last Connect() on any instance is the one used as the
        /// TLS target host and in proxy logging.
        /// </summary>
        private static string _notifyGatewayURL = string.Empty;
        /// <summary>
        /// Result of the HTTP CONNECT handshake; only Success makes ConnectWithProxySupport keep
        /// the tunnel.
        /// </summary>
        private enum ProxyReponse
        {
            Success,
            AuthenticationRequired,
            Fail
        }

        #region Public Event Handler

        #region Disconnected Event Handler
        public event EventHandler Disconnected;
        /// <summary>
        /// Raised by Disconnect and by AsyncReadEvent when a read returns zero bytes.
        /// </summary>
        protected virtual void OnDisconnected(EventArgs e)
        {
            if (Disconnected != null)
                Disconnected(this, e);
        }
        #endregion


        #region Notification Received Event Handler
        public event EventHandler<NotificationData> NotificationReceived;
        /// <summary>
        /// Raised from the read callback thread, once for each complete line that parses into a
        /// non-empty message body.
        /// </summary>
        protected virtual void OnNotificationReceived(NotificationData e)
        {
            if (NotificationReceived != null)
                NotificationReceived(this, e);
        }
        #endregion
        #endregion


        #region Definition
        private const int bytesperlong = 4; // 32 / 8
        private const int bitsperbyte = 8;
        private TcpClient _tcpClient;
        private NetworkStream _networkStream;
        private SslStream _sslStream;
        /// <summary>
        /// Single buffer shared by every BeginRead. Each read is fully consumed in AsyncReadEvent
        /// before the next BeginRead reuses it.
        /// </summary>
        private readonly byte[] _readBuffer = new byte[8192];
        /// <summary>
        /// Created once in the constructor so every BeginRead passes the same delegate to
        /// AsyncReadEvent.
        /// </summary>
        private readonly AsyncCallback _asyncReadCallback;
        private string _clientId = String.Empty;
        private System.Timers.Timer _registrationRefreshTimer;
        public string NotifyProxyGatewayUrl { get; set; }
        public string NotifyProxyGatewayPort { get; set; }
        /// <summary>
        /// When this is 443, Register and AsyncReadEvent use _sslStream; for any other value they
        /// use _networkStream.
        /// </summary>
        public int NPGPort { get; set; }

        #endregion

        /// <summary>
        /// Reports false when no client exists, for example after Disconnect or after the read loop
        /// has seen end of stream.
        /// </summary>
        public bool Connected
        {
            get
            {
                var result = false;
                try
                {
                    if (_tcpClient != null)
                        result = _tcpClient.Connected;
                }
                catch (NullReferenceException)
                {
                    
                }
                
                return result;
            }
        }

        /// <summary>
        /// Cleared before each REGISTER is sent and set again by AsyncReadEvent when a reply body
        /// starts with "0".
        /// </summary>
        public bool Registered { get; set; }

        /// <summary>
        /// Collects the bytes of a reply line that has not yet seen its terminating newline, so a
        /// line split across two reads is joined before parsing.
        /// </summary>
        private readonly List<byte> _receivedNotificationBytes = new List<byte>();
        /// <summary>
        /// The client created here is replaced by the one that ConnectWithProxySupport returns on
        /// the first successful Connect.
        /// </summary>
        public GpdsNpgClient()
        {
            _tcpClient = new TcpClient();
            _tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            // Applies the configured idle time (120000 ms unless overridden) and a 1000 ms probe
            // interval.
            SetKeepAlive(_tcpClient.Client, GetKeepalivePeriod(), 1000);

            _readBuffer = new byte[8192];

            _asyncReadCallback = AsyncReadEvent;

            _registrationRefreshTimer = new System.Timers.Timer();
            _registrationRefreshTimer.Elapsed += _registrationRefreshTimer_Elapsed;
        }

        #region TCP Keep Alive Functions
        /// <summary>
        /// Builds the three 4-byte little-endian fields that the KeepAliveValues IOControl expects:
        /// on/off flag, idle time in ms and probe interval in ms. Only the low 32 bits of each
        /// ulong are kept. For example, time 120000 (0x1D4C0) becomes bytes C0 D4 01 00 at offsets
        /// 4–7, and interval 1000 becomes E8 03 00 00 at offsets 8–11. Any failure is reported as
        /// false instead of being thrown.
        /// </summary>
        private static bool SetKeepAlive(Socket sock, ulong time, ulong interval)
        {
            try
            {
                var inValues = new byte[3 * bytesperlong]; //Per msdn: tcp_keepalive struct
                var outValues = new ulong[] { 0x0, 0x0, 0x0 };

                // A zero time or interval writes 0 into the flag field, which turns the keep-alive
                // probes off.
                outValues[0] = (interval == 0 || time == 0) ? 0UL : 1UL; //KeepAlive Enabled
                outValues[1] = time;
                outValues[2] = interval;

                for (var i = 0; i < outValues.Length; i++)
                {
                    inValues[((i * bytesperlong) + 3)] = (byte)((outValues[i] >> ((bytesperlong - 1) * bitsperbyte)) & 0xff);
                    inValues[((i * bytesperlong) + 2)] = (byte)((outValues[i] >> ((bytesperlong - 2) * bitsperbyte)) & 0xff);
                    inValues[((i * bytesperlong) + 1)] = (byte)((outValues[i] >> ((bytesperlong - 3) * bitsperbyte)) & 0xff);
                    inValues[((i * bytesperlong) + 0)] = (byte)((outValues[i] >> ((bytesperlong - 4) * bitsperbyte)) & 0xff);
                }

                // Four-byte output buffer for IOControl; its contents are not read afterwards.
                var inOptionValues = BitConverter.GetBytes((0));
                sock.IOControl(IOControlCode.KeepAliveValues, inValues, inOptionValues);
            }
            catch (Exception)
            {
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads "Keepalive Seconds" from app settings and converts it to milliseconds. For
        /// example, "30" gives 30000. A missing key, or a value that UInt64.Parse rejects, gives
        /// the 120000 ms default.
        /// </summary>
        internal static ulong GetKeepalivePeriod()
        {
            var result = 120000ul;

            try
            {
                var keepAliveSecondsString = ConfigurationManager.AppSettings["Keepalive Seconds"];
                if (keepAliveSecondsString != null)
                    result = UInt64.Parse(keepAliveSecondsString) * 1000;
            }
            catch (Exception)
            {
                result = 120000ul;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Synchronized locks on the instance, so this method, the other Connect overload and
        /// Disconnect cannot run at the same time on one client.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Connect()
        {
            try
            {
                //Resolve DNS
                var ipAddress = Dns.GetHostEntry(NotifyProxyGatewayUrl).AddressList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork);
                // Stored before connecting so the TLS handshake in the other overload can use the
                // host name as its target host.
                _notifyGatewayURL = NotifyProxyGatewayUrl;
                // Passes NPGPort, which keeps the TLS choice in Connect in step with the one made
                // by Register and AsyncReadEvent.
                Connect(ipAddress, NPGPort);
                Logger.Debug("Connect() done");
            }
            catch (SocketException)
            {

            }
        }
        /// <summary>
        /// Does nothing if already connected. Otherwise it opens the socket, directly or through a
        /// proxy, starts TLS when the port is 443, and issues the first BeginRead that begins the
        /// read loop. Every exception is logged and swallowed, so callers learn of failure only
        /// through Connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Connect(IPAddress serverAddress, int port)
        {
            if (_tcpClient != null && _tcpClient.Connected)
            {
                return;
            }

            if (Logger != null && serverAddress != null)
            {
                // Connect() passes null here when DNS returned no IPv4 address, which is why the
                // null check guards this log line.
                Logger.Debug("NotifyAgent - NPG IP address : " + serverAddress);
            }
            if (Logger != null)
            {
                Logger.Debug("NotifyAgent - NPG port: " + port);
            }
            try
            {
                _tcpClient = ConnectWithProxySupport(serverAddress, port);
                _networkStream = _tcpClient.GetStream();

                if (_networkStream != null && _networkStream.CanRead)
                {
                    if (port == 443)
                    {
                        // The TLS stream wraps the same NetworkStream, and false means closing it
                        // also closes that inner stream.
                        _sslStream = new SslStream(
                                  _tcpClient.GetStream(),
                                  false,
                                  ValidateServerCertificate,
                                  null);
                        // Sends no client certificate, allows TLS 1.0 or 1.2, and asks for a
                        // revocation check. The certificate must then pass
                        // ValidateServerCertificate for the handshake to succeed.
                        _sslStream.AuthenticateAsClient(_notifyGatewayURL, new X509CertificateCollection(), SslProtocols.Tls | SslProtocols.Tls12, true);
                        Logger.Debug("Finished Authenticate as Client and calling sslStream BeginRead in Connect ipaddress and port");
                        // The TLS stream is passed as the async state so AsyncReadEvent can call
                        // EndRead on it.
                        _sslStream.BeginRead(_readBuffer, 0, _readBuffer.Length, _asyncReadCallback, _sslStream);
                        Logger.Debug("Finished sslStream BeginRead in Connect ipaddress and port");
                    }
                    else
                    {
                        _networkStream.BeginRead(_readBuffer, 0, _readBuffer.Length, _asyncReadCallback, _networkStream);
                        Logger.Debug("Finished networkStream BeginRead");
                    }
                }
            }
            catch (Exception Ex)
            {
                if (Logger != null)
                {
                    Logger.Error("NotifyAgent::Connect - Notify Method Exception : " + Ex.Message);
                }

            }
        }

        /// <summary>
        /// Accepts the server certificate only when the platform reports no policy errors. A name
        /// mismatch, chain error or missing certificate all return false and fail the handshake. An
        /// exception while logging also yields false.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool IsValidRes = false;
            try
            {
                Logger.Debug("sslPolicyErrors : " + sslPolicyErrors.ToString());
                if (sslPolicyErrors == SslPolicyErrors.None)
                {
                    Logger.Debug("Success: Certificate validation ");
                    IsValidRes = true;
                }
                else
                {
                    Logger.Debug(" Failure : Certificate validation ");
                    IsValidRes = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception thrown in ValidateServerCertificate method: " + ex);
            }

            return IsValidRes;
        }

        /// <summary>
        /// Closes the streams and the socket, then always clears the references and raises
        /// Disconnected, even if closing threw a SocketException. It returns without raising
        /// Disconnected when _tcpClient is already null, as it is after the read loop sees end of
        /// stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Disconnect()
        {
            if (_tcpClient == null) return;
            try
            {
                if (_networkStream != null)
                {
                    _networkStream.Close();
                }
                if (_sslStream != null)
                {
                    _sslStream.Close();
                }

                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                }

                Registered = false;
            }
            catch (SocketException SocketEx)
            {
                if (Logger != null)
                {
                    Logger.Error("GpdsNpgClient::Disconnect Method close socket Exception " + SocketEx.Message);
                }
            }
            finally
            {
                _networkStream = null;
                _sslStream = null;
                _tcpClient = null;
                OnDisconnected(new EventArgs());
            }
        }

        /// <summary>
        /// Remembers the id, sends one REGISTER line at once and, for a positive interval, resends
        /// it on a timer. For example, 5 minutes gives a 300000 ms interval. Zero or a negative
        /// value sends only once.
        /// </summary>
        public void Register(string clientid, int refreshintervalminutes = 0)
        {
            _clientId = clientid;
            Register();

            if (refreshintervalminutes > 0)
            {
                _registrationRefreshTimer.Interval = refreshintervalminutes * 60000;
                _registrationRefreshTimer.Start();
                Logger.Debug("Refresh set in Register(clientid, int refreshintervalminutes)");
            }
            Logger.Debug("End of Register(clientid, int refreshintervalminutes)");
        }

        /// <summary>
        /// Sends the ASCII line "REGISTER,&lt;id&gt;\n" on whichever stream NPGPort selects. An
        /// IOException from the write is swallowed, so Registered stays false until a matching
        /// reply arrives.
        /// </summary>
        private void Register()
        {
            try
            {
                var buffer = new StringBuilder("REGISTER,");
                buffer.Append(_clientId);
                buffer.Append("\n");
                var encoding = new ASCIIEncoding();
                var sendBytes = encoding.GetBytes(buffer.ToString());
                // Cleared before writing so that only a reply to this request can set it back to
                // true.
                Registered = false;
                if (NPGPort == 443)
                {
                    _sslStream.Write(sendBytes, 0, sendBytes.Length);
                }
                else
                {
                    _networkStream.Write(sendBytes, 0, sendBytes.Length);

                }
                Logger.Debug("End of GpdsWebServicesHandler/Register()");
            }
            catch (IOException)
            {

            }
        }

        /// <summary>
        /// Runs on a thread-pool thread at each timer interval, so this write can overlap with
        /// other calls that use the same stream.
        /// </summary>
        private void _registrationRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Register();
        }

        /// <summary>
        /// Completes one asynchronous read, splits the bytes at each newline (byte 10) into reply
        /// lines, raises NotificationReceived for each line with a body, and then starts the next
        /// read. A zero-byte read means the peer closed. In that case the loop stops, the client is
        /// dropped, Registered is cleared and Disconnected is raised. Disposed-stream and IO errors
        /// end the loop silently or with an info log.
        /// </summary>
        public void AsyncReadEvent(IAsyncResult iar)
        {
            Logger.Debug("GpdsNpgClient - Entered AsyncReadEvent Method");
            try
            {
                Logger.Debug("Inside of Try for AsyncReadEvent");

                // Must match the choice made in Connect. That holds when Connect was given
                // NPGPort, as Connect() does.
                var useSSL = NPGPort == 443;
                var bytesRead = 0;
                if (useSSL)
                {
                    Logger.Debug("Inside useSSL condition" + _clientId);
                    var stream = (SslStream)iar.AsyncState;
                    Logger.Debug("Converted asyncState to stream");
                    bytesRead = stream.EndRead(iar);
                    Logger.Debug("AsyncReadEvent stream was SSL and bytes read " + bytesRead);
                }
                else
                {
                    var stream = (NetworkStream)iar.AsyncState;
                    bytesRead = stream.EndRead(iar);
                    Logger.Debug("AsyncReadEvent stream was Network");
                }

                Logger.Debug("Read stream and bytes read: " + bytesRead);
                if (bytesRead > 0)
                {
                    for (var i = 0; i < bytesRead; i++)
                    {
                        // Bytes other than a newline are buffered. A newline ends the current
                        // line, and a CR before it is removed later by the split in
                        // ParseNotifyEvent.
                        if (_readBuffer[i] != 10)
                        {
                            _receivedNotificationBytes.Add(_readBuffer[i]);
                        }
                        else
                        {
                            // Skips empty lines, such as the second newline in "\n\n". The buffer
                            // is already empty then, so nothing needs to be cleared.
                            if (_receivedNotificationBytes.Count <= 0) continue;
                            var eventdata = Encoding.ASCII.GetString(_receivedNotificationBytes.ToArray(), 0,
                                _receivedNotificationBytes.Count);
                            var notificationData = ParseNotifyEvent(eventdata);
                            // Every complete line updates Registered. For example, a body of
                            // "0,OK," sets it to true, while an empty body from a short or
                            // unparsable line sets it to false.
                            Registered = notificationData.messageBody.Trim(new[] { ',', '\n', '\r' }).StartsWith("0");
                            if (!String.IsNullOrEmpty(notificationData.messageBody))
                            {
                                if (Logger != null)
                                {
                                    Logger.Debug("AsyncReadEvent() - Sending: OnNotificationReceived(notificationData)");
                                }
                                OnNotificationReceived(notificationData);
                            }

                            // Cleared only after a line is handled. Bytes after the last newline
                            // in this read stay here and are joined with the next read.
                            _receivedNotificationBytes.Clear();
                        }
                    }
                    // Re-arms the loop with the same buffer and callback. If the stream was closed
                    // meanwhile, BeginRead throws ObjectDisposedException, which the catch below
                    // absorbs.
                    if (useSSL)
                    {
                        Logger.Debug("Start sslStream BeginRead  ");
                        _sslStream.BeginRead(_readBuffer, 0, _readBuffer.Length, _asyncReadCallback, _sslStream);
                        Logger.Debug("Finished sslStream BeginRead  ");
                    }
                    else
                    {
                        Logger.Debug("Start networkStream BeginRead  ");
                        _networkStream.BeginRead(_readBuffer, 0, _readBuffer.Length, _asyncReadCallback, _networkStream);
                        Logger.Debug("Finished networkStream BeginRead  ");
                    }
                }
                else
                {
                    // Only the client reference is dropped here; the stream fields keep their
                    // references.
                    _tcpClient = null;
                    Registered = false;
                    OnDisconnected(new EventArgs());
                }
            }
            catch (ObjectDisposedException)
            {
                //	TcpClient is not connected to a remote host
            }
            catch (IOException ex)
            {
                if (Logger != null)
                {
                    Logger.Info("AsyncReadEvent() - Stream read indicates the socket was closed. Exception: " + ex.Message);
                }
            }
        }
        public static NotificationData ParseNotifyEvent(string eventdata)
        {
            var result = new NotificationData();

            try
            {
                if (!String.IsNullOrEmpty(eventdata))
                {
                    var data = eventdata.Split(new[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    if (data.Length > 5)
                    {
                        result.clientId = data[0];
                        result.clientIpAddress = IPAddress.Parse(data[1]);
                        result.clientIpPort = int.Parse(data[2]);
                        result.processId = int.Parse(data[3]);
                        result.proxyIpAddress = IPAddress.Parse(data[4]);

                        // Because the split drops empty entries, consecutive commas inside the
                        // body collapse. For example, "a,,b" is stored as "a,b,".
                        for (var i = 5; i < data.Length; i++)
                        {
                            result.messageBody = result.messageBody + data[i] + ",";
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                // ignored
            }
            catch (FormatException)
            {
                // ignored
            }

            return result;
        }

        /// <summary>
        /// Closes the socket, the TLS stream and the timer and clears their references. Unlike
        /// Disconnect, it neither raises Disconnected nor resets Registered.
        /// </summary>
        public void Dispose()
        {

            if(_tcpClient != null)
            {
                _tcpClient.Close();
                _tcpClient = null;
            }

            if (_sslStream != null)
            {
                _sslStream.Close();
                _sslStream = null;
            }

            if(_registrationRefreshTimer != null)
            {
                _registrationRefreshTimer.Close();
                _registrationRefreshTimer = null;
            }

        }

        #region Proxy Stuff
        /// <summary>
        /// Returns a connected TcpClient with keep-alive set. "Bypass Proxy Settings" equal to
        /// TRUE, in any letter case, connects straight to the target. Otherwise, when both proxy
        /// address and proxy port are configured, it tries an HTTP CONNECT tunnel and falls back to
        /// a direct connection if the proxy does not answer 200. Exceptions from TryConnectToProxy
        /// are not caught here, so they reach Connect rather than leading to the direct attempt.
        /// </summary>
        private static TcpClient ConnectWithProxySupport(IPAddress targetEndpointAddress, int targetEndpointPort = 80)
        {
            var tcpClient = new TcpClient();
            tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            SetKeepAlive(tcpClient.Client, GetKeepalivePeriod(), 1000);


            var proxyAddress = ConfigurationManager.AppSettings["Proxy Server Address"];
            if (Logger != null && !String.IsNullOrEmpty(proxyAddress))
            {
                Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Proxy Server Address: " + proxyAddress);
            }

            var proxyPort = ConfigurationManager.AppSettings["Proxy Server Port"];
            if (Logger != null && !String.IsNullOrEmpty(proxyPort))
            {
                Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Proxy Server Port: " + proxyPort);
            }

            // Username and password are passed on to TryConnectToProxy, which sends them only when
            // both are non-empty.
            var proxyU = ConfigurationManager.AppSettings["Proxy Server Username"];
            var proxyP = ConfigurationManager.AppSettings["Proxy Server Password"];

            var bypassProxySettings = ConfigurationManager.AppSettings["Bypass Proxy Settings"];
            if (Logger != null && !String.IsNullOrEmpty(bypassProxySettings))
            {
                Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Bypass Proxy Settings: " + bypassProxySettings);
            }

            if (!String.IsNullOrEmpty(bypassProxySettings) && (bypassProxySettings.ToUpper() == "TRUE"))
            {

                tcpClient.Connect(targetEndpointAddress, targetEndpointPort);
                Logger.Debug("The URL for NPG is:   " + _notifyGatewayURL);
                if (Logger != null)
                {
                    Logger.Info("GpdsNpgClient..ConnectWithProxySupport() - Bypassing Proxy Settings");
                }
                return tcpClient;
            }

            var proxySuccess = false;

            if (!String.IsNullOrEmpty(proxyAddress) && !String.IsNullOrEmpty(proxyPort))
            {
                var proxyResponse = TryConnectToProxy(tcpClient, targetEndpointAddress, targetEndpointPort, proxyAddress, proxyPort, proxyU, proxyP);

                switch (proxyResponse)
                {
                    case ProxyReponse.Success:

                        proxySuccess = true;
                        if (Logger != null)
                        {
                            Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Proxy Response - Success");
                        }

                        break;

                    // A 407 is only logged; proxySuccess stays false, so it is handled like any
                    // other failure.
                    case ProxyReponse.AuthenticationRequired:
                        if (Logger != null)
                        {
                            Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Proxy Response - AuthenticationRequired");
                        }
                        break;

                    case ProxyReponse.Fail:
                        if (Logger != null)
                        {
                            Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - Proxy Response - Fail");
                        }
                        break;
                }
            }

            //	If no proxy specified, or if proxy connection failed.
            if (!proxySuccess && tcpClient != null)
            {
                // A client that is already connected to the proxy cannot connect again, so it is
                // closed and replaced with a fresh one that gets the same keep-alive settings.
                if (tcpClient.Connected)
                {
                    tcpClient.Close();
                    tcpClient = new TcpClient();
                    tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    SetKeepAlive(tcpClient.Client, GetKeepalivePeriod(), 1000);
                }
                tcpClient.Connect(targetEndpointAddress, targetEndpointPort);
                if (Logger != null)
                {
                    Logger.Debug("GpdsNpgClient..ConnectWithProxySupport() - no proxy or we failed to connect to it, just try connecting to the destination");
                }
            }

            return tcpClient;
        }
        /// <summary>
        /// Resolves the proxy host to its first IPv4 address, connects, sends one HTTP/1.0 CONNECT
        /// request for the target IP and port, and maps the status code in the reply. If no IPv4
        /// address is found, it returns Fail without connecting. On success the tunnel stays open
        /// on tcpClient for the caller's streams to use.
        /// </summary>
        private static ProxyReponse TryConnectToProxy(TcpClient tcpClient, IPAddress targetEndpointAddress, int targetEndpointPort,
            string proxyAddress, string proxyPort, string proxyU, string proxyP)
        {
            var result = ProxyReponse.Fail;

            var ipHostEntry = Dns.GetHostAddresses(proxyAddress);

            var ipAddress = ipHostEntry.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
            if (Logger != null)
            {
                Logger.Debug("GpdsNpgClient..TryConnectToProxy() - Proxy IPAddress: " + ipAddress);
            }

            if (ipAddress != null)
            {
                // Defaults an empty port to 8080. A port string that Int32.Parse rejects throws
                // from the next statement.
                if (String.IsNullOrEmpty(proxyPort))
                {
                    proxyPort = "8080";
                    if (Logger != null)
                    {
                        Logger.Debug("GpdsNpgClient..TryConnectToProxy() - No valid proxy port was specified, so use the standard default port.: " + proxyPort);
                    }
                }

                tcpClient.Connect(ipAddress, Int32.Parse(proxyPort));

                string connectString;
                if (!String.IsNullOrEmpty(proxyU) && !String.IsNullOrEmpty(proxyP))
                {
                    // Basic credentials are base64 of "user:pass" in ASCII. For example, "u" and
                    // "p" give "dTpw".
                    var authorizationString = Encoding.ASCII.GetBytes(proxyU + ":" + proxyP);
                    var base64Authorization = Convert.ToBase64String(authorizationString);
                    connectString = String.Format("CONNECT {0}:{1} HTTP/1.0\r\nProxy-Authorization: Basic {2}\r\n\r\n", targetEndpointAddress,
                        targetEndpointPort, base64Authorization);
                    if (Logger != null)
                    {
                        Logger.Debug("GpdsNpgClient..TryConnectToProxy() - Proxy Authorization Header (Basic): " + targetEndpointAddress + ", " + targetEndpointPort);
                    }
                }
                else
                {
                    connectString = String.Format("CONNECT {0}:{1} HTTP/1.0\r\n\r\n", targetEndpointAddress, targetEndpointPort);
                    if (Logger != null)
                    {
                        Logger.Debug("GpdsNpgClient..TryConnectToProxy() - Proxy Authorization NO Header: " + targetEndpointAddress + ", " + targetEndpointPort);
                    }
                }

                var toProxyByteArray = Encoding.ASCII.GetBytes(connectString);
                var buffer = new byte[1024];

                //	Write connect to the proxy
                NetworkStream networkStream = tcpClient.GetStream();
                networkStream.Write(toProxyByteArray, 0, toProxyByteArray.Length);

                // A single read of up to 1024 bytes is taken as the whole proxy reply. Only the
                // status line needs to be inside it.
                var length = networkStream.Read(buffer, 0, buffer.Length);
                var proxyResponse = Encoding.ASCII.GetString(buffer, 0, length);
                if (Logger != null)
                {
                    Logger.Debug("ServerConnection.Connect() - HTTP Proxy Response: " + proxyResponse);
                }

                // Captures the three-digit code after "HTTP/1.x". For example, "HTTP/1.1 200
                // Connection established" gives "200".
                var regex = new Regex(@"HTTP\/1\.[0-9]\s+(\d+)", RegexOptions.Compiled);
                var groups = regex.Match(proxyResponse).Groups;

                //	Look for response code "200,""407", or other...
                if (groups.Count > 1)
                {
                    var resultCode = groups[1].Value;
                    switch (resultCode)
                    {
                        case "200":
                            result = ProxyReponse.Success;
                            if (Logger != null)
                            {
                                Logger.Debug("GpdsNpgClient..TryConnectToProxy() - Result Code: 200 (Success)");
                            }
                            break;
                        case "407":
                            result = ProxyReponse.AuthenticationRequired;
                            if (Logger != null)
                            {
                                Logger.Debug("GpdsNpgClient..TryConnectToProxy() - Result Code: 407 (Authentication Required)");
                            }
                            break;
                        // Any code other than 200 or 407, such as 403 or 502, leaves the result as
                        // Fail.
                        default:
                            result = ProxyReponse.Fail;
                            break;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
