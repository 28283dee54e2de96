/*
 * Requests device configuration from a server in one of two modes and reports the outcome through
 * events. In plain-text mode the constructor starts a TCP wake-up listener thread per local IPv4
 * address, and GetConfigurationAsync sends a BOOTP-style request over UDP, arms a timeout timer
 * and waits in UDPReceiveCallback for a reply. In secure mode a plugin loaded from the application
 * directory carries the exchange, and its Connected, DataReceived and Disconnected events drive
 * the request, the reassembly of reply fragments and the failure report. Results leave through
 * ConfigReceived and ConfigErrorReceived, wake-up messages through ConfigWakeUpReceived, and
 * strCID, the timer and bConfigured are shared between the request and the callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using Fenvato.Communications.Transport.Interface;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Logging;
using Timer = System.Timers.Timer;

namespace Fenvato.Communications.Hosts
{
    #region Helper Classes

    /// <summary>
    /// Carries the address and port a wake-up listener thread binds to; Thread.Start hands one
    /// instance to WakeUpListenThread as its object argument, and the constructor makes a fresh
    /// instance per thread so no two threads share one.
    /// </summary>
    public class ListerState
    {
        public string host = null;
        public IPAddress localAddr = null;
        public int port;
    }

    /// <summary>
    /// Passed as the async state of BeginReceive so UDPReceiveCallback can get back the client, to
    /// end and re-arm the receive, and the server endpoint it was connected to.
    /// </summary>
    public class UdpState
    {
        public IPEndPoint e = null;
        public UdpClient u = null;
    }

    #endregion

    #region Data Structures

    /// <summary>
    /// Result of a parsed configuration reply, handed to ConfigReceived subscribers inside
    /// ConfigEventArgs.
    /// </summary>
    [Serializable]
    public class BOOTPConfigurationInfo
    {
        // Values from incoming BOOTP/DHCP message
        public string clientId;
        public string[] ipcList;
        public string ipcPort;
        public Gtid[] gtidList;
    }

    /// <summary>
    /// Four-byte identifier with per-entry metadata; the constructors and Parse normalise input
    /// into Value, which ToString and ToInt then read as exactly four bytes.
    /// </summary>
    public class Gtid
    {
        public byte Ordinal;
        public GtidType Type;
        /// <summary>
        /// ToString and ToInt index bytes 0 to 3, so Value needs at least four bytes; the
        /// byte-array constructor and Parse guarantee that, the string constructor only for inputs
        /// of six or more hex digits, since four digits give a zero byte plus two bytes.
        /// </summary>
        public byte[] Value;
        public byte Ldv;
        public bool LdvCanBeChanged;

        public int refCount;

        public bool isRegistered;

        public bool usesBlockNumbering;

        public Gtid()
        {
        }

        /// <summary>
        /// Parses hex digits two at a time, prefixing a zero byte when fewer than eight are given:
        /// "1A2B3C" gives 00 1A 2B 3C.
        /// </summary>
        public Gtid(string gtidstring)
        {
            List<byte> tmp = new List<byte>();
            // Digits past the eighth are ignored, so "0102030405" is read as "01020304".
            int strLength = Math.Min(gtidstring.Length, 8);
            if (strLength < 8)
            {
                tmp.Add(0x00);
            }

            for (int cnt = 0; cnt < strLength; cnt += 2)
            {
                tmp.Add(Convert.ToByte(gtidstring.Substring(cnt, 2), 16));
            }

            Value = tmp.ToArray();
        }
        /// <summary>
        /// Copies at most four bytes; a shorter array leaves the rest zero, so AB CD becomes AB CD
        /// 00 00, and extra bytes are dropped.
        /// </summary>
        public Gtid(byte[] gtidArray)
        {
            Value = new byte[4];
            Array.Copy(gtidArray, Value, Math.Min(Value.Length, gtidArray.Length));
        }

        public override string ToString()
        {
            string gtid;

            // Renders the four bytes as uppercase two-digit hex with no separators, so 00 1A 2B 3C
            // gives "001A2B3C" and the text is always eight characters.
            gtid = Value[0].ToString("X2") + Value[1].ToString("X2") + Value[2].ToString("X2") +
                   Value[3].ToString("X2");
            return gtid;
        }

        public int ToInt()
        {
            int value;

            // Reads Value as a big-endian number: 00 00 01 02 gives 1 * 256 + 2 = 258.
            value = (Value[0] * 256 * 256 * 256) + (Value[1] * 256 * 256) + (Value[2] * 256) + Value[3];

            return value;
        }

        /// <summary>
        /// Same normalisation as the byte-array constructor, reached through the empty constructor:
        /// a two-byte input ends in two zero bytes.
        /// </summary>
        public static Gtid Parse(byte[] p)
        {
            Gtid ret = new Gtid();

            ret.Value = new byte[4];
            Array.Copy(p, ret.Value, Math.Min(4, p.Length));
            return ret;
        }
    }

    #endregion

    #region Configuration Handler Class

    public partial class ConfigServerHandler
    {
        /// <summary>
        /// Trace source handed to the secure plugin as its second constructor argument.
        /// </summary>
        public TraceSource DataScope { get; set; }

        private const int MSG_TYPE_OFFSET = 0;
        /// <summary>
        /// Offset where the fixed BOOTP header ends and the four-byte magic cookie begins; both the
        /// request builder and the reply validator use it.
        /// </summary>
        private const int MAGIC_COOKIE_OFFSET = 236;
        /// <summary>
        /// Options start right after the cookie, so the request writes its client-identifier option
        /// here.
        /// </summary>
        private const int OPTION61_OFFSET = 240;
        /// <summary>
        /// Client ID of the latest GetConfigurationAsync call; the secure plugin's Connected
        /// handler builds its request from it.
        /// </summary>
        private string strCID = string.Empty;

        /// <summary>
        /// Shared by the request, the UDP callback and the timer handler; disposing it on a reply
        /// is what stops a timeout from being reported afterwards.
        /// </summary>
        private System.Timers.Timer timerUdpResponseTimer = null;
        /// <summary>
        /// Set once a reply is handled; the Disconnected handler reports access denied only while
        /// it is still false.
        /// </summary>
        private bool bConfigured = false;

        private Assembly communicationsPlugin = null;
        private ICommunicationsPlugin communicationshandler = null;
        /// <summary>
        /// Set together with CommsPluginType when the plugin assembly has a concrete type marked
        /// with CommunicationsPluginAttribute; the constructor throws if it stays false.
        /// </summary>
        private bool bCommsPluginIsValid = false;
        private Type CommsPluginType = null;
        private bool _forcePlainText;

        private UdpClient udpClient = null;
        private UdpState udpState = null;

        /// <summary>
        /// Wake-up listener threads keyed by their address string, the same key WakeUpListenThread
        /// uses in hashListenersWakeUp, so ShutdownListeners can pair each thread with its
        /// listener.
        /// </summary>
        Hashtable hashThreadsWakeUp = new Hashtable();
        /// <summary>
        /// Synchronized because the listener threads write to it from their own threads while
        /// ShutdownListeners may read it.
        /// </summary>
        Hashtable hashListenersWakeUp = Hashtable.Synchronized(new Hashtable());

        readonly ILogger _logger = new Log4NetLoggingService().GetLogger("GPMApolloElsavanLCNHostLog");

        /// <summary>
        ///     Reconstructs the fragmented response received from the server
        /// </summary>
        List<byte> fragmentedResponseReconstructionCache = new List<byte>();

        public ConfigServerHandler(TraceSource _datascope, bool forcePlainText)
        {
            DataScope = _datascope;

            _forcePlainText = forcePlainText;
            // Check to see if the communications plugin is present
            var fullpath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, "\\ElsavanSSLPlugin.dll");
            // The plugin is checked in both modes, so a missing or unmarked assembly makes
            // construction throw even when plain text is forced.
            if (File.Exists(fullpath))
            {
                communicationsPlugin = Assembly.LoadFrom(fullpath);

                if (null != communicationsPlugin)
                {
                    // The first non-abstract type carrying the attribute, directly or inherited,
                    // becomes the plugin type; later matches are ignored.
                    foreach (Type a in communicationsPlugin.GetTypes())
                    {
                        if (!a.IsAbstract && a.IsDefined(typeof(CommunicationsPluginAttribute), true))
                        {
                            // Found our communications plugin
                            bCommsPluginIsValid = true;
                            CommsPluginType = a;
                            break;
                        }
                    }

                    if (!bCommsPluginIsValid)
                    {
                        var msg = fullpath + " is not a valid Fenvato communications plugin!";
                        throw new ApplicationException(msg);
                    }
                }
                else
                {
                    var msg = "Plugin " + fullpath + " was found, but failed to load!";
                    throw new ApplicationException(msg);
                }
            }
            else
            {
                var msg = "Plugin " + fullpath + " was not found!";
                throw new ApplicationException(msg);
            }
            // Plain-text mode never instantiates the plugin; instead it listens for wake-up
            // messages on a fixed TCP port on the loopback and every local IPv4 address.
            if (_forcePlainText)
            {
                //UDp call
                Thread newThread;
                // The same port is used on every address; if it is already in use, that thread's
                // TcpListener.Start throws and the thread ends silently.
                int WakeUpListenPort = 5069;

                //Create the local WakeUp listener for "localhost"
                ListerState _state = new ListerState();
                _state.localAddr = IPAddress.Parse("127.0.0.1");
                _state.port = WakeUpListenPort;

                newThread = new Thread(WakeUpListenThread);
                // Each thread is stored after it starts, while its listener is registered by the
                // thread itself, so hashListenersWakeUp can briefly lack an entry that
                // hashThreadsWakeUp already has.
                newThread.Start(_state);
                hashThreadsWakeUp["127.0.0.1"] = newThread;

                //Now create a local WakeUp listener for each non-ipv6 IP Address on the host
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

                foreach (IPAddress ip in host.AddressList)
                {
                    // Addresses whose text contains a colon are IPv6 and are skipped, so only IPv4
                    // addresses get a listener.
                    if (ip.ToString().IndexOf(':') < 0)
                    {
                        _state = new ListerState();
                        _state.localAddr = ip;
                        _state.port = WakeUpListenPort;

                        newThread = new Thread(WakeUpListenThread);
                        newThread.Start(_state);
                        hashThreadsWakeUp[ip.ToString()] = newThread;
                    }
                }
            }
            else
            {
                //passing _forcePlaintext to the communications Plugin
                object[] init_params = new object[] { true, DataScope, _forcePlainText };

                // Finally, create the instance
                communicationshandler = (ICommunicationsPlugin)Activator.CreateInstance(CommsPluginType, init_params);

                //Wire up delegates for events
                communicationshandler.Connected += communicationshandler_Connected;
                // Plugin data may arrive in pieces; the handler accumulates them until a whole
                // reply validates.
                communicationshandler.DataReceived += communicationshandler_DataReceived;
                communicationshandler.Disconnected += communicationshandler_Disconnected;
            }

        }

        #region Handler Methods

        /// <summary>
        /// Starts one configuration request and returns without waiting; the outcome arrives later
        /// through ConfigReceived or ConfigErrorReceived. timeout is in milliseconds, as
        /// System.Timers.Timer expects, and in plain-text mode udpPortResponse is replaced by a
        /// port chosen here.
        /// </summary>
        public void GetConfigurationAsync(string clientID, SecureString username, SecureString password,
            IPAddress configServerAddress, int udpPortRequest, int udpPortResponse, int timeout)
        {
            // Stored before anything can fail so the secure Connected handler, which runs later,
            // can read it.
            strCID = clientID;

            try
            {
                // Set the timeout timer
                if (timerUdpResponseTimer != null)
                {
                    // A previous request's timer is disposed first so it cannot report a timeout
                    // for this one.
                    timerUdpResponseTimer.Dispose();
                    timerUdpResponseTimer = null;
                }

                // The timer repeats every interval until disposed; ProcessTimerEvent disposes it
                // through ShutdownListeners on its first tick.
                timerUdpResponseTimer = new Timer(timeout);
                timerUdpResponseTimer.Elapsed += ProcessTimerEvent;

                //If forced plaintext timer start
                if (_forcePlainText)
                {
                    // Only plain-text mode starts the timer; the secure path reports failure
                    // through the plugin's Disconnected event or the catch below.
                    timerUdpResponseTimer.Enabled = true;
                }

                // The address is resolved from its text form and the first result is used; for a
                // literal IP that is the address itself.
                IPAddress[] IPA = Dns.GetHostAddresses(configServerAddress.ToString());
                IPEndPoint endPoint = new IPEndPoint(IPA[0], udpPortRequest);

                _logger.Debug("Endpoint IP: " + endPoint + "Endpoint Port: " + endPoint.Port);
                //If we need to use plaintext server then only send UDP packet directly safe checking of null condiitons
                if (_forcePlainText)
                {
                    byte[] request = ConstructIpcsRequest(strCID);

                    // With its default start of 0, GetFreeUDPPort's first candidate is port 0,
                    // which no active socket normally reports, and binding a UdpClient to 0 lets
                    // the operating system pick a free port.
                    udpPortResponse = GetFreeUDPPort();

                    // A client from an earlier request is closed so its pending receive ends and
                    // its port is released before a new one is bound.
                    if (udpClient != null)
                    {
                        try
                        {
                            udpClient.Close();
                            udpClient.Dispose();
                            udpClient = null;
                        }
                        catch
                        {
                        }

                        udpClient = null;
                    }

                    udpClient = new UdpClient(udpPortResponse);
                    // Connecting fixes the default destination for Send and makes the client
                    // accept datagrams only from that endpoint.
                    udpClient.Connect(endPoint);

                    udpState = new UdpState();
                    udpState.e = endPoint;
                    udpState.u = udpClient;

                    _logger.Debug("Did UDP Client Connected to the Endpoint?: " + udpState.u.Client.Connected);
                    // The receive is armed before the request goes out, and the callback keeps
                    // re-arming itself until a datagram parses.
                    udpClient.BeginReceive(new AsyncCallback(UDPReceiveCallback), udpState);
                    udpClient.Send(request, request.Length);
                }
                else
                {
                    // A false return is turned into an exception so the catch below reports it as
                    // a timeout.
                    bool CallStatus = communicationshandler.ConnectToServer(strCID, endPoint, username, password);
                    if (!CallStatus)
                    {
                        throw new ApplicationException("No connection to the SSL server");
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions from either path end here; in plain-text mode nothing is raised at
                // once, but the timer, enabled before any step that can throw, still reports a
                // timeout when it elapses.
                _logger.Debug("Exception when connecting UDP Client: " + ex.Message + "Inner Exception: " + ex.InnerException);
                /*added log to appinsights*/
                Fenvato.PrintManager.Logging.ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                var FailureInfo = ex.Message;
                // Only plain-text mode has a timer to report the failure, so it is reported here
                // as the timeout the caller would otherwise wait for.
                if (!_forcePlainText)
                {
                    OnConfigErrorReceived(new ConfigErrorEventArgs(ConfigurationErrors.Timeout));
                }
            }
        }
        /// <summary>
        /// Tears down everything the plain-text path started: the timeout timer, every wake-up
        /// listener and its thread, and the UDP client. Only the constructor starts listeners, so
        /// after this runs no wake-up messages are heard on this instance.
        /// </summary>
        private void ShutdownListeners()
        {
            //Cleanup and shutoff the local WakeUp listeners

            if (timerUdpResponseTimer != null)
            {
                timerUdpResponseTimer.Dispose();
                timerUdpResponseTimer = null;
            }

            foreach (string host in hashThreadsWakeUp.Keys)
            {
                // Failures for one address are swallowed so the remaining listeners and threads
                // are still stopped.
                try
                {
                    // An abort waits for a blocked accept to return; stopping the listener ends
                    // the accept, and frees the port, now.
                    TcpListener listener = (TcpListener)hashListenersWakeUp[host];
                    // Null when the thread has not yet reached the point where it registers its
                    // listener.
                    if (listener != null)
                    {
                        listener.Stop();
                    }
                    Thread threadTemp = (Thread)hashThreadsWakeUp[host];
                    threadTemp.Abort();
                }
                catch
                {
                }
            }

            // Both tables are cleared after the loop rather than inside it, because changing a
            // Hashtable while enumerating its keys throws.
            hashThreadsWakeUp.Clear();
            hashListenersWakeUp.Clear();

            if (udpClient != null)
            {
                try
                {
                    udpClient.Close();
                    udpClient.Dispose();
                    udpClient = null;
                }
                catch
                {
                }

                udpClient = null;
            }
        }
        /// <summary>
        /// This method needs to make sure no other thread is using the Port, so using network connections
        /// </summary>
        /// <returns></returns>
        private int GetFreeUDPPort(int startPort = 0)
        {

            try
            {
                // Takes a snapshot of local TCP connections and UDP listeners; a port can still be
                // taken between this check and the later bind.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

                //get a list of all the current TPC network connections
                TcpConnectionInformation[] tcpConnections = ipGlobalProperties.GetActiveTcpConnections();

                //Filter out all the ports less than startport
                var tcpConnectionPorts = tcpConnections.Where(n => n.LocalEndPoint.Port >= startPort)
                .Select(n => n.LocalEndPoint.Port);

                //get a list of all the current UDP listeners
                IPEndPoint[] udpListeners = ipGlobalProperties.GetActiveUdpListeners();

                //Filter out all the ports less than startport
                var udpListenerPorts = udpListeners.Where(n => n.Port >= startPort)
                    .Select(n => n.Port);

                //Return the first port from our port range that is not used by active connections or listeners
                int freeUDPPort = Enumerable.FirstOrDefault(Enumerable.Where(Enumerable.Where(Enumerable.Range(startPort, 65535), i => !tcpConnectionPorts.Contains(i)), i => !udpListenerPorts.Contains(i)));

                // Candidates start at startPort and rise; the filters are lazy, so each candidate
                // rescans both port lists until the first one absent from both is found.
                return freeUDPPort;

            }
            catch (Exception ex)
            {
                /*added log to appinsights*/
                Fenvato.PrintManager.Logging.ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                _logger.Error("Error occured in GetFreeUDPPort() method: " + ex.Message);


            }
            // Reached only after an exception; 0 then makes the UdpClient bind to a port the
            // operating system picks.
            return 0;
        }
        /// <summary>
        /// Body of each wake-up listener thread: it listens on the given address and port and
        /// raises ConfigWakeUpReceived, on this thread, for each connection whose first read starts
        /// with a fixed four-byte signature. Any exception, including the one caused by
        /// ShutdownListeners stopping the listener or aborting the thread, ends the loop silently.
        /// </summary>
        public void WakeUpListenThread(object obj)
        {
            try
            {
                ListerState state = (ListerState)obj;

                TcpListener server = new TcpListener(state.localAddr, state.port);
                // Registered before Start so ShutdownListeners can stop it as soon as it exists;
                // the key matches the thread's key in hashThreadsWakeUp.
                hashListenersWakeUp[state.localAddr.ToString()] = server;
                server.Start();

                //Now that we are all setup, we just loop waiting for connections...
                while (true)
                {
                    Thread.Sleep(10);
                    // Blocks until a connection arrives; Stop on the listener makes this throw and
                    // ends the thread.
                    TcpClient clientSocket = server.AcceptTcpClient();

                    byte[] recvBuffer = new byte[1024];

                    //At this point we have a TCPClient whose socket represents an incoming connection..
                    NetworkStream networkStream = clientSocket.GetStream();
                    // A single Read of up to 1024 bytes is checked; at least eight bytes must have
                    // arrived, and only the first four are compared.
                    int bytesRead = networkStream.Read(recvBuffer, 0, recvBuffer.Length);

                    if ((bytesRead >= 8) && (recvBuffer[0] == 0) && (recvBuffer[1] == 8) && (recvBuffer[2] == 241) && (recvBuffer[3] == 0))
                    {
                        //yep..it WakeUp message..tell the containing app..
                        OnConfigWakeUpReceived();
                    }
                }
            }
            catch
            {
                //Thread Termination here.
            }
        }
        /// <summary>
        /// Runs on an I/O thread for each datagram. A failed receive re-arms once and returns, and
        /// if re-arming also fails, as after the client is closed, the loop stops quietly. A
        /// datagram that parses disposes the timer, marks the handler configured and raises
        /// ConfigReceived without re-arming; one that does not parse re-arms and waits for the
        /// next.
        /// </summary>
        public void UDPReceiveCallback(IAsyncResult ar)
        {
            UdpState state = (UdpState)ar.AsyncState;
            UdpClient tempUdp = state.u;
            IPEndPoint tempEndPoint = state.e;

            byte[] receivedBytes = null;
            try
            {
                //We have the response already with us just end receiving the packet using Endreceive() and Process it to get the configuartion related data.!!
                receivedBytes = tempUdp.EndReceive(ar, ref tempEndPoint);
            }
            catch (Exception ex)
            {
                try
                {
                    tempUdp.BeginReceive(new AsyncCallback(UDPReceiveCallback), state);
                }
                catch
                {
                }
                return;
            }

            //So we received correct data from UDP and final chcek needs to be done if the data types and magic cookiee exists in the response?
            BOOTPConfigurationInfo info = ParseIpcsResponse(receivedBytes);
            if (info != null)
            {
                //cleanup UDP structure before raising events
                if (timerUdpResponseTimer != null)
                {
                    // The timer is disposed before raising so a timeout cannot follow a delivered
                    // configuration.
                    timerUdpResponseTimer.Dispose();
                    timerUdpResponseTimer = null;
                }
                bConfigured = true;
                var e = new ConfigEventArgs(info);
                OnConfigReceived(e);

            }
            else
            {
                //If the info type is not having HES data in it then loop it!!
                tempUdp.BeginReceive(new AsyncCallback(UDPReceiveCallback), state);
            }
        }
        /// <summary>
        /// Runs when the plugin connects and sends the request built from the stored client ID with
        /// leading zeros removed: "000123" becomes "123", and an all-zero ID becomes empty.
        /// </summary>
        private void communicationshandler_Connected(object sender, EventArgs e)
        {
            //CSID has to be cleared of all ZEROS!!
            byte[] request = ConstructIpcsRequest(strCID.TrimStart('0'));

            // The whole 299-byte buffer is sent, trailing zeros included.
            communicationshandler.SendAsync(request);
        }
        /// <summary>
        /// A disconnect before any reply was handled is reported as AccessDenied.
        /// </summary>
        private void communicationshandler_Disconnected(object sender, EventArgs e)
        {
            if (!bConfigured)
            {
                // Notify the containing app that we failed
                var args = new ConfigErrorEventArgs(ConfigurationErrors.AccessDenied);
                OnConfigErrorReceived(args);
            }
        }
        /// <summary>
        /// Each chunk is appended to the cache and the whole cache is revalidated on every arrival;
        /// while it fails validation the handler just waits for more data. Once it validates, the
        /// reply is parsed and bConfigured is set even if parsing returns null, and the cache is
        /// cleared only for a successful parse.
        /// </summary>
        private void communicationshandler_DataReceived(object sender, DataEventArgs e)
        {
            fragmentedResponseReconstructionCache.AddRange(e.Data);
            byte[] fragmentedResponse = fragmentedResponseReconstructionCache.ToArray();
            if (!ValidateBOOTPResponse(fragmentedResponse))
            {
                return;
            }
            BOOTPConfigurationInfo info = ParseIpcsResponse(fragmentedResponse);
            bConfigured = true;
            if (info != null)
            {
                var args = new ConfigEventArgs(info);
                // Cleared before raising so a handler that starts a new exchange begins with an
                // empty cache.
                fragmentedResponseReconstructionCache.Clear();
                OnConfigReceived(args);
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Builds a 299-byte zero-filled BOOTP-style request: op byte 1, a four-byte cookie at
        /// offset 236, and a client-identifier option 61 at offset 240 followed by the end marker
        /// 0xFF. For "123" the bytes from 240 are 61, 4, 1, 0x31, 0x32, 0x33, 0xFF, where 4 counts
        /// the type byte plus three ID characters.
        /// </summary>
        private byte[] ConstructIpcsRequest(string strClientID)
        {
            /*
             * Construct a dummy ipcs request
             */

            var IPCSLen = 300 - 1;
            // The ID must end before the buffer does: 243 plus its length must stay below 299, so
            // at most 55 characters, and each character must be at most 255 for Convert.ToByte.
            var Clientlen = strClientID.Length;
            var buf = new byte[IPCSLen];

            // 1 is the BOOTP request op code; replies are checked for 2 in the same byte.
            buf[0] = 0x1;

            buf[12] = 0x7F;
            buf[12] = 0x00;
            buf[12] = 0x00;
            buf[12] = 0x01;

            /*
             * magic cookie 99, 114, 84, 99
             */
            buf[MAGIC_COOKIE_OFFSET] = 99;
            buf[MAGIC_COOKIE_OFFSET + 1] = 114;
            buf[MAGIC_COOKIE_OFFSET + 2] = 84;
            buf[MAGIC_COOKIE_OFFSET + 3] = 99;

            //Now as we have  magic cookie setup now lets add option61 to pass all the required paramteres
            buf[OPTION61_OFFSET] = 61;
            // The option length covers the type byte plus the ID bytes, hence Clientlen + 1.
            buf[OPTION61_OFFSET + 1] = (byte)(Clientlen + 1);
            buf[OPTION61_OFFSET + 2] = 0x1;

            StringToBytes(strClientID, ref buf, OPTION61_OFFSET + 3);

            buf[OPTION61_OFFSET + 3 + Clientlen] = 0xFF;

            return buf;
        }
        /// <summary>
        /// Decides whether a buffer holds a complete reply by walking its options without keeping
        /// any values. It needs at least 107 bytes, a first word of 2, 0, 0, 0, and one of two
        /// four-byte cookies at offset 236; the walk then starts at 240, with lengths read as two
        /// bytes big-endian. A read past the end throws and becomes false, which is how a partial
        /// reassembly is told apart from a finished one.
        /// </summary>
        private bool ValidateBOOTPResponse(byte[] bootp)
        {
            bool retVal = false;
            int bootpPackageLength = bootp.Length;
            int IPListCount = 0, IPListCountActual = 0, GtidsCount = 0, GtidsActual = 0, RetryCount = 0, RetryActual = 0;

            try
            {
                //Atleast 107 bytes should be present in bootp response for us to parse it!!
                if (bootpPackageLength < 107)
                {
                    retVal = false;
                    return retVal;
                }

                //We do have atleast 107 bytes so we should verify some data
                if (bootp[0] == 2 && bootp[1] == 0 && bootp[2] == 0 && bootp[3] == 0)
                {
                    // SubListIndex returns the first match, and only a match exactly at offset 236
                    // is accepted below.
                    int indexOfMagicCookie = bootp.SubListIndex(new byte[] { 0x63, 0x82, 0x53, 0x63 }, 0);
                    int indexOfMagicOption = bootp.SubListIndex(new byte[] { 0x63, 0x72, 0x54, 0x63 }, 0);

                    //if magic cookie exists then  we need to parse the values out.
                    if (indexOfMagicCookie == MAGIC_COOKIE_OFFSET || indexOfMagicOption == MAGIC_COOKIE_OFFSET)
                    {
                        try
                        {
                            int n = MAGIC_COOKIE_OFFSET;
                            int offset = n + 4;

                            //Iterate through each byte to find the what type of data it is .
                            do
                            {
                                // Option codes 12, 6 and 15 are skipped by their length, 43 opens
                                // the sub-option walk, and any other byte is stepped over one at a
                                // time.
                                byte option = bootp[offset];
                                switch (option)
                                {
                                    case 12:
                                        offset++;
                                        int retransmitLen = BytesToInt(bootp, offset);
                                        offset = offset + 2;
                                        // Example: 12, 0x00, 0x05 and five data bytes move offset
                                        // by 1 + 2 + 5 = 8.
                                        offset = offset + retransmitLen;
                                        break;

                                    case 15:
                                    case 6:
                                        // Same skip as case 12 in one step: code byte, length
                                        // bytes, then data.
                                        offset = offset + 1 + BytesToInt(bootp, offset + 1) + 2; // include length [2 bytes]
                                        break;

                                    case 43:
                                        offset++;
                                        // The option-43 length is read, which fails on a truncated
                                        // buffer, but not used; the sub-option walk below runs to
                                        // the end of the buffer instead.
                                        BytesToInt(bootp, offset);
                                        offset = offset + 2;
                                        {
                                            /*DO until the configuration option length is 0 meaning it does not have any data required to fetch/parse further!!*/
                                            do
                                            {
                                                // Sub-options 1, 2 and 150 are skipped by length;
                                                // 151, 191, 200 and 190 step through fixed-size
                                                // entries; any other code moves offset to the end,
                                                // which ends both walks.
                                                byte configOptionType = bootp[offset];
                                                switch (configOptionType)
                                                {
                                                    case 01:
                                                    case 02:
                                                    case 150:
                                                        offset = offset + 1 + BytesToInt(bootp, offset + 1) + 2; // include length [2 bytes]
                                                        break;

                                                    case 151:
                                                        offset++;
                                                        int gtidLen = BytesToInt(bootp, offset);
                                                        offset = offset + 2;
                                                        {
                                                            // Length 8 gives two four-byte entries and skips 8
                                                            // bytes; a remainder of 1 to 3 bytes is then read as
                                                            // the next sub-option code.
                                                            GtidsCount = gtidLen / 4;

                                                            for (int i = 0; i < GtidsCount; i++)
                                                            {
                                                                offset = offset + 4;
                                                                GtidsActual += 1;
                                                            }
                                                        }

                                                        break;

                                                    case 191: //option = 191(0xbf) OutputRedirect
                                                        {
                                                            offset++;
                                                            int outputRedirectLength = BytesToInt(bootp, offset);
                                                            offset = offset + 2;
                                                            // Each entry is three bytes, so length 6 skips two
                                                            // entries.
                                                            var loopCount = outputRedirectLength / 3; //3 length = device Category

                                                            for (int i = 0; i < loopCount; i++)
                                                            {
                                                                offset = offset + 3;
                                                            }

                                                            break;
                                                        }
                                                    case 200: //option = 200(0xC8) ForceSecChl
                                                        {
                                                            offset++;
                                                            int forceSecChlLength = BytesToInt(bootp, offset);
                                                            offset = offset + 2;
                                                            // Each entry is eight bytes, so length 16 skips two
                                                            // entries.
                                                            IPListCount = forceSecChlLength / 8;
                                                            for (int i = 0; i < IPListCount; i++)
                                                            {
                                                                offset = offset + 8; //masterip1 = 4, masterip2=4
                                                                IPListCountActual += 1;
                                                            }

                                                            break;
                                                        }
                                                    case 190: //option = 190(0xbe),Heartbeat
                                                        {
                                                            offset++;
                                                            int heartbeatLength = BytesToInt(bootp, offset);
                                                            offset = offset + 2;
                                                            // Each entry advances four bytes whichever branch
                                                            // runs; when any of the low three flag bits is set,
                                                            // the two bytes at offset + 2 are also read, so a
                                                            // truncated entry fails there.
                                                            RetryCount = heartbeatLength / 4;
                                                            for (int i = 0; i < RetryCount; i++)
                                                            {
                                                                //skip 1 + remaining 3 bytes in flags appropriately
                                                                if (((bootp[offset] & 1) > 0) || ((bootp[offset] & 2) > 0) || ((bootp[offset] & 4) > 0))
                                                                {
                                                                    //skip flags 1+3 bytes
                                                                    offset = offset + 2;
                                                                    //pingAttempts
                                                                    BytesToInt(bootp, offset);

                                                                    //pingWaitTime
                                                                    offset = offset + 2;
                                                                }
                                                                else
                                                                {
                                                                    //Skip flags + pingAttempts
                                                                    offset = offset + 4;
                                                                }

                                                                RetryActual += 1;
                                                            }

                                                            break;
                                                        }
                                                    default:
                                                        offset = bootp.Length;
                                                        break;
                                                }
                                            } while (offset < bootp.Length);
                                        }

                                        break;

                                    default:
                                        offset++;
                                        break;
                                }
                            } while (offset < bootp.Length);
                        }
                        catch (Exception ex)
                        {
                            /*added log to appinsights*/
                            Fenvato.PrintManager.Logging.ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                            retVal = false;
                            return retVal;
                        }
                    }
                    else
                    {
                        retVal = false;
                        return retVal;
                    }

                    // A walk that reaches the end also needs each expected entry count to match
                    // the number stepped over.
                    if (IPListCount == IPListCountActual && GtidsCount == GtidsActual && RetryCount == RetryActual)
                    {
                        retVal = true;
                    }
                }
                else
                {
                    retVal = false;
                    return retVal;
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (Exception exception)
            {
                /*added log to appinsights*/
                Fenvato.PrintManager.Logging.ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(exception));
            }

            // Still false unless the walk finished and the counts matched.
            return retVal;
        }

        /// <summary>
        ///     Takes and string and add it to the destination at the give position
        /// </summary>
        /// <param name="str"></param>
        /// <param name="destination"></param>
        /// <param name="offset"></param>
        private void StringToBytes(string str, ref byte[] destination, int offset)
        {
            // Writes one byte per character from offset on; Convert.ToByte throws
            // OverflowException for a character above 255, and the destination must have room for
            // every character.
            int startingPosition = offset;
            foreach (char c in str)
            {
                destination[startingPosition] = Convert.ToByte(c);
                startingPosition++;
            }
        }

        /// <summary>
        ///     Takes 2 bytes as input and returns an int
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        private int BytesToInt(byte[] data, int offset)
        {
            int value = 0;
            // Reads two bytes big-endian: 0x01, 0x2C gives 256 + 44 = 300. An offset at or past
            // the last byte throws IndexOutOfRangeException, which the validator relies on to
            // reject truncated buffers.
            value += data[offset] * 256;
            value += data[offset + 1];
            return value;
        }

        /// <summary>
        ///     Cleans the cid/clientid to make sure no special characters are used in identifying the cid string for next connection!!
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        private string CleanupClientIDString(string clientid)
        {
            // Strips everything but ASCII letters and digits: "AB-12 c" becomes "AB12c".
            return Regex.Replace(clientid, @"[^a-zA-Z0-9]", "");
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Raised by System.Timers.Timer on a thread-pool thread; it shuts down all plain-text
        /// resources, which also disposes this timer and stops further ticks, then reports Timeout.
        /// </summary>
        private void ProcessTimerEvent(Object obj, System.Timers.ElapsedEventArgs e)
        {
            ShutdownListeners();
            // Notify the containing app that we failed
            var evt = new ConfigErrorEventArgs(ConfigurationErrors.Timeout);
            OnConfigErrorReceived(evt);
        }

        #endregion

        #region Events

        public event EventHandler<ConfigEventArgs> ConfigReceived;
        /// <summary>
        /// Subscribers run on whichever thread delivered the reply: the UDP callback thread or the
        /// thread the plugin raises DataReceived on.
        /// </summary>
        protected virtual void OnConfigReceived(ConfigEventArgs e)
        {
            if (ConfigReceived != null)
                ConfigReceived(this, e);
        }

        public event EventHandler<ConfigErrorEventArgs> ConfigErrorReceived;
        /// <summary>
        /// Reached from the timer thread, from the plugin's Disconnected event and from the catch
        /// in GetConfigurationAsync.
        /// </summary>
        protected virtual void OnConfigErrorReceived(ConfigErrorEventArgs e)
        {
            if (ConfigErrorReceived != null)
                ConfigErrorReceived(this, e);
        }

        public event EventHandler<EventArgs> ConfigWakeUpReceived;
        /// <summary>
        /// Called from every wake-up listener thread, so subscribers may run concurrently, once per
        /// matching connection.
        /// </summary>
        protected virtual void OnConfigWakeUpReceived()
        {
            EventArgs args = new EventArgs();
            if (ConfigWakeUpReceived != null)
            {
                ConfigWakeUpReceived(this, args);
            }
        }

        /// <summary>
        /// Immutable wrapper handing the parsed configuration to ConfigReceived subscribers.
        /// </summary>
        public class ConfigEventArgs : EventArgs
        {
            private readonly BOOTPConfigurationInfo config;

            public ConfigEventArgs(BOOTPConfigurationInfo Config)
            {
                config = Config;
            }

            public BOOTPConfigurationInfo Config
            {
                get
                {
                    return config;
                }
            }
        }

        /// <summary>
        /// Carries which failure ended the request, Timeout or AccessDenied.
        /// </summary>
        public class ConfigErrorEventArgs : EventArgs
        {
            private readonly ConfigurationErrors configError;

            public ConfigErrorEventArgs(ConfigurationErrors ConfigError)
            {
                configError = ConfigError;
            }

            public ConfigurationErrors ConfigError
            {
                get
                {
                    return configError;
                }
            }
        }

        #endregion
    }

    #endregion

    #region Helper methods

    public static partial class Extensions
    {
        /// <summary>
        ///     Return the starting index of sublist in list.
        ///     Starts searching at start index.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sublist"></param>
        /// <returns></returns>
        public static int SubListIndex<T>(this IList<T> list, IList<T> sublist, int start)
        {
            // At each start position, elements are compared with Equals until one differs; the
            // bound stops once fewer than sublist.Count elements remain. For the list 5, 0x63,
            // 0x82, 0x53, 0x63 and the four-byte cookie the result is 1; a list shorter than the
            // sublist gives -1, and an empty sublist gives start.
            for (int i = start; i < list.Count - sublist.Count + 1; i++)
            {
                int j = 0;
                while (j < sublist.Count && sublist[j].Equals(list[i + j]))
                {
                    j++;
                }

                if (j == sublist.Count)
                {
                    return i; // found number i
                }
            }

            return -1; // not found
        }
    }

    #endregion

    #region Delegate Definition

    public delegate void AsyncConfigResponseCallbackDelegate(BOOTPConfigurationInfo response);

    #endregion

    #region Enumerated Datatypes

    /// <summary>
    /// Timeout comes from the timer or a failed secure connect, AccessDenied from a plugin
    /// disconnect before any reply.
    /// </summary>
    public enum ConfigurationErrors
    {
        AccessDenied,
        Timeout
    }

    /// <summary>
    /// Members take 0 to 7 in order, so each combined name equals the bitwise OR of its parts:
    /// TerminalAndPrinter is 3 = 1 | 2, and TerminalAndPrinterAndStructuredData is 7.
    /// </summary>
    public enum GtidType
    {
        Undefined,
        Terminal,
        Printer,
        TerminalAndPrinter,
        StructuredData,
        TerminalAndStructuredData,
        PrinterAndStructuredData,
        TerminalAndPrinterAndStructuredData
    }

    #endregion
}
