using System;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{

    /// <summary>
    /// Fixed layout message structure for sending and receiving print status and print device data.  This is an EventArgs compliant class which is used as the return type from all of the TPX event handlers.
    /// </summary>
    public class HostData : EventArgs
    {
        private byte[] _hostdata;
        private int _targetordinal;
        private string _documentid;
        private bool _hostDataIsIncomplete;
        private string _tcnRef;
        private string _clientId;

        /// <summary>
        /// Constructor requires device data with target ordinal, optional documentID and optional tcn reference (applicable for MUSE and pax disk server contexts).
        /// </summary>
        /// <param name="hostData"></param>
        /// <param name="targetordinal"></param>
        /// <param name="documentid"></param>
        /// <param name="tcn"></param>
        /// <param name="clientid">dev/staging/production/private</param>
        /// <remarks></remarks>
        public HostData(byte[] hostData, int targetordinal, string documentid = null, string tcn = null, string clientid = null)
        {
            // Copies the caller's buffer, so later changes to the source array do not reach this
            // message. A null hostData throws NullReferenceException here.
            this._hostdata = new byte[hostData.Length];
            hostData.CopyTo(this._hostdata, 0);
            // This constructor always marks the data complete; the other constructor is needed to
            // flag it incomplete.
            this._hostDataIsIncomplete = false;
            this._targetordinal = targetordinal;
            this._documentid = documentid;
            this._tcnRef = tcn;
            this._clientId = clientid;
        }

        /// <summary>
        /// Optional Constructor including incomplete data flag settings.
        /// </summary>
        /// <param name="hostData"></param>
        /// <param name="targetordinal"></param>
        /// <param name="hostDataIsIncomplete"></param>
        /// <param name="documentid"></param>
        /// <param name="clientid">dev/staging/production/private</param>
        /// <remarks></remarks>
        public HostData(byte[] hostData, int targetordinal, bool hostDataIsIncomplete, string documentid = null, string clientid = null)
        {
            // TcnReference is never set by this constructor and always stays null.
            this._hostdata = new byte[hostData.Length];
            hostData.CopyTo(this._hostdata, 0);
            this._hostDataIsIncomplete = hostDataIsIncomplete;
            this._targetordinal = targetordinal;
            this._documentid = documentid;
            this._clientId = clientid;
        }

        /// <summary>
        /// Holds print data.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public byte[] Data
        {
            // Returns the internal copy itself, so a handler that changes it changes the data seen
            // by every other subscriber.
            get { return this._hostdata; }
        }

        /// <summary>
        /// Targetted ordinal.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int TargetOrdinal
        {
            get { return this._targetordinal; }
        }

        /// <summary>
        /// Message Document ID
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string DocumentId
        {
            get { return this._documentid; }
        }

        /// <summary>
        /// True if the print data is considered incomplete by the host handler.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool HostDataIsIncomplete
        {
            get { return this._hostDataIsIncomplete; }
        }

        /// <summary>
        /// Contains the track/cycle number for messages originating from Sequential Ticket Print (STI) only.  Null for all other sources.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string TcnReference
        {
            get { return this._tcnRef; }
        }

        /// <summary>
        /// Contains the client ID of calling/spooling application.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ClientID
        {
            get { return this._clientId; }
        }
    }
}
