using System;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// OrdinalQueueStatus class.  Event argument structure for indicating changes (or returned statuses) of individual ordinal queues.
    /// </summary>
    public class OrdinalQueueStatus : EventArgs
    {
        readonly int _ordinal;
        readonly string _serviceStatusText;
        readonly OrdinalQueueStates _ordinalstatus;
        readonly ServiceStatus _serviceStatus;

        /// <summary>
        /// The host handler queue ordinal associated with the message.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Ordinal
        {
            get { return this._ordinal; }
        }

        /// <summary>
        /// The host handler queue ordinal status.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OrdinalQueueStates Value
        {
            get { return this._ordinalstatus; }
        }

        /// <summary>
        /// Current service status, which allows the ability to see a hub-wide status for the service as a whole, regardless of the host handler types.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public ServiceStatus ServiceStatus
        {
            get { return this._serviceStatus; }
        }

        /// <summary>
        /// Service Status Text.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ServiceStatusText
        {
            get { return this._serviceStatusText; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="ordinal"></param>
        /// <param name="ordinalStatus"></param>
        /// <remarks></remarks>
        public OrdinalQueueStatus(int ordinal, OrdinalQueueStates ordinalStatus)
        {
            // ServiceStatus keeps the enum's default value and ServiceStatusText stays null when
            // this constructor is used.
            this._ordinal = ordinal;
            this._ordinalstatus = ordinalStatus;
        }

        /// <summary>
        /// Constructor including the service status and its text.
        /// </summary>
        /// <param name="ordinal"></param>
        /// <param name="ordinalStatus"></param>
        /// <param name="serviceStatus"></param>
        /// <param name="serviceStatusText"></param>
        /// <remarks></remarks>
        public OrdinalQueueStatus(int ordinal, OrdinalQueueStates ordinalStatus, ServiceStatus serviceStatus, string serviceStatusText)
        {
            // All four values are readonly, so each event carries a fixed snapshot of one ordinal
            // and the service.
            this._ordinal = ordinal;
            this._ordinalstatus = ordinalStatus;
            this._serviceStatus = serviceStatus;
            this._serviceStatusText = serviceStatusText;
        }
    }
}
