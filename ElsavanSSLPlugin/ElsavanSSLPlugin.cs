/*
 * Adapts ElsavanSSLTunnel to the communications plug-in interface. Connect passes two private
 * callbacks to the tunnel, and these re-raise received data and disconnection as this object's
 * events. Connected is raised only when the tunnel reports a successful connection.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Security;
using Fenvato.Communications.Transport.Interface;

namespace Fenvato.Communications.Transport
{
    /// <summary>
    /// The communications plug-in of ElsavanSSLPlugin.dll: connects, sends and receives through the
    /// Elsavan SSL tunnel.
    /// </summary>
    [CommunicationsPlugin]
    public class ElsavanSSLPlugin : ICommunicationsPlugin
    {
        private readonly ElsavanSSLTunnel tunnel;

        public ElsavanSSLPlugin(bool isUdp, TraceSource traceSource, bool forcePlainText)
        {
            tunnel = new ElsavanSSLTunnel(traceSource, isUdp, forcePlainText);
        }

        public bool ConnectToServer(string ClientID, IPEndPoint endpoint, SecureString username, SecureString password)
        {
            // The tunnel calls Tunnel_DataReceived for each block read and Tunnel_Disconnected
            // when the link ends.
            bool connected = tunnel.Connect(ClientID, username, password, endpoint, Tunnel_DataReceived, Tunnel_Disconnected);
            if (connected && Connected != null)
            {
                Connected(this, EventArgs.Empty);
            }
            return connected;
        }

        public bool SendAsync(string data)
        {
            // Returns the tunnel's result; no event is raised for a failed send.
            return tunnel.Send(data);
        }

        public bool SendAsync(byte[] data)
        {
            return tunnel.Send(data);
        }

        public void DisconnectFromServer()
        {
            tunnel.Disconnect();
        }

        public void Dispose()
        {
            // Disposing only disconnects, so the tunnel may raise Disconnected.
            DisconnectFromServer();
        }

        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler<DataEventArgs> DataReceived;

        private void Tunnel_DataReceived(byte[] data)
        {
            if (DataReceived != null)
            {
                // Wraps the raw bytes unchanged in DataEventArgs.
                DataReceived(this, new DataEventArgs(data));
            }
        }

        private void Tunnel_Disconnected()
        {
            if (Disconnected != null)
            {
                Disconnected(this, EventArgs.Empty);
            }
        }
    }
}
