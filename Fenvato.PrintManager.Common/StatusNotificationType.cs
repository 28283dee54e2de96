namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Who reports a service status: the print manager service itself, or the local system (the
    /// monitor program).
    /// </summary>
    public enum StatusNotificationType
    {
        ServiceStatus,
        System
    }
}
