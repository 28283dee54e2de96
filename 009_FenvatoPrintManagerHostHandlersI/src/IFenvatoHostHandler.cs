using System;
using System.Linq;
using System.Diagnostics;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// Indicates the reason a connection attempt failed.
    /// </summary>
    public enum ConnectErrorResult
    {
        /// <summary>
        /// First member, so it is the value 0 and the default of an uninitialized
        /// ConnectErrorResult.
        /// </summary>
        DeniedAtNetworkLevel,
        /// <summary>
        /// Valid Endpoint Parameters were provided but there was no response within the timeout type. 
        /// </summary>
        Timeout,
        /// <summary>
        /// No or invalid Endpoint Paramaters provided, or configuration.  
        /// </summary>
        EndpointParameterInvalid,
        /// <summary>
        /// Members are numbered by position, so adding or reordering members changes the stored or
        /// compared values of the ones that follow.
        /// </summary>
        NoConfiguration,
        Unidentified,
        /// <summary>
        /// The host refused the credentials and they could not be renewed.
        /// </summary>
        AccessDenied,
        /// <summary>
        /// The host could not be reached over the network.
        /// </summary>
        NetworkUnreachable
    }

    /// <summary>
    /// Interface allowing inherited classes to implement the host handler messaging structure.
    /// </summary>
    public interface IFenvatoHostHandler
        : IDisposable
    {
        #region Interface properties

        /// <summary>
        /// Library defined short name for the host handler - used for management and reference purposes.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Library defined detailed description summary text for the  printer - used for management and reference purposes.
        /// </summary>
        string DetailedDescription { get; }

        /// <summary>
        /// Text Identifier for the configured printer or print process. 
        /// </summary>
        string ConfiguredName { get; set; }

        /// <summary>
        /// Client ID provided during connection by all host handler classes.
        /// </summary>
        string ClientID { get; }

        /// <summary>
        /// Host handler targetting (the http endpoint for http connections).
        /// </summary>
        string Targetting { get; }

        /// <summary>
        /// Current status returned as text from the implemented HostHandler class.
        /// </summary>
        string StatusText { get; }

        /// <summary>
        /// Indicates the current or last acknowledged connection status. When this goes to false owing to a connection failure or similar service work will stop. 
        /// </summary>
        bool Connected { get; }

        /// <summary>
        /// Establishes whether a host handler will automatically reconnect to the host without direction from the parent spooled queue service.
        /// </summary>
        bool AutoReconnect { get; set; }

        /// <summary>
        /// Allows setting of the trace scope for incoming and outgoing data.
        /// </summary>
        TraceSource DataScope { get; set; }

        #endregion

        #region Interface methods

        #region Connection Functions

        /// <summary>
        /// Initiates a connection to the print device asynchronously. Returns immediately.
        /// </summary>
        /// <param name="forceReconnect">True to force disconnect/reconnect.</param>
        /// <param name="SSLSupportOption">True to force SSL pre-configuration</param>
        void ConnectAsync(bool forceReconnect = false, int SSLSupportOption = 0);

        /// <summary>
        /// Disconnects the control from the print device asynchronously. Returns immediately.
        /// </summary>
        void DisconnectAsync();

        /// <summary>
        /// Sends data to the print device asynchronously, and returns immediately. If it is disconnected currently, it will be connected.
        /// </summary>
        /// <param name="ordinal">The ordinal to target.</param>
        /// <param name="data">The data to send.</param>
        void SendDataAsync(int ordinal, byte[] data);
        #endregion

        #region Status functions

        /// <summary>
        /// Asynchronously requests the printer status.
        /// </summary>
        void GetHostStatusAsync();

        /// <summary>
        /// Re-initializes the current device. Asynchronous.
        /// </summary>
        void ReinitializeAsync();

        /// <summary>
        /// Pauses the host handler.
        /// </summary>
        /// <returns>True on success.</returns>
        bool Pause();

        /// <summary>
        /// Resumes the host handler.
        /// </summary>
        /// <returns>True on success.</returns>
        bool Resume();

        /// <summary>
        /// Checks the host handler queues.
        /// </summary>
        void CheckQueues();

        #endregion

        #region Transaction completion

        /// <summary>
        /// Notifies the host handler that the printer has completed printing for the ordinal specified
        /// </summary>
        /// <param name="ordinal">The ordinal queue to release.</param>
        /// <param name="hostAnswerback">If not null, an object with a TTY answerback to send to the host<br />If null, no answerback required, just release the printer</param>
        /// <param name="shortName"></param>
        void FinalizeTransaction(int ordinal, HostAnswerback hostAnswerback, string shortName);

        /// <summary>
        /// Notifies the host handler that the printer has completed printing for the ordinal specified
        /// </summary>
        /// <param name="ordinal">The ordinal queue to release.</param>
        /// <param name="hostAnswerback">If not null, an object with a TTY answerback to send to the host<br />If null, no answerback required, just release the printer</param>
        /// <param name="shortName"></param>
        void FinalizeTransaction(int ordinal, AnswerBack hostAnswerback, string shortName);

        /// <summary>
        /// Notifies the host handler that the printer has completed printing for the ordinal specified
        /// </summary>
        /// <param name="ordinal">The ordinal queue to release.</param>
        /// <param name="devicedata">If not null, device data to be sent to the host<br />If null, no device data to send</param>
        /// <param name="shortName"></param>
        /// <param name="tcnReference"></param>
        void FinalizeTransaction(int ordinal, byte[] devicedata, string shortName, string tcnReference);

        /// <summary>
        /// Holds or registers the ordinals available to the host handler
        /// </summary>
        /// <param name="ordinals"></param>
        void SetValidOrdinals(int[] ordinals);

        #endregion

        #region Misc.

        /// <param name="ordinal"></param>
        void GetStatusForOrdinalAsync(int ordinal);

        /// <param name="ordinal"></param>
        /// <returns></returns>
        string GetHostAssociationForOrdinal(int ordinal);

        /// <summary>
        /// Generates a fake input file for testing by e.g. BagTag STB
        /// </summary>
        /// <param name="ordinal"></param>
        /// <param name="filename"></param>
        void GenerateDummyHostData(int ordinal, string filename = "default.dat");
        #endregion

        #endregion

        #region Interface events

        /// <summary>
        /// Raised when the connection has been successfully place successfully. Check Connected for current status.
        /// </summary>
        event EventHandler ConnectedToHost;

        /// <summary>
        /// Raised if the connection attempt fails. 
        /// </summary>
        event EventHandler<HostConnectErrorInfo> ConnectFailed;

        /// <summary>
        /// Raised when disconnected from the print device. 
        /// </summary>
        event EventHandler DisconnectedFromHost;

        /// <summary>
        /// Raised when a send to the target ordinal has succeeded.
        /// </summary>
        event EventHandler SendCompleted;

        /// <summary>
        /// Raised when a send to the target ordinal failed.
        /// </summary>
        event EventHandler<HostWriteError> SendFailed;

        /// <summary>
        /// Raised after a host status is received from the target host. 
        /// </summary>
        event EventHandler<HostStatus> HostStatusResponse;

        /// <summary>
        /// Raised after an ordinal status request, or a completed transaction.  Should be used to interrogate the status of an ordinal in the event of correspondence loss (timeout or event loss) or spooled service restart.
        /// </summary>
        event EventHandler<OrdinalQueueStatus> OrdinalStatusResponse;

        /// <summary>
        /// Raised when asynchronous data is received from a print device and provides the data read.
        /// </summary>
        event EventHandler<HostData> AsyncDataFromHost;

        /// <summary>
        /// Raised after the messages host part is initialized. 
        /// </summary>
        event EventHandler InitializeComplete;

        #endregion


    }
}
