using System;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// HostConnectErrorInfo class.  Event argument structure for indicating why a connection attempt failed.
    /// </summary>
    public class HostConnectErrorInfo : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// Reason for the connection failure.
        /// </summary>
        public ConnectErrorResult Error
        {
            get { return this._error; }
        }

        /// <summary>
        /// Additional text describing the connection failure.
        /// </summary>
        public string AdditionalErrorText
        {
            get { return this._additionaltext; }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="error"></param>
        public HostConnectErrorInfo(ConnectErrorResult error)
        {
            // AdditionalErrorText stays null when this constructor is used.
            this._error = error;
        }

        /// <summary>
        /// Constructor with more info.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="additionaltext"></param>
        public HostConnectErrorInfo(ConnectErrorResult error, string additionaltext)
        {
            this._error = error;
            this._additionaltext = additionaltext;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Both fields are readonly, so the arguments are fixed once the event is raised and
        /// handlers cannot change them.
        /// </summary>
        private readonly ConnectErrorResult _error;
        private readonly string _additionaltext;
        #endregion
    }
}
