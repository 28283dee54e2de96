namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Kind of a piece of traced data: a message, or data passed to or from a host or a device.
    /// </summary>
    public enum TraceType
    {
        ERROR_TEXT,
        WARNING_TEXT,
        INFO_TEXT,
        DATA_FROM_HOST,
        DATA_TO_HOST,
        DATA_FROM_DEVICE,
        DATA_TO_DEVICE
    }
}
