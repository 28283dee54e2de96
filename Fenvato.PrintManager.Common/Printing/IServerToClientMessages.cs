/*
 * Callbacks the print manager service pushes to a status window, including the states
 * RetrieveHostStatus and RetrieveDeviceStatus ask it to resend.
 */
using System.ServiceModel;
using Fenvato.PrintManager.Common;

namespace Fenvato.Printing
{
    /// <summary>
    /// Notifications the print manager service sends to a status window.
    /// </summary>
    [ServiceContract]
    public interface IServerToClientMessages
    {
        /// <summary>
        /// One-way, so the service does not wait for the window.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyDeviceStatus(ConfiguredDevices e);

        [OperationContract(IsOneWay = true)]
        void NotifyHostStatus(HostConnection e);

        [OperationContract(IsOneWay = true)]
        void NotifyTraceData(TraceData traceData);

        [OperationContract(IsOneWay = true)]
        void NotifyServiceStatus(StatusNotificationType sender, ServiceStatus e, string messageText);
    }
}
