/*
 * Status values passed with device, host and service state changes, as in NotifyServiceStatus and
 * the result of RetrieveServiceStatus.
 */
namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Status reported with a device, host or service state change.
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// Values are implicit, so None is 0, the value of an unset ServiceStatus, and each later
        /// member is one more.
        /// </summary>
        None,
        NotSet,
        NoStatus,
        Unknown,
        SERVICE_STATUS_NOT_PROVIDED,
        REQUEST_ACCEPTED,
        REQUEST_REJECTED,
        Idle,
        Initializing,
        Starting,
        Started,
        Running,
        Stopping,
        Stopped,
        Error,
        Failed,
        CommunicationError,
        ErrorConfiguration,
        ErrorWcfService,
        NotificationError,
        NotificationRestart,
        NotificationChange,
        ServiceIdle,
        ServicePendingStart,
        ServicePendingStop,
        ServiceStarted,
        ServiceRunning,
        ServiceStopped,
        ServiceError
    }
}
