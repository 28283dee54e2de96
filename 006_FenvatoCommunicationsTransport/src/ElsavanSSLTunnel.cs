/*
 * Wraps a ServerConnection so that a protocol handler can reach a target endpoint either through a
 * configured SSL server or, when plain text is forced, directly. Connect saves the caller's data
 * and disconnect callbacks, builds a 110-byte authentication packet naming the target address,
 * port and transport type, opens the base connection and sends that packet. Send re-sends the
 * packet first whenever the authenticated flag is clear. Every incoming buffer goes to
 * ServerResponse_Handler, which strips a redirect reply, records the redirect host, forwards the
 * remaining bytes to the saved data callback, and treats an empty buffer as a disconnect.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Configuration;
using System.Security;
using System.Net;
using System.Diagnostics;
using Fenvato.PrintManager.Logging;

namespace Fenvato.Communications.Transport
{
    /// <summary>
    /// The authenticatedThroughTunnel flag is shared by Connect, Send, Disconnect and the receive
    /// handler; it is set after the packet is sent or any data arrives, and is cleared only by
    /// Disconnect.
    /// </summary>
    internal sealed class ElsavanSSLTunnel : ServerConnection
    {
        bool tunnelIsUDP;
        bool authenticatedThroughTunnel;
        /// <summary>
        /// Built once in the constructor and handed to the base Connect, so every buffer the
        /// connection reads arrives in ServerResponse_Handler rather than going directly to the
        /// protocol handler.
        /// </summary>
        ResponseCallbackDelegate elsavanSslReceiveData;
        /// <summary>
        /// Saved by Connect; the receive handler forwards payload bytes here and invokes the
        /// disconnect callback, so Connect must run before any data can arrive.
        /// </summary>
        ResponseCallbackDelegate protocolHandlerResponseDelegate;
        EventCallbackDelegate protocolHandlerTunnelDisconnectedDelegate;
        /// <summary>
        /// Built by Connect and reused unchanged by every AuthenticateThroughTunnel call, including
        /// the re-sends after Disconnect.
        /// </summary>
        List<byte> authenticationPacket;
        private readonly ILogger _logger = new Log4NetLoggingService().GetLogger("GPMApolloElsavanLCNHostLog");

        /// <summary>
        /// When true, Connect goes straight to the target endpoint, no authentication packet is
        /// sent, and incoming data is never parsed for a redirect.
        /// </summary>
        bool _forcePlainText;


        internal ElsavanSSLTunnel(TraceSource trcsource, bool isForUdp, bool forcePlainText)
        {
            tunnelIsUDP = isForUdp;
            // isUdp is the base class field that GenerateAuthenticationPacket reads to choose the
            // transport type byte.
            isUdp = isForUdp;
            _forcePlainText = forcePlainText;

            elsavanSslReceiveData = new ResponseCallbackDelegate(ServerResponse_Handler);
            traceSource = trcsource;

        }

        /// <summary>
        /// SSL Proxy Item 
        /// </summary>
        private class ssl_proxy_item
        {
            public int baselength
            {
                get
                {
                    return length.Capacity + type.Capacity;
                }
            }
            public int totallength
            {
                get
                {
                    return length.Count + type.Count + data.Count;
                }
            }

            public byte[] GetBytes()
            {
                List<byte> retValue = new List<byte>();
                retValue.AddRange(length);
                retValue.AddRange(type);
                retValue.AddRange(data);
                return retValue.ToArray();
            }

            public List<byte> length = new List<byte>(2);
            public List<byte> type = new List<byte>(1);
            public List<byte> data = new List<byte>();
        }

        /// <summary>
        /// SSL proxy item types 
        /// </summary>
        public enum ProxyItemType
        {
            USERID = 1, PSSWRD, ADDRESS, PORT, TYPE
        }

        internal bool Connect(string ClientID, SecureString username, SecureString password,
             IPEndPoint endpoint, ResponseCallbackDelegate callbackDelegate, EventCallbackDelegate disconnectedDelegate)
        {
            bool returnValue = false;
            //we will do the authentication here now, rather than the
            //protocol handler. this simplifies the interface, essentially
            //upgrading the transport layer interface to hide the hierarchical
            //stuff from the protocol handlers

            //Save the callbacks first
            //notice that these are internally saved and will be called
            //by our internal handler when our transport is recieving
            //data and losing connections.
            try
            {

                _logger.Debug("Entering Connect() method in ElsavanSSLTunnel.cs..");
                protocolHandlerResponseDelegate = callbackDelegate;
                protocolHandlerTunnelDisconnectedDelegate = disconnectedDelegate;

                //check to see if caller  passed a password, if not, then we will get it here
                if (password == null || password.Length == 0)
                {
                    // A null or empty password falls back to Utilities.GetPassword, so callers may
                    // pass only the user name.
                    password = Utilities.GetPassword();
                }

                //Generate authentication packet and save
                authenticationPacket = GenerateAuthenticationPacket(
                     username, password, endpoint.Address.ToString(), endpoint.Port.ToString());

                //now call the base class connect method and 
                //return it's value
                string _ssladdress = GetSSLServerAddress(ClientID);
                // The authentication packet carries the caller's target endpoint, while the socket
                // itself is opened to the SSL server taken from configuration.
                string _sslport = GetSSLServerPort();
                _logger.Debug("SSL Server Address: " + _ssladdress + ".....SSL Server Port: " + _sslport);
                bool _isreconnect = false;

                // On the plain-text path both the address and the port are replaced by the target
                // endpoint, and the last argument to the base Connect becomes true; otherwise it
                // stays false.
                if (_forcePlainText)
                {
                    //plain text is forced, so connect directly to the endpoint
                    _ssladdress = endpoint.Address.ToString();
                    _sslport = endpoint.Port.ToString();
                    _isreconnect = true;
                }

                // If the base connection opens, the packet is sent at once; the return value
                // reports only the connection result, not the packet send.
                returnValue = Connect(_ssladdress, _sslport, elsavanSslReceiveData, this, _isreconnect);
                if (returnValue == true)
                {

                    AuthenticateThroughTunnel();
                }
            }
            catch (Exception Ex)
            {
                // Any exception, such as a null ClientID, is logged, and the method returns
                // whatever returnValue held at that point, so a throw after a successful base
                // connect still returns true.
                _logger.Error("Exception occured in Connect() in ElsavanSSLTunnel.cs is: " + Ex.Message);
            }
            return returnValue;

        }

        internal void Disconnect()
        {
            // Clearing the flag makes the next Send re-send the authentication packet before its
            // data.
            authenticatedThroughTunnel = false;
            Close();
        }

        /// <summary>
        /// Validates whether client is authenticated through SSL tunnel
        /// </summary>
        /// <returns></returns>
        internal bool AuthenticateThroughTunnel()
        {
            //send the prepared authentication packet
            if (_forcePlainText)
            {
                // Plain text sends nothing and leaves the flag false, so each Send calls here
                // again and gets the same immediate true.
                return true;
            }

            // Requires Connect to have built authenticationPacket first. The flag is set as soon
            // as the base send succeeds, without waiting for any server reply.
            bool returnValue = base.Send(authenticationPacket.ToArray());
            if (returnValue)
            {
                //Authenticate client
                authenticatedThroughTunnel = true;
            }
            return returnValue;
        }

        internal bool Send(string data)
        {
            bool returnValue = false;

            //send the bytes
            byte[] _bytes = System.Text.Encoding.ASCII.GetBytes(data);
            // Encoding.ASCII turns any character above 127 into a question mark before the bytes
            // are sent.
            returnValue = Send(_bytes);

            return returnValue;
        }

        internal bool Send(byte[] data)
        {
            // An empty array sends nothing, skips authentication and reports success; a null array
            // throws NullReferenceException at the length check.
            bool returnValue = false;
            //the sending of authentication data is an important
            //aspect of the SSL protocol, so we need to strictly
            //check our assumptions here

            //if we have a 0 data length, then don't bother sending, and return true
            if (data.Length == 0)
            {
                returnValue = true;
            }
            else
            {
                if (!authenticatedThroughTunnel)
                {
                    // After Disconnect, or before the first send or reply, the packet goes out
                    // ahead of the data; the data send alone decides the return value.
                    AuthenticateThroughTunnel();
                }
                returnValue = base.Send(data);
                
            }
            return returnValue;
        }

        List<byte> GenerateAuthenticationPacket(SecureString username, SecureString password,
            string tunnelEndpointAddress, string tunnelEndpointPort)
        {

            bool useFixedLength = true;
            
            if (useFixedLength)
            {
                byte[] returnAuthPacket = null;
                // Layout: bytes 0-3 hold the total length, 4-9 the six-character version text,
                // 10-24 the user name, 25-88 the password, 89-103 the target address, 104-108 the
                // five-digit port, and 109 the transport type. Bytes that no value covers keep the
                // zero a new array starts with. A value that would run past the end of the array
                // makes CopyTo throw ArgumentException, which Connect catches.
                int totalPacketSize = 110;
                returnAuthPacket = new byte[totalPacketSize];//total size of packet

                returnAuthPacket.Initialize();

                // The length field holds the whole packet size, 110, counting its own four bytes;
                // Utilities.HostToNetwork reorders the four BitConverter bytes before they are
                // written at offset 0.
                byte[] _packetLength = BitConverter.GetBytes((uint)returnAuthPacket.Length);
                byte[] _packetLengthBigendian = Utilities.HostToNetwork(_packetLength, 4);
                _packetLengthBigendian.CopyTo(returnAuthPacket, 0);

                // A value of TRUE in any letter case selects 000003 as the version text; a missing
                // key or any other value selects 000004.
                string version = ConfigurationManager.AppSettings["Spoof Version 3"];
                if (version != null && version.ToUpper() == "TRUE")
                {
                    byte[] _fixedHeader = Encoding.ASCII.GetBytes("000003");
                    _fixedHeader.CopyTo(returnAuthPacket, 4);
                }
                else
                {
                    byte[] _fixedHeader = Encoding.ASCII.GetBytes("000004");
                    _fixedHeader.CopyTo(returnAuthPacket, 4);
                }

                //user name starts at index 10
                byte[] _username = Encoding.ASCII.GetBytes(Utilities.ConvertToUnsecureString(username));
                // The SecureString contents are turned into ordinary strings here so they can be
                // ASCII-encoded into the packet.
                _username.CopyTo(returnAuthPacket, 10);

                //password starts at index 25
                byte[] _password = Encoding.ASCII.GetBytes(Utilities.ConvertToUnsecureString(password));
                _password.CopyTo(returnAuthPacket, 25);

                //start server address at index 89, only size 15
                byte[] _tunnelEndpointAddress = Encoding.ASCII.GetBytes(tunnelEndpointAddress);
                _tunnelEndpointAddress.CopyTo(returnAuthPacket, 89);
                
                // IPEndPoint ports have at most five digits, so after left-padding with zeros the
                // port always fills exactly bytes 104-108; for example port 80 becomes 00080.
                if (tunnelEndpointPort.Length < 5)
                {
                    string _appender = new string('0', (5 - tunnelEndpointPort.Length));
                    tunnelEndpointPort = _appender + tunnelEndpointPort;

                }

                byte[] _tunnelEndpointPort = Encoding.ASCII.GetBytes(tunnelEndpointPort);
                _tunnelEndpointPort.CopyTo(returnAuthPacket, 104);
                //fixed to TCP or UDP
                string _type = null;
                // The transport type byte at offset 109 is C when the base isUdp field is set and
                // D otherwise.
                if (isUdp)
                {
                    _type = "C";
                }
                else
                {
                    _type = "D";
                }
                byte[] _byte_type = Encoding.ASCII.GetBytes(_type);
                _byte_type.CopyTo(returnAuthPacket, 109);

                // The array is copied into a new list, which Connect stores for all later
                // authentication sends.
                return new List<byte>(returnAuthPacket);
            }

            string fixedHeader = "000100";

            List<byte> returnValue = new List<byte>();
            ssl_proxy_item _usernameItem = new ssl_proxy_item();

            _usernameItem.type.Add(1);
            _usernameItem.data.AddRange(System.Text.Encoding.ASCII.GetBytes(Utilities.ConvertToUnsecureString(username)));
            _usernameItem.length.AddRange(Utilities.Int16ToBytes(username.Length + _usernameItem.baselength));

            ssl_proxy_item _passwordItem = new ssl_proxy_item();
            _passwordItem.type.Add(2);
            _passwordItem.data.AddRange(System.Text.Encoding.ASCII.GetBytes(Utilities.ConvertToUnsecureString(password)));
            _passwordItem.length.AddRange(Utilities.Int16ToBytes(password.Length + _passwordItem.baselength));

            ssl_proxy_item _address = new ssl_proxy_item();
            _address.type.Add(3);
            _address.data.AddRange(System.Text.Encoding.ASCII.GetBytes(tunnelEndpointAddress));
            _address.length.AddRange(Utilities.Int16ToBytes(tunnelEndpointAddress.Length + _address.baselength));

            ssl_proxy_item _port = new ssl_proxy_item();
            _port.type.Add(4);
            _port.data.AddRange(System.Text.Encoding.ASCII.GetBytes(tunnelEndpointPort));
            _port.length.AddRange(Utilities.Int16ToBytes(tunnelEndpointPort.Length + _port.baselength));

            ssl_proxy_item _typeItem = new ssl_proxy_item();
            _typeItem.type.Add(5);
            if (isUdp)
            {
                _typeItem.data.AddRange(System.Text.Encoding.ASCII.GetBytes("C"));
            }
            else
            {
                _typeItem.data.AddRange(System.Text.Encoding.ASCII.GetBytes("D"));
            }
            _typeItem.length.AddRange(Utilities.Int16ToBytes(1 + _typeItem.baselength));

            returnValue.AddRange(Utilities.Int32ToBytes(_usernameItem.totallength + _passwordItem.totallength +
                _address.totallength + _port.totallength + _typeItem.totallength + 4 + 6));
            returnValue.AddRange(System.Text.Encoding.ASCII.GetBytes(fixedHeader));
            returnValue.AddRange(_usernameItem.GetBytes());
            returnValue.AddRange(_passwordItem.GetBytes());
            returnValue.AddRange(_address.GetBytes());
            returnValue.AddRange(_port.GetBytes());
            returnValue.AddRange(_typeItem.GetBytes());

            return returnValue;
        }

        /// <summary>
        /// Reflects only the local flag: true after a successful packet send or after any data has
        /// been received, false after Disconnect.
        /// </summary>
        internal bool Authenticated()
        {
            return authenticatedThroughTunnel;
        }

        private string GetSSLServerAddress(string ClientID)
        {
            string serverAddress = ConfigurationManager.AppSettings["SSL Server Address"];
            if (serverAddress == null)
            {
                // Used only when the key is missing entirely: a ClientID starting with 0 selects
                // one default host and any other ClientID selects a second one. A configured
                // value, even an empty one, is returned as it is.
                if (string.IsNullOrEmpty(serverAddress) && ClientID.StartsWith("0"))
                {
                    serverAddress = "sslpp-atl.gds.example";
                }
                else
                {
                    serverAddress = "ssl-atl.gds.example";
                }
            }
            return serverAddress;
        }

        private string GetSSLServerPort()
        {
            // A missing key falls back to port 443, the standard HTTPS port; a configured value is
            // returned as text without checks.
            string serverport = ConfigurationManager.AppSettings["SSL Server Port"];
            if (serverport == null)
            {
                serverport = "443";
            }
            return serverport;
        }

        private AuthenticationResponseInfo ParseAuthenticationResponse(byte[] authenticationResponse)
        {
            AuthenticationResponseInfo returnValue = new AuthenticationResponseInfo();
            // A reply is parsed only when its first two bytes match the fixed marker; any other
            // buffer yields a default AuthenticationResponseInfo.
            if (authenticationResponse[0] == 236 && authenticationResponse[1] == 218)
            {
                // The version is read at offset 2 and the total reply length at offset 4 with
                // Utilities.BytesToInt; entries start at offset 6, and the loop stops once the
                // cursor reaches that length.
                returnValue.version = Utilities.BytesToInt(authenticationResponse, 2);
                int _length = Utilities.BytesToInt(authenticationResponse, 4);
                int count = 6;
                // A 1 byte starts a redirect: its length is read at the next offset, two bytes are
                // skipped for it, then that many ASCII characters follow. Any other byte is
                // skipped on its own. With a total length of 12, a 1 at offset 6 and a length of 3
                // at offset 7, the text is bytes 9-11 and the cursor ends at 12. The body always
                // runs once, so a marked buffer shorter than seven bytes throws
                // IndexOutOfRangeException.
                do
                {
                    byte b = authenticationResponse[count];
                    if (b == 1)
                    {
                        count++;
                        int length = Utilities.BytesToInt(authenticationResponse, count);
                        count += 2;
                        returnValue.redirectURL = Encoding.ASCII.GetString(authenticationResponse, count, length);
                        count += length;
                    }
                    else
                    {
                        count++;
                    }
                } while (count < _length);
                // totalLength lets the handler find payload appended after the reply; when several
                // redirect entries appear, the last one is kept.
                returnValue.totalLength = _length;
            }

            return returnValue;
        }

        private void ServerResponse_Handler(byte[] data)
        {
            try
            {
                // Null or empty data is treated as a server disconnect. Any other data marks the
                // tunnel authenticated, even when it is not an authentication reply.
                if (data != null && data.Length > 0)
                {
                    //we will look for the response packet and get any redirections
                    authenticatedThroughTunnel = true;

                    AuthenticationResponseInfo responseinfo = ParseAuthenticationResponse(data);
                    // In plain-text mode every buffer goes straight to the protocol handler, so no
                    // bytes are ever taken as a redirect reply.
                    if (!_forcePlainText && responseinfo != null && responseinfo.redirectURL != null && responseinfo.redirectURL.Length > 0)
                    {
                        if (traceSource != null)
                        {
                            traceSource.TraceEvent(TraceEventType.Information, 100, "ElsavanSSLTunnel.ServerResponse_Handler() - Redirect packet received to " + responseinfo.redirectURL);
                        }

                        //Handle the redirection address
                        //so we need to first write the config file with the new
                        //redirection path
                        string _disableRedirects = ConfigurationManager.AppSettings["Disable Redirects"];
                        // Unless Disable Redirects is true in any letter case, the redirect host
                        // is written as the SSL Server Address key; the current connection is left
                        // as it is.
                        if (_disableRedirects == null || _disableRedirects.ToLower() != "true")
                        {
                            Utilities.WriteConfigKey("SSL Server Address", responseinfo.redirectURL);
                        }

                        // Only the bytes after the reply are forwarded. For example, a 40-byte
                        // buffer with a 12-byte reply passes bytes 12-39 as a 28-byte array. A
                        // buffer that holds only the reply forwards nothing.
                        if (data.Length > responseinfo.totalLength)
                        {
                            //pass the piggybacked response data on to the protocol handler
                            byte[] data2 = new byte[data.Length - responseinfo.totalLength];
                            Array.Copy(data, responseinfo.totalLength, data2, 0, data.Length - responseinfo.totalLength);
                            protocolHandlerResponseDelegate.Invoke(data2);
                        }
                    }
                    else
                    {
                        //pass the response data on to the protocol handler
                        protocolHandlerResponseDelegate.Invoke(data);
                    }
                }
                else
                {
                    //the server has disconnected, so we should write a disconnection exception
                    //notifying our client, and cleaning up the connection.
                    if (traceSource != null)
                    {
                        // Disconnect runs before the callback, so when the protocol handler hears
                        // of the loss, the flag is already clear and the connection is closed.
                        traceSource.TraceEvent(TraceEventType.Information, 200, "ElsavanSSLTunnel.ServerResponse_Handler() - Server Disconnected!");
                    }
                    //this will close the IP level connections
                    Disconnect();
                    //write the event to the protocol analyzer
                    protocolHandlerTunnelDisconnectedDelegate.Invoke();
                }
            }
            catch (Exception Ex)
            {
                //this try must catch all exceptions in this method
                //and report them
                if (traceSource != null)
                {
                    // Exceptions from parsing, from config writes and from the protocol handler's
                    // own callbacks all end here and are only traced, so none of them leaves this
                    // handler.
                    traceSource.TraceEvent(TraceEventType.Error, 302, "ElsavanSSLTunnel.ServerResponse_Handler() - Exception thrown: " + Ex.Message);
                }
            }
        }

    }
}
