using System;
using System.IO;
using System.Net;
using System.Threading;
using Fenvato.Communications.Hosts;
using LcnServers.StandIn;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class LcnSslConfigurationTests
    {
        [Fact]
        public void FetchThroughTheSslPluginAndProxyIsParsed()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3", "10.1.2.4" }, 3001, new[] { "0A0B0C0D", "1A2B3C4D" }))
            using (var proxy = new SslTunnelProxy("LCNUSER", "secret"))
            {
                Assert.Equal("10.1.2.3,10.1.2.4 3001 0A0B0C0D,1A2B3C4D", SslFetch.Run(proxy.Port, server.Port, "secret"));
                Assert.Equal("CID123", server.LastClientId);
            }
        }

        [Fact]
        public void LoginRefusedByTheProxyIsReportedAsAccessDenied()
        {
            using (var server = new LcnConfigServer(new[] { "10.1.2.3" }, 3001, new[] { "0A0B0C0D" }))
            using (var proxy = new SslTunnelProxy("LCNUSER", "secret"))
            {
                Assert.Equal("AccessDenied", SslFetch.Run(proxy.Port, server.Port, "wrong"));
            }
        }
    }

    /// <summary>
    /// Fetches in SSL mode in an application domain of its own, whose configuration file points the
    /// tunnel's "SSL Server Address"/"SSL Server Port" settings at the proxy (Mono reads a program's
    /// settings once). Its assemblies are shadow-copied, so that ElsavanSSLPlugin.dll, which other
    /// tests load in this domain, is loaded afresh there.
    /// </summary>
    public class SslFetch : MarshalByRefObject
    {
        public static string Run(int proxyPort, int serverPort, string password)
        {
            SslTunnelProxy.TrustCertificate();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "ssl.config");
            File.WriteAllText(file, "<configuration><appSettings><add key=\"SSL Server Address\" value=\"localhost\" />"
                + "<add key=\"SSL Server Port\" value=\"" + proxyPort + "\" /></appSettings></configuration>");
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = file,
                ShadowCopyFiles = "true",
                CachePath = folder
            };
            AppDomain domain = AppDomain.CreateDomain("LcnSsl" + proxyPort, null, setup);
            try
            {
                var fetch = (SslFetch)domain.CreateInstanceAndUnwrap(typeof(SslFetch).Assembly.FullName, typeof(SslFetch).FullName);
                return fetch.Fetch(serverPort, password);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        public string Fetch(int serverPort, string password)
        {
            string result = null;
            var done = new ManualResetEventSlim();
            var handler = new ConfigServerHandler(null, false);
            handler.ConfigReceived += (s, e) =>
            {
                result = string.Join(",", e.Config.ipcList) + " " + e.Config.ipcPort + " " + string.Join(",", Array.ConvertAll(e.Config.gtidList, g => g.ToString()));
                done.Set();
            };
            handler.ConfigErrorReceived += (s, e) => { result = e.ConfigError.ToString(); done.Set(); };
            handler.GetConfigurationAsync("00CID123", new NetworkCredential("", "LCNUSER").SecurePassword, new NetworkCredential("", password).SecurePassword,
                IPAddress.Loopback, serverPort, 0, 5000);
            done.Wait(10000);
            return result;
        }
    }
}
