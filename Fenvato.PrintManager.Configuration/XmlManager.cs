using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Fenvato.PrintManager.Configuration
{
    /// <summary>
    /// Opens Host.Config / Driver.Config beside the running program and adds sections to them.
    /// </summary>
    public static class XmlManager
    {
        public static System.Configuration.Configuration GetConfiguration(string fileName)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Opens the file and makes sure it holds the section group.
        /// </summary>
        public static System.Configuration.Configuration GetConfiguration(string fileName, string groupName)
        {
            var config = GetConfiguration(fileName);
            if (config.SectionGroups.Get(groupName) == null)
            {
                config.SectionGroups.Add(groupName, new ConfigurationSectionGroup());
            }
            return config;
        }

        /// <summary>
        /// Adds the section to the group (made when missing), unless the group already holds a
        /// section of that name.
        /// </summary>
        public static void CreateSectionGroup(System.Configuration.Configuration config, PrintManagerConfigurationSection section, string groupName)
        {
            var group = config.SectionGroups.Get(groupName);
            if (group == null)
            {
                group = new ConfigurationSectionGroup();
                config.SectionGroups.Add(groupName, group);
            }
            if (!group.Sections.Keys.Cast<object>().Any(key => key.ToString() == section.SectionName))
            {
                group.Sections.Add(section.SectionName, section);
            }
        }
    }
}
