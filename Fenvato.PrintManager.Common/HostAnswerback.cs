/*
 * Results a device operation reports back to the host; AnswerBack carries one per transaction.
 */
namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Result of a device operation, as answered back to the host.
    /// </summary>
    public enum HostAnswerback
    {
        /// <summary>
        /// Values run from 0 in this order, so Success is 2 and Fail 4, the values
        /// HostAnswerbackCodes copies; reordering members changes them.
        /// </summary>
        Received,
        OK,
        Success,
        Successful,
        Fail,
        FailWithFlush,
        GoodWithFlush,
        TransactionFailed,
        NO_ERROR,
        GENERAL_ERROR,
        COMMUNICATION_ERROR,
        DEVICE_FAULT,
        NoErrorCMDEIO,
        ErrorCMDEIO,
        NoLicense,
        GPDFOk,
        GPrintOk,
        GPrintNotRecognized,
        GPrintFormNotFound,
        GPrintOffline,
        GPrintOutOfPaper,
        GPrintPaperJam,
        GPrintDoorOpen,
        GPrintHardwareFailed,
        XpdlCancel,
        XpdlErrorCancelTrx,
        XpdlFlush,
        XpdlFlushPrinterCheckOn,
        XpdlOutOfPaperErrCancelTrx,
        XpdlRetryData
    }
}
