/*
 * Exposes start, pause, resume, stop and status queries for one Windows service as a WCF service,
 * forwarding each call to a System.ServiceProcess.ServiceController. Start records the service
 * name and creates the controller; the other methods create it from the stored name only if it is
 * still null, so Start is normally called first. A single-instance behavior means every client
 * shares the same controller and name. Each operation waits for the target state within a fixed
 * timeout, and any exception is sent to Application Insights and the log, then returned to the
 * client as a typed WCF fault.
 */
using System;
using System.ServiceModel;
using System.ServiceProcess;
using Fenvato.PrintManager.Logging;
using Microsoft.ApplicationInsights.DataContracts;

namespace Fenvato.PrintManager.ServiceControllerWcfService
{
    /// <summary>
    /// Single instance context: one object serves all clients, so _serviceName and
    /// _serviceController are shared across calls and sessions.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class WcfServiceController : IServiceController, IDisposable
    {

        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PMServiceLog");
        /// <summary>
        /// Assigned only in Start; the other operations build the controller from whatever value it
        /// holds.
        /// </summary>
        private string _serviceName = "";
        /// <summary>
        /// Created lazily by whichever operation runs first; once created it is reused, so a later
        /// Start with a different name still controls the first service.
        /// </summary>
        private ServiceController _serviceController;

        public void Start(string serviceName)
        {
            _serviceName = serviceName;
            
            // The controller is bound to the name given on the first call that creates it; the
            // name passed now does not replace an existing controller.
            if (_serviceController == null)
            {
                _serviceController = new ServiceController(_serviceName);
            }
            try
            {

                // Only Stopped and Paused lead to action; Running and any pending state fall
                // through without a call or a wait.
                switch (_serviceController.Status)
                {
                    case ServiceControllerStatus.Stopped:
                    {
                        _serviceController.Start();
                        var serviceset = TimeSpan.FromMilliseconds(60000);
                        // WaitForStatus throws a timeout exception if Running is not reached
                        // within 60 s, which the catch turns into a fault.
                        _serviceController.WaitForStatus(ServiceControllerStatus.Running, serviceset);
                        break;
                    }
                    case ServiceControllerStatus.Paused:
                    {
                        // Unlike Resume, this path calls Continue without checking
                        // CanPauseAndContinue.
                        _serviceController.Continue();
                        var serviceset = TimeSpan.FromMilliseconds(60000);
                        _serviceController.WaitForStatus(ServiceControllerStatus.Running, serviceset);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS ServiceController - Start() method as ", ex);
                // Wrapping in FaultException<ServiceFaultException> gives WCF clients a typed
                // fault with the message in ErrorDetails.
                throw new FaultException<ServiceFaultException>(new ServiceFaultException { ErrorDetails = ex.Message }, ex.Message);
            }
        }

        public void Pause()
        {
            try
            {
                if (_serviceController == null)
                {
                    _serviceController = new ServiceController(_serviceName);
                }
                // Pausing is requested only for a running service that supports pause; in any
                // other state the call returns quietly.
                if ( _serviceController.Status==ServiceControllerStatus.Running && _serviceController.CanPauseAndContinue)
                {
                    _serviceController.Pause();

                    var serviceset = TimeSpan.FromMilliseconds(20000);  // Default 20 sec
                    // Waits up to 20000 ms for Paused; missing that limit throws, and the catch
                    // reports it.
                    _serviceController.WaitForStatus(ServiceControllerStatus.Paused, serviceset);
                }
            }
            catch (Exception ex)
            {

                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS ServiceController - Pause() method as ", ex);
                throw new FaultException<ServiceFaultException>(new ServiceFaultException { ErrorDetails = ex.Message }, ex.Message);
            }
        }

        public void Resume()
        {

            try
            {
                if (_serviceController == null)
                {
                    _serviceController = new ServiceController(_serviceName);
                }
                // Requires both Paused and pause support; otherwise nothing is sent to the
                // service.
                if (_serviceController.Status == ServiceControllerStatus.Paused && _serviceController.CanPauseAndContinue)
                {
                    _serviceController.Continue();
                    var serviceset = TimeSpan.FromMilliseconds(20000);  // Default 20 sec
                    _serviceController.WaitForStatus(ServiceControllerStatus.Running, serviceset);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS ServiceController - Resume() method as ", ex);
                throw new FaultException<ServiceFaultException>(new ServiceFaultException { ErrorDetails = ex.Message }, ex.Message);
            }
        }

        public void Stop()
        {
            try
            {
                if (_serviceController == null)
                {
                    _serviceController = new ServiceController(_serviceName);
                }

                // Only a Running service is stopped; a Paused or pending service is left as it is.
                if (_serviceController.Status==ServiceControllerStatus.Running)
                {
                    _serviceController.Stop();

                    var serviceset = TimeSpan.FromMilliseconds(20000);  // Default 20 sec
                    _serviceController.WaitForStatus(ServiceControllerStatus.Stopped, serviceset);
                }
            }
            catch (Exception ex)
            {
                
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS ServiceController - Stop() method as ", ex);
                throw new FaultException<ServiceFaultException>(new ServiceFaultException { ErrorDetails = ex.Message }, ex.Message);
            }
        }

        public ServiceControllerStatus CheckServiceStatus()
        {
            try
            {
                if (_serviceController == null)
                {
                    _serviceController = new ServiceController(_serviceName);
                }

                // Refresh reloads the state from the service manager so the returned Status is
                // current rather than a value cached from an earlier read.
                _serviceController.Refresh();

                return _serviceController.Status;
            }
            catch (Exception ex)
            {

                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error in PMS ServiceController - CheckServiceStatus() method as ", ex);
                throw new FaultException<ServiceFaultException>(new ServiceFaultException { ErrorDetails = ex.Message }, ex.Message);
            }
        }

        public void Dispose()
        {
            // Releases the controller's handle; the null check covers an instance that never ran
            // an operation.
            _serviceController?.Dispose();
        }
    }
}
