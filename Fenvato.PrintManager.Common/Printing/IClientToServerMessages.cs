using System.Collections.Generic;
using System.ServiceModel;
using Fenvato.PrintManager.Common;

namespace Fenvato.Printing
{
    /// <summary>
    /// Requests a status window sends to the print manager service.
    /// </summary>
    [ServiceContract]
    public interface IClientToServerMessages
    {
        [OperationContract]
        ServiceStatus RetrieveServiceStatus();

        /// <summary>
        /// Asks the service to send every host state again through NotifyHostStatus.
        /// </summary>
        [OperationContract]
        void RetrieveHostStatus();

        /// <summary>
        /// Asks the service to send every device state again through NotifyDeviceStatus.
        /// </summary>
        [OperationContract]
        void RetrieveDeviceStatus();

        [OperationContract]
        List<ConfiguredDevices> GetConfiguredDevices();

        [OperationContract]
        List<HostConnection> GetHostConnections();

        [OperationContract]
        void ConnectHostConnection(HostConnection hostConnection);

        [OperationContract]
        void DisconnectHostConnection(HostConnection hostConnection);

        [OperationContract]
        void CheckHostQueueus(HostConnection hostConnection);

        [OperationContract]
        void TestPrint(ConfiguredDevices configuredDevice);

        [OperationContract]
        void ResetDriver(ConfiguredDevices configuredDevice);

        /// <summary>
        /// Tells the service whether a status window is listening.
        /// </summary>
        [OperationContract]
        void IsPMSAlive(bool status);

        /// <summary>
        /// Tells the service whether trace data is wanted.
        /// </summary>
        [OperationContract]
        void IsDataScopeAlive(bool status);
    }
}
