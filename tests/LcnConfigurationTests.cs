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
            // Only a timeout shuts the wake-up listeners down.
            Assert.Equal(ConfigurationErrors.Timeout, LcnConfigurationTests.FetchError(Handler, LcnConfigurationTests.SilentUdpPort(), 100));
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
        public void PlainTextFetchIsParsedIntoIpcServersAndGtids()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3", "10.1.2.4" }, 3001, new[] { "0A0B0C0D", "1A2B3C4D" }))
            {
                BOOTPConfigurationInfo config = Fetch(handler, server.Port);

                Assert.Equal("CID123", server.LastClientId);
                Assert.Equal(new[] { "10.1.2.3", "10.1.2.4" }, config.ipcList);
                Assert.Equal("3001", config.ipcPort);
                Assert.Equal(new[] { "0A0B0C0D", "1A2B3C4D" }, Array.ConvertAll(config.gtidList, g => g.ToString()));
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

        internal static BOOTPConfigurationInfo Fetch(ConfigServerHandler handler, int port)
        {
            BOOTPConfigurationInfo config = null;
            var done = new ManualResetEventSlim();
            EventHandler<ConfigServerHandler.ConfigEventArgs> onConfig = (s, e) => { config = e.Config; done.Set(); };
            handler.ConfigReceived += onConfig;
            handler.GetConfigurationAsync("CID123", null, null, IPAddress.Loopback, port, 0, 5000);
            done.Wait(10000);
            handler.ConfigReceived -= onConfig;
            Assert.NotNull(config);
            return config;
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
