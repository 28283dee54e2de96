using System.Configuration;
using System.IO;
using Fenvato.PrintManager.Configuration;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void DriverSectionWrittenAsTheWizardDoesIsReadBack()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            var map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var section = new PrintManagerConfigurationSection { SectionName = "Front-Desk" };
            var group = new ConfigurationSectionGroup();
            config.SectionGroups.Add("DeviceDrivers", group);
            group.Sections.Add(section.SectionName, section);
            var instances = new PrintManagerConfigurationElementCollection();
            instances.Add(new PrintManagerConfigurationElement { Key = "Type", Value = "NULL" });
            instances.Add(new PrintManagerConfigurationElement { Key = "Ordinal", Value = "7" });
            section.Instances = instances;
            config.Save(ConfigurationSaveMode.Full);

            var reread = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var read = (PrintManagerConfigurationSection)reread.GetSection("DeviceDrivers/Front-Desk");

            Assert.Equal("NULL", read.GetElementValue("Type"));
            Assert.Equal("7", read.GetElementValue("Ordinal"));
            Assert.Null(read.GetElementValue("Port"));
            Assert.Contains("<add key=\"Ordinal\" value=\"7\" />", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
