namespace Fenvato.Communications.Hosts
{
    using System;

    /// <summary>
    /// Carries one response between processes. Every field is public and none is set by the class,
    /// so the sender fills in each one and a reader must not assume any of them is set.
    /// </summary>
    public class IpcDataResponse
    {
        /// <summary>
        /// Set by the sender alongside la; no code here links the two values.
        /// </summary>
        public byte newLdv;

        /// <summary>
        /// Where the communication is going
        /// </summary>
        public LcnTarget destination;

        /// <summary>
        /// Where the communication comes from
        /// </summary>
        public LcnTarget origin;

        /// <summary>
        /// Data format indicator
        /// </summary>
        public DataFormatIndicator formatInd;

        /// <summary>
        /// Destination function code
        /// </summary>
        public IpcFunctionIndicator function;

        /// <summary>
        /// Stopwatch values
        /// </summary>
        public byte[] stopWatchValues;

        /// <summary>
        /// Destination Command code
        /// </summary>
        public byte cmd;

        /// <summary>
        /// Device number to synchronize between origin and destination
        /// </summary>
        public byte la;

        /// <summary>
        /// Window Destination.
        /// </summary>
        public String destinationWindow;

        /// <summary>response data.</summary>
        public byte[] responseData;

        /// <summary>
        /// Only a flag; this class never reloads configuration itself.
        /// </summary>
        public bool refreshConfig;

        /// <summary>Defines if we need to block numbering the responses - this is only enable for some Hosts.</summary>
        public bool blockNumberingEnabled;

        /// <summary>The block number associated with the input.</summary>
        public int blockNumber;
    }
}
