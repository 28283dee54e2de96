// Stand-in for the LCN configuration server, which can't be had here. It listens for UDP on
// 127.0.0.1 and answers the BOOTP-style configuration request ConfigServerHandler sends with a reply
// built from the IPC servers, IPC port and GTIDs it is given, in the form ConfigServerHandler reads.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LcnServers.StandIn
{
    public class LcnConfigServer : IDisposable
    {
        private readonly UdpClient udp;
        private readonly string[] ipcServers;
        private readonly int ipcPort;
        private readonly string[] gtids;

        /// <param name="ipcServers">IPv4 addresses of the IPC servers</param>
        /// <param name="ipcPort">IPC port</param>
        /// <param name="gtids">GTIDs as 8 hex digits</param>
        /// <param name="port">UDP port to listen on, 0 for a free one</param>
        public LcnConfigServer(string[] ipcServers, int ipcPort, string[] gtids, int port = 0)
        {
            this.ipcServers = ipcServers;
            this.ipcPort = ipcPort;
            this.gtids = gtids;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)udp.Client.LocalEndPoint).Port;

        /// <summary>Client ID of the last request answered.</summary>
        public string LastClientId { get; private set; }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] reply = Answer(udp.Receive(ref from));
                    if (reply != null)
                    {
                        udp.Send(reply, reply.Length, from);
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        /// <summary>
        /// The reply to a configuration request (op 1, cookie 63 72 54 63 at 236, option 61 with the
        /// client ID at 240), or null for anything else: op 2, the DHCP cookie at 236, then option 43
        /// with sub-options 1 (IPC addresses), 2 (IPC port) and 151 (GTIDs), each a code byte and a
        /// 2-byte length, and an end byte.
        /// </summary>
        private byte[] Answer(byte[] request)
        {
            if (request.Length < 244 || request[0] != 1 || request[236] != 0x63 || request[237] != 0x72
                || request[238] != 0x54 || request[239] != 0x63 || request[240] != 61 || request[241] < 2
                || 243 + request[241] - 1 > request.Length)
            {
                return null;
            }
            LastClientId = Encoding.ASCII.GetString(request, 243, request[241] - 1);

            var ipcBytes = new List<byte>();
            foreach (string ipc in ipcServers)
            {
                ipcBytes.AddRange(IPAddress.Parse(ipc).GetAddressBytes());
            }
            var gtidBytes = new List<byte>();
            foreach (string gtid in gtids)
            {
                for (int i = 0; i < 8; i += 2)
                {
                    gtidBytes.Add(Convert.ToByte(gtid.Substring(i, 2), 16));
                }
            }
            var config = new List<byte>();
            AddOption(config, 1, ipcBytes.ToArray());
            AddOption(config, 2, new[] { (byte)(ipcPort >> 8), (byte)ipcPort });
            AddOption(config, 151, gtidBytes.ToArray());

            var reply = new List<byte>(new byte[236]);
            reply[0] = 2;
            for (int i = 4; i < 8; i++)
            {
                reply[i] = request[i]; // transaction id
            }
            reply.AddRange(new byte[] { 0x63, 0x82, 0x53, 0x63 });
            AddOption(reply, 43, config.ToArray());
            reply.Add(0xFF);
            return reply.ToArray();
        }

        private static void AddOption(List<byte> to, byte code, byte[] data)
        {
            to.Add(code);
            to.Add((byte)(data.Length >> 8));
            to.Add((byte)data.Length);
            to.AddRange(data);
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
