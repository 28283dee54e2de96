namespace Fenvato.Communications.Hosts
{
    /// <summary>
    /// How the value of an <see cref="LcnTarget"/> is read.
    /// </summary>
    public enum LcnTargetType
    {
        Undefined,
        Gtid,
        Ipc
    }

    /// <summary>
    /// Format of the data in an <see cref="IpcDataResponse"/>.
    /// </summary>
    public enum DataFormatIndicator
    {
        Undefined,
        Text,
        Binary
    }

    /// <summary>
    /// Function of the destination of an <see cref="IpcDataResponse"/>.
    /// </summary>
    public enum IpcFunctionIndicator
    {
        Undefined,
        Terminal,
        Printer
    }
}
