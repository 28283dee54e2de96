// Stand-in for the GPDS notification gateway, on 127.0.0.1: a line server. A client sends
// "REGISTER,<ClientID>"; the gateway answers "<ClientID>,<client ip>,<client port>,<process id>,
// <gateway ip>,0" (body 0: registered). Notify sends the same header with the ordinals that have
// new documents as the body.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GpdsServer
{
    public class NotificationGatewayStandIn : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly ConcurrentDictionary<string, TcpClient> _clients = new ConcurrentDictionary<string, TcpClient>();

        public int Port { get; }
        public Action<string> Log { get; set; } = s => { };

        public NotificationGatewayStandIn(int port = 0)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Read(client)) { IsBackground = true }.Start();
            }
        }

        private void Read(TcpClient client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(',');
                    if (fields.Length == 2 && fields[0] == "REGISTER" && fields[1].Length > 0)
                    {
                        _clients[fields[1]] = client;
                        Log($"REGISTER {fields[1]}");
                        Send(fields[1], "0");
                    }
                }
            }
            catch (IOException)
            {
            }
            client.Close();
        }

        /// <summary>Tells a registered client that the given ordinals have documents.</summary>
        public bool Notify(string clientId, params int[] ordinals)
        {
            Log($"NOTIFY {clientId}: {string.Join(",", ordinals)}");
            return Send(clientId, string.Join(",", ordinals));
        }

        private bool Send(string clientId, string body)
        {
            if (!_clients.TryGetValue(clientId, out var client))
            {
                return false;
            }
            var remote = (IPEndPoint)client.Client.RemoteEndPoint;
            var local = (IPEndPoint)client.Client.LocalEndPoint;
            byte[] line = Encoding.ASCII.GetBytes($"{clientId},{remote.Address},{remote.Port},{Process.GetCurrentProcess().Id},{local.Address},{body}\n");
            try
            {
                lock (client)
                {
                    client.GetStream().Write(line, 0, line.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            foreach (var client in _clients.Values)
            {
                client.Close();
            }
        }
    }
}
