// Example: fetches the LCN configuration with ConfigServerHandler and prints it.
// Usage: LcnConfigFetch.exe plain|ssl <config server address> <config server port> <client id> [user] [password]
// In ssl mode the request goes through ElsavanSSLPlugin.dll to the SSL server named in App.config.
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using Fenvato.Communications.Hosts;

namespace LcnConfigFetch
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool plain = args[0] == "plain";
            var done = new ManualResetEvent(false);
            int exitCode = 1;
            var handler = new ConfigServerHandler(new TraceSource("LcnConfigFetch"), plain);
            handler.ConfigReceived += (s, e) =>
            {
                Console.WriteLine("Client ID: " + e.Config.clientId);
                Console.WriteLine("IPC servers: " + string.Join(", ", e.Config.ipcList) + " port " + e.Config.ipcPort);
                foreach (Gtid gtid in e.Config.gtidList)
                {
                    Console.WriteLine("GTID: " + gtid);
                }
                exitCode = 0;
                done.Set();
            };
            handler.ConfigErrorReceived += (s, e) =>
            {
                Console.WriteLine("Configuration error: " + e.ConfigError);
                done.Set();
            };

            handler.GetConfigurationAsync(args[3], args.Length > 4 ? args[4].ToSecure() : null, args.Length > 5 ? args[5].ToSecure() : null,
                IPAddress.Parse(args[1]), int.Parse(args[2]), 0, 10000);
            if (!done.WaitOne(15000))
            {
                Console.WriteLine("No answer");
            }
            // The wake-up listeners of plain mode run until the process ends.
            Environment.Exit(exitCode);
            return exitCode;
        }
    }
}
