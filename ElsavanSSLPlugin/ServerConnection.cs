using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;

namespace Fenvato.Communications.Transport
{
    /// <summary>
    /// Receives the data read from the server; null or empty data means the server disconnected.
    /// </summary>
    internal delegate void ResponseCallbackDelegate(byte[] data);

    /// <summary>
    /// Tells of a connection event (the tunnel uses it for a disconnection).
    /// </summary>
    internal delegate void EventCallbackDelegate();

    /// <summary>
    /// What the SSL server answered to the authentication packet.
    /// </summary>
    internal class AuthenticationResponseInfo
    {
        public int version;
        public string redirectURL;
        public int totalLength;
    }

    /// <summary>
    /// A connection to a server: TLS over TCP to the SSL server, or, when connecting straight to the
    /// endpoint, plain UDP (isUdp) or TCP. Every read is handed to the response callback; when the
    /// server closes the connection the callback gets an empty array.
    /// </summary>
    internal abstract class ServerConnection
    {
        protected bool isUdp;
        protected TraceSource traceSource;

        private TcpClient tcpClient;
        private UdpClient udpClient;
        private Stream stream;
        private volatile bool closing;

        /// <summary>
        /// Connects to address:port and starts reading. When direct is false the connection is TLS
        /// over TCP and the server certificate must be valid for address.
        /// </summary>
        protected bool Connect(string address, string port, ResponseCallbackDelegate responseCallback, object owner, bool direct)
        {
            Close();
            closing = false;
            try
            {
                int portNumber = int.Parse(port);
                if (direct && isUdp)
                {
                    udpClient = new UdpClient(address, portNumber);
                }
                else
                {
                    tcpClient = new TcpClient(address, portNumber);
                    stream = tcpClient.GetStream();
                    if (!direct)
                    {
                        SslStream sslStream = new SslStream(stream);
                        sslStream.AuthenticateAsClient(address);
                        stream = sslStream;
                    }
                }

                UdpClient udp = udpClient;
                Stream tcp = stream;
                new Thread(() => ReceiveLoop(udp, tcp, responseCallback)) { IsBackground = true }.Start();
                Trace(TraceEventType.Information, owner.GetType().Name + " connected to " + address + ":" + port);
                return true;
            }
            catch (Exception ex)
            {
                Trace(TraceEventType.Error, "ServerConnection.Connect() to " + address + ":" + port + " failed: " + ex.Message);
                Close();
                return false;
            }
        }

        protected bool Send(byte[] data)
        {
            try
            {
                if (udpClient != null)
                {
                    udpClient.Send(data, data.Length);
                }
                else
                {
                    stream.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace(TraceEventType.Error, "ServerConnection.Send() failed: " + ex.Message);
                return false;
            }
        }

        protected void Close()
        {
            closing = true;
            try
            {
                if (stream != null) stream.Close();
                if (tcpClient != null) tcpClient.Close();
                if (udpClient != null) udpClient.Close();
            }
            catch
            {
            }
            stream = null;
            tcpClient = null;
            udpClient = null;
        }

        private void ReceiveLoop(UdpClient udp, Stream tcp, ResponseCallbackDelegate responseCallback)
        {
            byte[] buffer = new byte[8192];
            try
            {
                byte[] data;
                do
                {
                    if (udp != null)
                    {
                        IPEndPoint from = null;
                        data = udp.Receive(ref from);
                    }
                    else
                    {
                        data = new byte[tcp.Read(buffer, 0, buffer.Length)];
                        Array.Copy(buffer, data, data.Length);
                    }
                    if (closing)
                    {
                        return;
                    }
                    responseCallback(data);
                } while (data.Length > 0);
            }
            catch (Exception ex)
            {
                if (!closing)
                {
                    Trace(TraceEventType.Information, "ServerConnection read ended: " + ex.Message);
                    responseCallback(new byte[0]);
                }
            }
        }

        private void Trace(TraceEventType type, string message)
        {
            if (traceSource != null)
            {
                traceSource.TraceEvent(type, 0, message);
            }
        }
    }
}
