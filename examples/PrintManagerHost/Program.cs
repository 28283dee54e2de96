using System;
using System.IO;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;

namespace PrintManagerHost
{
    /// <summary>
    /// PrintManagerHost.exe [run [folder]]                 start the hosts, run until Enter
    /// PrintManagerHost.exe print device file [folder]     send a file to one device
    /// PrintManagerHost.exe test device [folder]           test print on one device
    /// device is a Driver.Config section name or ordinal; folder holds Host.Config and
    /// Driver.Config (default: the PrintManagerHost folder beside this program).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var verb = args.Length > 0 ? args[0] : "run";
            var argumentCount = verb == "print" ? 3 : verb == "test" ? 2 : verb == "run" ? 1 : -1;
            if (argumentCount < 0 || args.Length > argumentCount + 1 || (verb != "run" && args.Length < argumentCount))
            {
                Console.WriteLine("usage: PrintManagerHost.exe [run [folder]] | print device file [folder] | test device [folder]");
                return 2;
            }
            var folder = args.Length > argumentCount ? args[argumentCount] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintManagerHost");
            Console.WriteLine("configuration: " + Path.GetFullPath(folder));
            using (var host = new PluginHost(folder, Console.Out))
            try
            {
                switch (verb)
                {
                    case "print":
                        var written = host.Print(args[1], args[2]);
                        var completed = written as DeviceWriteSuccessEventArgs;
                        var failed = written as DeviceWriteErrorEventArgs;
                        Console.WriteLine(completed != null ? "write OK: " + (completed.AnswerBack?.HostAnswerBack ?? completed.HostAnswerback)
                            : failed != null ? "write failed: " + (failed.AnswerBack?.HostAnswerBack ?? failed.HostAnswerback) + " " + failed.ErrorText
                            : "no write result from the device");
                        return completed != null ? 0 : 1;
                    case "test":
                        var tested = host.Test(args[1]);
                        var testOk = tested != null && tested.HostAnswerback != HostAnswerback.TransactionFailed && tested.HostAnswerback != HostAnswerback.Fail;
                        Console.WriteLine(tested == null ? "no test result from the device" : (testOk ? "test OK: " : "test failed: ") + tested.HostAnswerback + " " + tested.ErrorMessage);
                        return testOk ? 0 : 1;
                    default:
                        host.Start();
                        Console.WriteLine($"{host.Hosts.Count} host(s), {host.Devices.Count} device(s); press Enter to stop");
                        Console.ReadLine();
                        return 0;
                }
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
                return 2;
            }
        }
    }
}
