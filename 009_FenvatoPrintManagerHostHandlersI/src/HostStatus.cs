using System;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// HostStatus class.  Event argument structure for receiving general host status updates such as disconnect reason and connection dropped information.
    /// </summary>
    public class HostStatus : EventArgs
    {
        readonly string _hostStatusText;
        readonly string _serviceStatusText;
        readonly ServiceStatus _serviceStatus;

        /// <summary>
        /// Text describing the current system status.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Text
        {
            get { return this._hostStatusText; }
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
        /// <param name="hostStatusText"></param>
        /// <remarks></remarks>
        public HostStatus(string hostStatusText)
        {
            // ServiceStatus keeps the enum's default value and ServiceStatusText stays null when
            // only the host text is given.
            this._hostStatusText = hostStatusText;
        }

        /// <summary>
        /// Constructor including the service status and its text.
        /// </summary>
        /// <param name="hostStatusText"></param>
        /// <param name="serviceStatus"></param>
        /// <param name="serviceStatusText"></param>
        /// <remarks></remarks>
        public HostStatus(string hostStatusText, ServiceStatus serviceStatus, string serviceStatusText)
        {
            // Unlike the other fields, this text is readonly, so it cannot change after
            // construction.
            this._hostStatusText = hostStatusText;
            this._serviceStatus = serviceStatus;
            this._serviceStatusText = serviceStatusText;
        }
    }
}
