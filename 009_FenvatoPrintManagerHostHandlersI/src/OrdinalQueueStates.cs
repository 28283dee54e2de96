namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// Indicates the last return result of the queue requested.
    /// </summary>
    public enum OrdinalQueueStates
    {
        /// <summary>
        /// No Messages Waiting 
        /// </summary>
        Empty,
        /// <summary>
        /// Very likely configuration error - request an ordinal outside the range of the configured range of available ordinals. 
        /// </summary>
        NonExistent,
        /// <summary>
        /// Messages being processed - or waiting to be sent.
        /// </summary>
        Processing,
        /// <summary>
        /// Device has told us it is officially done - so to speak.
        /// </summary>
        Responding,
        /// <summary>
        /// Messages being processed - but the printer is offline for some reason - eg. Out of paper, refer to original host appliation, the application the has sent the message. 
        /// </summary>
        Inhibited,
        /// <summary>
        /// Device is in an error or otherwise non printable state - no data is being sent - there may also be an associated document error.
        /// </summary>
        ProcessingError,
        /// <summary>
        /// A document has been handed to the device and awaits its answerback.
        /// </summary>
        ProcessingData,
        /// <summary>
        /// The host holds data for the queue that was not delivered.
        /// </summary>
        DataAvailable
    }
}
