using System.Configuration;

namespace Fenvato.PrintManager.Configuration
{
    /// <summary>
    /// One setting of a host or device section: &lt;add key=".." value=".."/&gt;.
    /// </summary>
    public class PrintManagerConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = false)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
