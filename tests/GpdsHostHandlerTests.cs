/*
 * Drives a GPDS host handler through a PluginHost that reads a Host.Config and a Driver.Config
 * written into a fresh temp folder, with a GPDS service object and a notification gateway object
 * listening locally. Each test queues documents, starts the host or handler, then polls for the
 * answerbacks the service object records and for lines the host prints to a StringWriter. Every
 * test instance gets its own client ID, folder, service and gateway, so no state crosses tests.
 * Dispose tears down whatever was started before the gateway, the service and the folder.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.HostHandlers.Interfaces;
using GpdsServer;
using PrintManagerHost;
using Xunit;
using GpdsHandler = Fenvato.Communications.Hosts.GpdsWebServicesHostHandler;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// The GPDS host handler against the GPDS and notification gateway stand-ins, joined to NULL
    /// devices (ordinals 1 and 2) by the example host from a Host.Config and a Driver.Config.
    /// </summary>
    [Collection("GPDS inhibit flag")]
    public class GpdsHostHandlerTests : IDisposable
    {
        private readonly GpdsServiceStandIn _services = new GpdsServiceStandIn();
        private readonly NotificationGatewayStandIn _gateway = new NotificationGatewayStandIn();
        /// <summary>
        /// "T" plus five upper-case hex digits, e.g. "T1A2B3"; queue names are this ID plus a
        /// three-digit ordinal, so "T1A2B3002" feeds ordinal 2.
        /// </summary>
        private readonly string _clientId = "T" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpperInvariant();
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// Everything the host prints lands here, and Printed searches it.
        /// </summary>
        private readonly StringWriter _output = new StringWriter();
        /// <summary>
        /// Holds the one disposable a test started, either the PluginHost or a bare handler, so
        /// Dispose can stop it.
        /// </summary>
        private IDisposable _started;

        /// <summary>
        /// One host section's keys; ClientID defaults to this test's ID, and the service address
        /// and notify port point at this test's local objects.
        /// </summary>
        private NameValueCollection Settings(string tempName, string clientId = null) => new NameValueCollection
        {
            { "Type", "NPG" }, { "Assembly", "GpdsWebServicesHostHandler.dll" }, { "ClientID", clientId ?? _clientId }, { "Service Address", _services.BaseAddress },
            { "NotifyProxyServerAddress", "127.0.0.1" }, { "NotifyProxyServerPort", _gateway.Port.ToString() }, { "TempName", tempName },
        };

        /// <summary>
        /// Driver.Config always lists NULL-1 and NULL-2; Host.Config lists "GPDS" and, when
        /// otherClientId is given, a second host "GPDS-&lt;id&gt;" with that client ID.
        /// </summary>
        private PluginHost StartHost(string tempName = "", string otherClientId = null)
        {
            WriteConfig("Driver.Config", "DeviceDrivers", new[] { "1", "2" }.Select(o =>
                ("NULL-" + o, new NameValueCollection { { "Type", "NULL" }, { "Ordinal", o }, { "Driver", "Fenvato.PrintManager.NULLDriver.dll" } })).ToArray());
            var hosts = new[] { ("GPDS", Settings(tempName)), ("GPDS-" + otherClientId, Settings(tempName, otherClientId)) };
            // Both entries are always built; with no other client ID only the first is written, so
            // the "GPDS-" entry is dropped.
            WriteConfig("Host.Config", "HostHandlers", hosts.Take(otherClientId == null ? 1 : 2).ToArray());
            var host = new PluginHost(_folder, _output);
            // Stored before Start so Dispose still stops the host if Start throws.
            _started = host;
            host.Start();
            return host;
        }

        /// <summary>
        /// Declares each section under the group with the configuration type, then writes its keys
        /// as add elements; ("NULL-1", {Type=NULL}) gives &lt;NULL-1&gt;&lt;add key="Type"
        /// value="NULL" /&gt;&lt;/NULL-1&gt;.
        /// </summary>
        private void WriteConfig(string file, string group, params (string Name, NameValueCollection Settings)[] sections)
        {
            const string type = "Fenvato.PrintManager.Configuration.PrintManagerConfigurationSection, Fenvato.PrintManager.Configuration";
            File.WriteAllText(Path.Combine(_folder, file), $"<configuration><configSections><sectionGroup name=\"{group}\">"
                + string.Concat(sections.Select(s => $"<section name=\"{s.Name}\" type=\"{type}\" />")) + $"</sectionGroup></configSections><{group}>"
                + string.Concat(sections.Select(s => $"<{s.Name}>" + string.Concat(s.Settings.AllKeys.Select(k => $"<add key=\"{k}\" value=\"{s.Settings[k]}\" />")) + $"</{s.Name}>"))
                + $"</{group}></configuration>");
        }

        /// <summary>
        /// Polls up to 400 times at 50 ms, about 20 s, then checks once more so the result reflects
        /// the state at the end.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 400 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        private int AnswerbackCount()
        {
            // The count is read under a lock on the list, as the tests' other reads of the whole
            // list are.
            lock (_services.Answerbacks) return _services.Answerbacks.Count;
        }

        private bool Printed(string text) => _output.ToString().Contains(text);

        [Fact]
        public void QueuedDocumentsReachTheDeviceOfTheirOrdinalAndAreAnsweredBack()
        {
            // Queued before the host starts, so the first queue read must find it; the return
            // value is the document's TCN.
            string first = _services.Enqueue(_clientId + "002", "TICKET 1");
            StartHost();

            // The account still has its temporary password: registration answers 401, the handler
            // sets its own password and reads the queues.
            Assert.True(WaitFor(() => AnswerbackCount() == 1));
            Assert.Contains(_clientId, _services.PasswordChanges);
            Assert.True(Printed("NULL-2 WriteCompleted OriginatingHost=GPDS"));
            // Only the device whose ordinal matches the queue suffix prints.
            Assert.False(Printed("NULL-1 WriteCompleted"));
            var answerback = _services.Answerbacks[0];
            Assert.Equal(new[] { _clientId + "002", first, "A", "GOOD" }, new[] { answerback.QueueName, answerback.Tcn, answerback.ResponseCode, answerback.Text });
            // The next read found the queue empty (NOT_FOUND).
            Assert.True(WaitFor(() => Printed("GPDS OrdinalStatusResponse Ordinal=2 Value=Empty")));

            // A notification names the ordinal of a new document.
            string second = _services.Enqueue(_clientId + "001", Encoding.ASCII.GetBytes("TICKET 2"));
            // The notification carries only the client ID and ordinal; the handler must read queue
            // "001" itself.
            Assert.True(_gateway.Notify(_clientId, 1));
            Assert.True(WaitFor(() => AnswerbackCount() == 2));
            Assert.True(Printed("NULL-1 WriteCompleted OriginatingHost=GPDS"));
            Assert.Equal(second, _services.Answerbacks[1].Tcn);
            // The answered document has left the queue.
            Assert.Equal(0, _services.Count(_clientId + "001"));
        }

        [Fact]
        public void TwoHostsShareTheDevicesAndEachJobIsAnsweredToItsOwnHost()
        {
            // Same suffix with a different first letter, so the two hosts read disjoint queues.
            string other = "U" + _clientId.Substring(1);
            // Two documents per client on ordinals 1 and 2, keyed by queue name with their TCNs.
            var queued = new[] { _clientId + "001", other + "001", other + "002", _clientId + "002" }.ToDictionary(q => q, q => _services.Enqueue(q, "TICKET " + q));
            StartHost("", other);

            Assert.True(WaitFor(() => AnswerbackCount() == 4));
            // A notification for ordinal 3, which has no device: the document is answered as failed.
            queued.Add(other + "003", _services.Enqueue(other + "003", "TICKET"));
            Assert.True(_gateway.Notify(other, 3));
            // ">=" here and Distinct below let the same answerback be recorded more than once
            // without failing the test.
            Assert.True(WaitFor(() => AnswerbackCount() >= 5));
            lock (_services.Answerbacks)
            {
                // Expected lines such as "<id>003 <tcn> F" for the ordinal with no device and "A"
                // for every other queue.
                Assert.Equal(queued.Select(q => $"{q.Key} {q.Value} {(q.Key.EndsWith("3") ? "F" : "A")}").OrderBy(a => a),
                    _services.Answerbacks.Select(a => $"{a.QueueName} {a.Tcn} {a.ResponseCode}").Distinct().OrderBy(a => a));
            }
            Assert.True(Printed("NULL-1 WriteCompleted OriginatingHost=GPDS-" + other));
        }

        [Fact]
        public void RefusedPasswordChangeReportsAccessDeniedAndReadsNoQueue()
        {
            _services.Enqueue(_clientId + "001", "TICKET");
            var host = StartHost("not-the-temporary-password");

            Assert.True(WaitFor(() => Printed("GPDS ConnectFailed Error=AccessDenied")));
            // Hosts is keyed by the section name from Host.Config.
            Assert.Equal("Security Reset Required", host.Hosts["GPDS"].StatusText);
            Assert.Empty(_services.PasswordChanges);
            // Neither password change nor queue read happened: the document is still queued.
            Assert.Equal(1, _services.Count(_clientId + "001"));
        }

        [Fact]
        public void FailedPrintIsAnsweredBackAsFailureAndInhibitsTheQueue()
        {
            // The NULL device never fails: here the handler meets a device that does.
            _services.Enqueue(_clientId + "001", "TICKET");
            // Built without a PluginHost, so this test itself answers data events; TempName is
            // null here.
            var handler = new GpdsHandler(Settings(null));
            _started = handler;
            // Every document is failed at once, which the service records as response "F" with
            // text "BAD".
            handler.AsyncDataFromHost += (s, e) => handler.FinalizeTransaction(e.TargetOrdinal, HostAnswerback.Fail, "NULL");
            handler.SetValidOrdinals(new[] { 1 });
            handler.ConnectAsync();

            Assert.True(WaitFor(() => AnswerbackCount() == 1));
            Assert.Equal("F", _services.Answerbacks[0].ResponseCode);
            Assert.Equal("BAD", _services.Answerbacks[0].Text);
            Assert.Equal(OrdinalQueueStates.Inhibited, handler.GetStatusForOrdinal(1));
        }

        public void Dispose()
        {
            // The started host or handler goes first, so it stops calling the gateway and service
            // before they close.
            _started?.Dispose();
            _gateway.Dispose();
            _services.Dispose();
            Directory.Delete(_folder, true);
        }
    }
}
