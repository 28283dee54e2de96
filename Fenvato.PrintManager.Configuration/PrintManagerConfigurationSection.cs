using System.Collections.Specialized;
using System.Configuration;
using System.Linq;

namespace Fenvato.PrintManager.Configuration
{
    /// <summary>
    /// A host (group HostHandlers) or device (group DeviceDrivers) section of Host.Config or
    /// Driver.Config. Its settings are &lt;add key=".." value=".."/&gt; items directly under it.
    /// </summary>
    public class PrintManagerConfigurationSection : ConfigurationSection
    {
        private string _sectionName;

        /// <summary>
        /// The name the section is stored under; for a section read from a file, its name there.
        /// </summary>
        public string SectionName
        {
            get { return _sectionName ?? SectionInformation.Name; }
            set { _sectionName = value; }
        }

        [ConfigurationProperty("", IsDefaultCollection = true)]
        public PrintManagerConfigurationElementCollection Instances
        {
            get { return (PrintManagerConfigurationElementCollection)base[""]; }
            set { base[""] = value; }
        }

        /// <summary>
        /// The value stored under key, or null when the section has no such setting.
        /// </summary>
        public string GetElementValue(string key)
        {
            return Instances.Cast<PrintManagerConfigurationElement>().Where(e => e.Key == key).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>
        /// The section's settings as the plug-ins take them.
        /// </summary>
        public NameValueCollection ToNameValueCollection()
        {
            var values = new NameValueCollection();
            foreach (PrintManagerConfigurationElement element in Instances)
            {
                values.Add(element.Key, element.Value);
            }
            return values;
        }
    }
}
