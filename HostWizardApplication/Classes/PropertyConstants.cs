namespace HostWizardApplication.Classes
{
    /// <summary>
    /// How an LCN host reaches its configuration server: through the internal SSL tunnel, or over
    /// a VPN to the addresses in "Config Server Address List". Host.Config stores the choice as
    /// InternalSSLSupport "true" (SSL) or "false" (VPN); these texts are what the tools show.
    /// </summary>
    public static class PropertyConstants
    {
        public const string LCN_CON_SSL = "SSL";
        public const string LCN_CON_VPN = "VPN";
    }
}
