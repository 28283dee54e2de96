using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Fenvato.Communications.Hosts;
using LcnServers.StandIn;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// Plain-text mode listens for wake-ups on the fixed TCP port 5069 for as long as the handler lives,
    /// so its tests share one handler and run one at a time.
    /// </summary>
    [CollectionDefinition("LCN wake-up port 5069")]
    public class LcnWakeUpPortCollection : ICollectionFixture<LcnPlainHandler>
    {
    }

    public class LcnPlainHandler : IDisposable
    {
        public readonly ConfigServerHandler Handler = new ConfigServerHandler(null, true);

        public void Dispose()
        {
            // Only a timeout shuts the wake-up listeners down, and that frees their port.
            Assert.Equal(ConfigurationErrors.Timeout, LcnConfigurationTests.FetchError(Handler, LcnConfigurationTests.SilentUdpPort(), 100));
            var listener = new TcpListener(IPAddress.Loopback, 5069);
            listener.Start();
            listener.Stop();
        }
    }

    [Collection("LCN wake-up port 5069")]
    public class LcnConfigurationTests
    {
        private readonly ConfigServerHandler handler;

        public LcnConfigurationTests(LcnPlainHandler fixture)
        {
            handler = fixture.Handler;
        }

        [Fact]
        public void ExampleFetchesAndPrintsTheConfigurationInPlainTextMode()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3", "10.1.2.4" }, 3001, new[] { "0A0B0C0D", "1A2B3C4D" }))
            {
                Assert.Equal("Client ID: CID123\nIPC servers: 10.1.2.3, 10.1.2.4 port 3001\nGTID: 0A0B0C0D\nGTID: 1A2B3C4D\n",
                    RunExample("plain 127.0.0.1 " + server.Port + " CID123", 0));
                Assert.Equal("CID123", server.LastClientId);
            }
        }

        [Fact]
        public void WakeUpPacketRaisesItsEvent()
        {
            var woken = new ManualResetEventSlim();
            EventHandler<EventArgs> onWakeUp = (s, e) => woken.Set();
            handler.ConfigWakeUpReceived += onWakeUp;
            try
            {
                using (var client = new TcpClient("127.0.0.1", 5069))
                {
                    client.GetStream().Write(new byte[] { 0x00, 0x08, 0xF1, 0x00, 0, 0, 0, 0 }, 0, 8);
                    Assert.True(woken.Wait(5000));
                }
            }
            finally
            {
                handler.ConfigWakeUpReceived -= onWakeUp;
            }
        }

        [Fact]
        public void TimeoutIsReportedWhenNothingAnswers()
        {
            var other = new ConfigServerHandler(null, true);
            Assert.Equal(ConfigurationErrors.Timeout, FetchError(other, SilentUdpPort(), 300));
        }

        [Fact]
        public void ReplyCutShortIsNotTakenForTheConfiguration()
        {
            // A reply that ends inside option 43, at the length of its first sub-option.
            var reply = new byte[245];
            reply[0] = 2;
            new byte[] { 0x63, 0x82, 0x53, 0x63, 43, 0, 20, 1, 0 }.CopyTo(reply, 236);
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                new Thread(() =>
                {
                    IPEndPoint from = null;
                    server.Receive(ref from);
                    server.Send(reply, reply.Length, from);
                }) { IsBackground = true }.Start();
                var other = new ConfigServerHandler(null, true);
                Assert.Equal(ConfigurationErrors.Timeout, FetchError(other, ((IPEndPoint)server.Client.LocalEndPoint).Port, 1000));
            }
        }

        /// <summary>
        /// Runs examples/LcnConfigFetch as a process of its own and returns what it printed. It runs from a
        /// copy in a temp folder whose LcnConfigFetch.exe.config points the tunnel's "SSL Server Address"/
        /// "SSL Server Port" at the proxy (ElsavanSSLPlugin.dll is loaded from the program's own folder;
        /// the other assemblies come from the tests' folder through MONO_PATH).
        /// </summary>
        internal static string RunExample(string arguments, int proxyPort)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                File.Copy(Path.Combine(bin, "LcnConfigFetch.exe"), Path.Combine(folder, "LcnConfigFetch.exe"));
                File.Copy(Path.Combine(bin, "ElsavanSSLPlugin.dll"), Path.Combine(folder, "ElsavanSSLPlugin.dll"));
                File.WriteAllText(Path.Combine(folder, "LcnConfigFetch.exe.config"), File.ReadAllText(Path.Combine(bin, "LcnConfigFetch.exe.config"))
                    .Replace("\"SSL Server Port\" value=\"8443\"", "\"SSL Server Port\" value=\"" + proxyPort + "\""));
                int exitCode;
                return ChildProcess.Run("mono", "\"" + Path.Combine(folder, "LcnConfigFetch.exe") + "\" " + arguments, out exitCode, "MONO_PATH", bin);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        internal static ConfigurationErrors? FetchError(ConfigServerHandler handler, int port, int timeout)
        {
            ConfigurationErrors? error = null;
            var done = new ManualResetEventSlim();
            EventHandler<ConfigServerHandler.ConfigErrorEventArgs> onError = (s, e) => { error = e.ConfigError; done.Set(); };
            handler.ConfigErrorReceived += onError;
            handler.GetConfigurationAsync("CID123", null, null, IPAddress.Loopback, port, 0, timeout);
            done.Wait(10000);
            handler.ConfigErrorReceived -= onError;
            return error;
        }

        /// <summary>A UDP port on 127.0.0.1 that nothing listens on.</summary>
        internal static int SilentUdpPort()
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            }
        }
    }
}
