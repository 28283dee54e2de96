using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.HostHandlers.Interfaces;
using Fenvato.PrintManager.NullDriver;
using GpdsServer;
using Xunit;
using GpdsHandler = Fenvato.Communications.Hosts.GpdsWebServicesHostHandler;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// The GPDS host handler against the GPDS and notification gateway stand-ins, joined to NULL
    /// drivers the way the print manager service does: host data goes to the driver of its
    /// ordinal, the driver's result back to the handler.
    /// </summary>
    public class GpdsHostHandlerTests : IDisposable
    {
        private readonly GpdsServiceStandIn _services = new GpdsServiceStandIn();
        private readonly NotificationGatewayStandIn _gateway = new NotificationGatewayStandIn();
        private readonly string _clientId = "T" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpperInvariant();
        private readonly List<Tuple<int, string>> _printed = new List<Tuple<int, string>>();
        private GpdsHandler _handler;

        private GpdsHandler Start(HostAnswerback result = HostAnswerback.Success, string tempName = null)
        {
            _handler = new GpdsHandler(new NameValueCollection
            {
                { "Type", "NPG" },
                { "Assembly", "GpdsWebServicesHostHandler.dll" },
                { "ClientID", _clientId },
                { "Service Address", _services.BaseAddress },
                { "NotifyProxyServerAddress", "127.0.0.1" },
                { "NotifyProxyServerPort", _gateway.Port.ToString() },
                { "TempName", tempName },
            });
            foreach (var ordinal in new[] { 1, 2 })
            {
                var driver = new NULLDeviceDriver(new NameValueCollection { { "Ordinal", ordinal.ToString() } });
                // A written job counts as printed; the host answers with a host answerback.
                driver.WriteCompleted += (s, e) => _handler.FinalizeTransaction(ordinal, result, driver.ShortName);
                _handler.AsyncDataFromHost += (s, e) =>
                {
                    if (e.TargetOrdinal == ordinal)
                    {
                        lock (_printed) _printed.Add(Tuple.Create(ordinal, Encoding.ASCII.GetString(e.Data)));
                        driver.WriteDataAsync("GPDS", e.Data, e.Data.Length, e.DocumentId, false, e.TcnReference, e.ClientID);
                    }
                };
            }
            _handler.SetValidOrdinals(new[] { 1, 2 });
            return _handler;
        }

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
            lock (_services.Answerbacks) return _services.Answerbacks.Count;
        }

        [Fact]
        public void QueuedDocumentsReachTheDriverOfTheirOrdinalAndAreAnsweredBack()
        {
            string first = _services.Enqueue(_clientId + "002", "TICKET 1");
            var handler = Start();
            handler.ConnectAsync();

            // The account still has its temporary password: registration answers 401, the handler
            // sets its own password and reads the queues.
            Assert.True(WaitFor(() => AnswerbackCount() == 1));
            Assert.Contains(_clientId, _services.PasswordChanges);
            Assert.Equal(Tuple.Create(2, "TICKET 1"), _printed.Single());
            var answerback = _services.Answerbacks[0];
            Assert.Equal(new[] { _clientId + "002", first, "A", "GOOD" }, new[] { answerback.QueueName, answerback.Tcn, answerback.ResponseCode, answerback.Text });
            // The next read found the queue empty (NOT_FOUND).
            Assert.True(WaitFor(() => handler.GetStatusForOrdinal(2) == OrdinalQueueStates.Empty));

            // A notification names the ordinal of a new document.
            string second = _services.Enqueue(_clientId + "001", Encoding.ASCII.GetBytes("TICKET 2"));
            Assert.True(_gateway.Notify(_clientId, 1));
            Assert.True(WaitFor(() => AnswerbackCount() == 2));
            Assert.Equal(Tuple.Create(1, "TICKET 2"), _printed.Last());
            Assert.Equal(second, _services.Answerbacks[1].Tcn);
            Assert.Equal(0, _services.Count(_clientId + "001"));
        }

        [Fact]
        public void FailedPrintIsAnsweredBackAsFailureAndInhibitsTheQueue()
        {
            _services.Enqueue(_clientId + "001", "TICKET");
            var handler = Start(HostAnswerback.Fail);
            handler.ConnectAsync();

            Assert.True(WaitFor(() => AnswerbackCount() == 1));
            Assert.Equal("F", _services.Answerbacks[0].ResponseCode);
            Assert.Equal("BAD", _services.Answerbacks[0].Text);
            Assert.Equal(OrdinalQueueStates.Inhibited, handler.GetStatusForOrdinal(1));
        }

        [Fact]
        public void RefusedPasswordChangeReportsAccessDeniedAndReadsNoQueue()
        {
            _services.Enqueue(_clientId + "001", "TICKET");
            HostConnectErrorInfo error = null;
            var handler = Start(tempName: "not-the-temporary-password");
            handler.ConnectFailed += (s, e) => error = e;
            handler.ConnectAsync();

            Assert.True(WaitFor(() => error != null));
            Assert.Equal(ConnectErrorResult.AccessDenied, error.Error);
            Assert.Equal("Security Reset Required", handler.StatusText);
            Assert.Empty(_services.PasswordChanges);
            Assert.Equal(1, _services.Count(_clientId + "001"));
        }

        public void Dispose()
        {
            _handler?.Dispose();
            _gateway.Dispose();
            _services.Dispose();
        }
    }
}
