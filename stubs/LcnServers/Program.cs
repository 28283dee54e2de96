// Console host of the LCN stand-ins: an LCN configuration server (UDP) and an SSL tunnel proxy on
// 127.0.0.1, serving a fixed sample configuration until Enter is pressed.
// Usage: LcnServers.StandIn.exe [configPort=6767] [proxyPort=8443] [user=LCNUSER] [password=secret]
using System;
using System.Threading;

namespace LcnServers.StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int configPort = args.Length > 0 ? int.Parse(args[0]) : 6767;
            int proxyPort = args.Length > 1 ? int.Parse(args[1]) : 8443;
            string user = args.Length > 2 ? args[2] : "LCNUSER";
            string password = args.Length > 3 ? args[3] : "secret";

            SslTunnelProxy.TrustCertificate();
            using (var config = new LcnConfigServer(new[] { "10.1.2.3", "10.1.2.4" }, 3001, new[] { "0A0B0C0D", "1A2B3C4D" }, configPort))
            using (var proxy = new SslTunnelProxy(user, password, proxyPort))
            {
                Console.WriteLine("LCN config server on 127.0.0.1:" + config.Port + " (UDP)");
                Console.WriteLine("SSL tunnel proxy on 127.0.0.1:" + proxy.Port + " (user " + user + "), test certificate trusted for this user");
                if (Console.IsInputRedirected)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
                Console.ReadLine();
            }
            SslTunnelProxy.TrustCertificate(false);
        }
    }
}
