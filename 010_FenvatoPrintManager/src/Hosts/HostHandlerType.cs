namespace Fenvato.PrintManager.Hosts
{
    /// <summary>
    /// Host handler kinds, named as the Type values stored in Host.Config.
    /// </summary>
    public enum HostHandlerType
    {
        LCN,
        NPG
    }
}
