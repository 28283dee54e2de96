// Console front of the GPDS stand-ins (see GpdsServiceStandIn and NotificationGatewayStandIn).
//   GpdsServer.exe [--http PORT] [--npg PORT] [--temp PASSWORD] [QUEUE=FILE ...]
// then reads commands from standard input:
//   doc QUEUE FILE          queue a file's bytes on QUEUE (ClientID + ordinal as three digits)
//   text QUEUE TEXT         queue a text document
//   notify CLIENTID 1,2     tell a registered client that ordinals 1 and 2 have documents
//   quit
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace GpdsServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int httpPort = 8090, npgPort = 8091;
            string temporary = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--http": httpPort = int.Parse(args[++i]); break;
                    case "--npg": npgPort = int.Parse(args[++i]); break;
                    case "--temp": temporary = args[++i]; break;
                }
            }
            Action<string> log = s => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
            using (var services = new GpdsServiceStandIn(httpPort) { Log = log })
            using (var gateway = new NotificationGatewayStandIn(npgPort) { Log = log })
            {
                if (temporary != null)
                {
                    services.TemporaryPassword = temporary;
                }
                foreach (var pair in args.Where(a => a.Contains("=")).Select(a => a.Split(new[] { '=' }, 2)))
                {
                    services.Enqueue(pair[0], File.ReadAllBytes(pair[1]));
                }
                log($"GPDS services at {services.BaseAddress}/B2BGateway/service/, notification gateway at 127.0.0.1:{gateway.Port}");

                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        if (words.Length == 3 && words[0] == "doc") services.Enqueue(words[1], File.ReadAllBytes(words[2]));
                        else if (words.Length == 3 && words[0] == "text") services.Enqueue(words[1], words[2]);
                        else if (words.Length == 3 && words[0] == "notify") gateway.Notify(words[1], words[2].Split(',').Select(int.Parse).ToArray());
                        else if (words.Length > 0) log("commands: doc QUEUE FILE | text QUEUE TEXT | notify CLIENTID ORDINALS | quit");
                    }
                    catch (Exception ex)
                    {
                        log(ex.Message);
                    }
                }
                // Without a console (standard input closed) keep serving until stopped.
                if (line == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            return 0;
        }
    }
}
