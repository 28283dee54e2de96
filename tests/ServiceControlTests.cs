/*
 * Checks GPMReset and the WCF service controller against services represented as files in the
 * folder named by SCM_STANDIN_DIR: a file named after the service holds its status, and a ".log"
 * file beside it collects state-change lines. GPMReset runs as a separate mono process with that
 * variable set, while the controller is hosted in-process on net.tcp and called through a channel,
 * so its failures arrive as FaultException<ServiceFaultException>.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceProcess;
using Fenvato.PrintManager.ServiceControllerWcfService;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class ServiceControlTests
    {
        /// <summary>
        /// Writes the given status into GPM_Service.exe in a new folder, runs GPMReset on it,
        /// requires exit code 0, and returns "status|log", e.g. "Stopped|" when no log was written.
        /// </summary>
        private static string RunGpmReset(string status)
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "GPM_Service.exe"), status);
            int exitCode;
            ChildProcess.Run("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GPMReset.exe") + "\"", out exitCode, "SCM_STANDIN_DIR", folder);
            Assert.Equal(0, exitCode);
            var log = Path.Combine(folder, "GPM_Service.exe.log");
            return File.ReadAllText(Path.Combine(folder, "GPM_Service.exe")).Trim() + "|" + (File.Exists(log) ? File.ReadAllText(log) : "");
        }

        [Fact]
        public void GpmResetRestartsARunningService()
        {
            // A running service is stopped and then started again, so its log has both lines and
            // its final status is Running.
            Assert.Equal("Running|The GPM_Service.exe service entered the Stopped state." + Environment.NewLine +
                         "The GPM_Service.exe service entered the Running state." + Environment.NewLine, RunGpmReset("Running"));
        }

        [Fact]
        public void GpmResetLeavesAStoppedServiceAlone()
        {
            // A stopped service keeps its status and gets no log.
            Assert.Equal("Stopped|", RunGpmReset("Stopped"));
        }

        [Fact]
        public void GpmResetStopsEveryRunningMonitor()
        {
            // Two native processes named as the monitor (GPMReset finds them by name): a copy of
            // sleep. GPMReset must stop both and return; the relaunched copy exits at once.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "GPM_Service.exe"), "Stopped");
            var monitor = Path.Combine(folder, "Fenvato.PrintManager.TPMServiceMonitor");
            // A copy of sleep under the monitor's process name; each copy runs 60 s unless
            // stopped.
            File.Copy("/bin/sleep", monitor);
            var monitors = new[] { Process.Start(monitor, "60"), Process.Start(monitor, "60") };
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GPMReset.exe") + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["SCM_STANDIN_DIR"] = folder;
            using (var reset = Process.Start(info))
            {
                try
                {
                    Assert.True(reset.WaitForExit(20000));
                    // Both copies must end within 5 s of GPMReset exiting, well short of their 60
                    // s sleep.
                    Assert.All(monitors, m => Assert.True(m.WaitForExit(5000)));
                }
                finally
                {
                    // Kills whatever is left so a failed assertion leaves no processes behind.
                    if (!reset.HasExited) { reset.Kill(); }
                    foreach (var m in monitors) { if (!m.HasExited) { m.Kill(); } }
                }
            }
        }

        /// <summary>
        /// Hosts the controller on a free net.tcp port as the tray monitor does, and calls it
        /// through a channel.
        /// </summary>
        private static void OverNetTcp(Action<IServiceController> use)
        {
            // Binding port 0 picks a free port; the listener is stopped so the service host can
            // bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = "net.tcp://127.0.0.1:" + port + "/ServiceControllerWcfService/";
            var binding = new NetTcpBinding();
            var host = new ServiceHost(typeof(WcfServiceController), new Uri(address));
            // Empty relative address: the endpoint sits at the base address, which the channel
            // below targets.
            host.AddServiceEndpoint(typeof(IServiceController), binding, "");
            host.Open();
            try
            {
                var channelFactory = new ChannelFactory<IServiceController>(binding);
                use(channelFactory.CreateChannel(new EndpointAddress(address)));
                // The factory closes after the calls; the finally closes the host even when a call
                // or assertion throws.
                channelFactory.Close();
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void WcfServiceControllerStartsAndStopsOverNetTcp()
        {
            // The status file goes to the folder named by SCM_STANDIN_DIR, or a temp "scm-standin"
            // folder when it is unset.
            var folder = Environment.GetEnvironmentVariable("SCM_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "scm-standin");
            Directory.CreateDirectory(folder);
            // A unique name keeps parallel or repeated runs from sharing a status file.
            var name = "GPM_Test_" + Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(folder, name), "Stopped");
            try
            {
                OverNetTcp(serviceController =>
                {
                    serviceController.Start(name);
                    Assert.Equal(ServiceControllerStatus.Running, serviceController.CheckServiceStatus());
                    // Stop and CheckServiceStatus take no name; the test expects them to act on
                    // the service given to Start.
                    serviceController.Stop();
                    Assert.Equal(ServiceControllerStatus.Stopped, serviceController.CheckServiceStatus());
                });
            }
            finally
            {
                // Removes the status file and the log that the state changes wrote.
                File.Delete(Path.Combine(folder, name));
                File.Delete(Path.Combine(folder, name + ".log"));
            }
        }

        [Fact]
        public void WcfServiceControllerReportsFailuresAsDeclaredFaults()
        {
            OverNetTcp(serviceController =>
            {
                // No stand-in file for this name: every call fails with the declared fault, the
                // status query included, and the channel stays usable for the next call.
                var name = "GPM_Missing_" + Guid.NewGuid().ToString("N");
                var started = Assert.Throws<FaultException<ServiceFaultException>>(() => serviceController.Start(name));
                // The fault's detail names the service that could not be found.
                Assert.Contains(name, started.Detail.ErrorDetails);
                Assert.Throws<FaultException<ServiceFaultException>>(() => serviceController.Stop());
                Assert.Throws<FaultException<ServiceFaultException>>(() => serviceController.Pause());
                Assert.Throws<FaultException<ServiceFaultException>>(() => serviceController.Resume());
                Assert.Throws<FaultException<ServiceFaultException>>(() => serviceController.CheckServiceStatus());
            });
        }
    }
}
