using System.Configuration;

namespace Fenvato.PrintManager.Configuration
{
    /// <summary>
    /// The settings of one host or device section, keyed by Key.
    /// </summary>
    public class PrintManagerConfigurationElementCollection : ConfigurationElementCollection
    {
        public void Add(PrintManagerConfigurationElement element)
        {
            BaseAdd(element);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PrintManagerConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PrintManagerConfigurationElement)element).Key;
        }
    }
}
