// Console host of the LCN stand-ins: an LCN configuration server (UDP) and an SSL tunnel proxy on
// 127.0.0.1, serving the configuration given on the command line until Enter, end of input, Ctrl+C
// or SIGTERM, and then taking the test certificate out of the user's trusted roots again.
// Usage: LcnServers.StandIn.exe <IPC addresses, comma-separated> <IPC port> <GTIDs, comma-separated>
//        <user> <password> [configPort=6767] [proxyPort=8443]
using System;
using System.Threading;
#if UNIX
using Mono.Unix;
using Mono.Unix.Native;
#endif

namespace LcnServers.StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("usage: LcnServers.StandIn.exe <IPC addresses> <IPC port> <GTIDs> <user> <password> [configPort] [proxyPort]");
                return;
            }
            string[] ipcServers = args[0].Split(',');
            int ipcPort = int.Parse(args[1]);
            string[] gtids = args[2].Split(',');
            string user = args[3];
            string password = args[4];
            int configPort = args.Length > 5 ? int.Parse(args[5]) : 6767;
            int proxyPort = args.Length > 6 ? int.Parse(args[6]) : 8443;

            var stop = new ManualResetEvent(false);
            new Thread(() => { Console.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
#if UNIX
            new Thread(() => { UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) }); stop.Set(); }) { IsBackground = true }.Start();
#else
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
#endif

            SslTunnelProxy.TrustCertificate();
            using (var config = new LcnConfigServer(ipcServers, ipcPort, gtids, configPort))
            using (var proxy = new SslTunnelProxy(user, password, proxyPort))
            {
                Console.WriteLine("LCN config server on 127.0.0.1:" + config.Port + " (UDP)");
                Console.WriteLine("SSL tunnel proxy on 127.0.0.1:" + proxy.Port + " (user " + user + "), test certificate trusted for this user");
                stop.WaitOne();
            }
            SslTunnelProxy.TrustCertificate(false);
            Console.WriteLine("Stopped; test certificate no longer trusted");
        }
    }
}
