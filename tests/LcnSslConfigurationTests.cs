/*
 * Runs the LcnConfigFetch example in ssl mode against a local LCN configuration server and an SSL
 * tunnel proxy, checking what it prints on success, a refused login and an unreachable proxy. The
 * constructor trusts the proxy's certificate before each test and Dispose withdraws that trust
 * after it.
 */
using System.Net;
using System.Net.Sockets;
using LcnServers.StandIn;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class LcnSslConfigurationTests : System.IDisposable
    {
        public LcnSslConfigurationTests()
        {
            SslTunnelProxy.TrustCertificate();
        }

        public void Dispose()
        {
            SslTunnelProxy.TrustCertificate(false);
        }

        [Fact]
        public void ExampleFetchesAndPrintsTheConfigurationThroughTheSslPluginAndProxy()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3", "10.1.2.4" }, 3001, new[] { "0A0B0C0D", "1A2B3C4D" }))
            using (var proxy = new SslTunnelProxy("LCNUSER", "secret"))
            {
                // The example prints the client ID as given, "00CID123", while the server records
                // "CID123": the leading "00" does not reach it.
                Assert.Equal("Client ID: 00CID123\nIPC servers: 10.1.2.3, 10.1.2.4 port 3001\nGTID: 0A0B0C0D\nGTID: 1A2B3C4D\n",
                    LcnConfigurationTests.RunExample("ssl 127.0.0.1 " + server.Port + " 00CID123 LCNUSER secret", proxy.Port));
                Assert.Equal("CID123", server.LastClientId);
            }
        }

        [Fact]
        public void LoginRefusedByTheProxyIsReportedAsAccessDenied()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3" }, 3001, new[] { "0A0B0C0D" }))
            using (var proxy = new SslTunnelProxy("LCNUSER", "secret"))
            {
                Assert.Equal("Configuration error: AccessDenied\n",
                    LcnConfigurationTests.RunExample("ssl 127.0.0.1 " + server.Port + " 00CID123 LCNUSER wrong", proxy.Port));
            }
        }

        [Fact]
        public void ProxyThatCannotBeReachedIsReportedAsATimeout()
        {
            // Binding port 0 and stopping again yields a port nothing listens on, so the tunnel
            // cannot connect and the example reports Timeout.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.Equal("Configuration error: Timeout\n",
                LcnConfigurationTests.RunExample("ssl 127.0.0.1 6767 00CID123 LCNUSER secret", closedPort));
        }
    }
}
