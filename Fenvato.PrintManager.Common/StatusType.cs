namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Kind of a message in the print manager status list.
    /// </summary>
    public enum StatusType
    {
        Information,
        Warning,
        Error,
        FatalError
    }
}
