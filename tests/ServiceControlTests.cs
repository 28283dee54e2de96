using System;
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
            Assert.Equal("Running|The GPM_Service.exe service entered the Stopped state." + Environment.NewLine +
                         "The GPM_Service.exe service entered the Running state." + Environment.NewLine, RunGpmReset("Running"));
        }

        [Fact]
        public void GpmResetLeavesAStoppedServiceAlone()
        {
            Assert.Equal("Stopped|", RunGpmReset("Stopped"));
        }

        [Fact]
        public void WcfServiceControllerStartsAndStopsOverNetTcp()
        {
            var folder = Environment.GetEnvironmentVariable("SCM_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "scm-standin");
            Directory.CreateDirectory(folder);
            var name = "GPM_Test_" + Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(folder, name), "Stopped");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = "net.tcp://127.0.0.1:" + port + "/ServiceControllerWcfService/";
            var binding = new NetTcpBinding();
            var host = new ServiceHost(typeof(WcfServiceController), new Uri(address));
            host.AddServiceEndpoint(typeof(IServiceController), binding, "");
            host.Open();
            try
            {
                var channelFactory = new ChannelFactory<IServiceController>(binding);
                var serviceController = channelFactory.CreateChannel(new EndpointAddress(address));

                serviceController.Start(name);
                Assert.Equal(ServiceControllerStatus.Running, serviceController.CheckServiceStatus());
                serviceController.Stop();
                Assert.Equal(ServiceControllerStatus.Stopped, serviceController.CheckServiceStatus());
                channelFactory.Close();
            }
            finally
            {
                host.Close();
                File.Delete(Path.Combine(folder, name));
                File.Delete(Path.Combine(folder, name + ".log"));
            }
        }
    }
}
