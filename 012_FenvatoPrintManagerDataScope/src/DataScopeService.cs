/*
 * Receives trace data over a local named-pipe WCF endpoint and hands each item to a view model.
 * Startup must run first: it stores the view model that NotifyToDataScope forwards to, then opens
 * a host bound to this instance; Stop closes it.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Fenvato.Printing;
using Fenvato.PrintManager.DataScope.ViewModels;

namespace Fenvato.PrintManager.DataScope {
    /// <summary>
    /// Single instance mode lets ServiceHost take this existing object as the service instance.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.Single)]
    public class DataScopeService : Fenvato.Printing.IDatascopeNotifyService, IDisposable {
        private ServiceHost _serviceHost = null;
        private PrintManagerDatascopeViewModel _printManagerDatascopeViewModel = null;

        public void Startup(PrintManagerDatascopeViewModel p) {
            _printManagerDatascopeViewModel = p;
            _serviceHost = new ServiceHost(this, new Uri[] { new Uri("net.pipe://127.0.0.1/datascope"), });

            // Join makes Startup block until Open returns on the helper thread.
            var hostThread = new Thread(() => _serviceHost.Open());
            hostThread.Start();
            hostThread.Join();
        }

        public void NotifyToDataScope(TraceData e) {
            _printManagerDatascopeViewModel.OnDataScopeReceived(e);
        }

        public void Stop() {
            // Nulling the host afterwards makes a repeated Stop a no-op.
            if (_serviceHost != null) {
                _serviceHost.Close();
                _serviceHost = null;
            }
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                _printManagerDatascopeViewModel = null;
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
