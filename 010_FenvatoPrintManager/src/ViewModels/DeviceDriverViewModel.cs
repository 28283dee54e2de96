/*
 * Wraps one device driver for editing and writes its changes into the DeviceDrivers section group
 * of the driver configuration file. Driver notifications pass through
 * OnDeviceDriverPropertyChanged, which marks the view model dirty and forwards them. Save chooses
 * Delete, Add or Update from the deleted and new flags. Sections are found by the driver name
 * captured at assignment or at the last save, so a rename moves the section to a new name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;

using PMConfig = Fenvato.PrintManager.Configuration;
using PMDriver = Fenvato.PrintManager.Drivers;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.ViewModels
{
    public class DeviceDriverViewModel : Fenvato.PrintManager.Common.ViewModelBase
    {
        private bool _isNew;
        private bool _isDeleted;
        private bool _isInError;
        /// <summary>
        /// This is the name under which the driver's section was last stored. Delete and Update
        /// derive the existing section name from it, not from the current, possibly edited,
        /// DriverName.
        /// </summary>
        private string _originalDriverName;
		private PMDriver.DriverBase _deviceDriver;

        protected bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public bool IsInError
        {
            get { return _isInError; }
            set
            {
                _isInError = value;
                this.RaisedPropertyChanged("IsInError");
            }
        }

        protected string OriginalDriverName
        {
            get { return _originalDriverName; }
            set { _originalDriverName = value; }
        }

		public PMDriver.DriverBase DeviceDriver
        {
			get { return _deviceDriver; }
            private set
            {
                if (null != _deviceDriver)
                {
                    _deviceDriver.PropertyChanged -= OnDeviceDriverPropertyChanged;
                }
				_deviceDriver = value;
                if (null != _deviceDriver)
                {
                    // The name is captured at assignment time, before any edits, so a later rename
                    // can still find the old section.
                    _originalDriverName = _deviceDriver.DriverName;
                    _deviceDriver.PropertyChanged += OnDeviceDriverPropertyChanged;
                }
            }
        }

		public DeviceDriverViewModel(PMDriver.DriverBase deviceDriver, bool isNew)
        {
            _isNew = isNew;
            DeviceDriver = deviceDriver;
        }

        protected virtual void OnDeviceDriverPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisedPropertyChangedEventArgs raisedEventArgs = e as RaisedPropertyChangedEventArgs;

            // Plain PropertyChangedEventArgs are ignored; only RaisedPropertyChangedEventArgs
            // carry the dirty flag and are forwarded.
            if (null == raisedEventArgs)
                return;

            if (raisedEventArgs.IsDirty)
            {
                IsDirty = true;
            }

            this.RaisedPropertyChanged("DeviceDriver", raisedEventArgs.PropertyName, raisedEventArgs.IsDirty);
        }

        public bool Save()
        {
            // Deletion takes priority over the other flags. A view model that is both new and
            // deleted goes to Delete, which only clears its flags because nothing was ever saved.
            if (_isDeleted)
            {
                return Delete();
            }
            else if (_isNew)
            {
                return Add();
            }
            else
            {
                return Update();
            }
        }

        private bool Delete()
        {
            if (_isNew)
            {
                ClearEditFlags();
                return true;
            }
			System.Configuration.Configuration config = PMConfig.XmlManager.GetConfiguration("Driver.Config", "DeviceDrivers");
            // A leading character that Utilities.IsInteger accepts gets an underscore prefix, and
            // then spaces become dashes. If it accepts "3", the original name "3 West Printer"
            // yields "_3-West-Printer".
            string tempdevicedrivername = (!string.IsNullOrEmpty(_originalDriverName) && Utilities.IsInteger(_originalDriverName.Substring(0, 1)) == true) ? "_" + _originalDriverName : _originalDriverName;
            tempdevicedrivername = tempdevicedrivername.Replace(" ", "-");
			ConfigurationSection section = config.GetSection("DeviceDrivers" + "/" + tempdevicedrivername);
            if (null == section)
                return false;
            ConfigurationSectionGroup sectionGroup = config.GetSectionGroup("DeviceDrivers");
            if (null == sectionGroup)
                return false;
            // Removing the section from the group and saving in Full mode writes the removal to
            // the file. A missing section or group returns false earlier and leaves the edit flags
            // set.
            sectionGroup.Sections.Remove(tempdevicedrivername);
            section.SectionInformation.ForceSave = true;
			config.Save(ConfigurationSaveMode.Full);
            ClearEditFlags();
            return true;
        }

        private bool Add()
        {
			System.Configuration.Configuration config = PMConfig.XmlManager.GetConfiguration("Driver.config");
			PMConfig.PrintManagerConfigurationSection section = new PMConfig.PrintManagerConfigurationSection();
			string temploc = Utilities.CollapseSpaces(DeviceDriver.DriverName.Trim());
            // Add collapses runs of spaces before replacing them with dashes, while Delete and
            // Update only replace spaces, so the collapsed name is kept as the original name.
            if (Utilities.IsInteger(temploc.Substring(0, 1)) == false)
            {
                section.SectionName = Utilities.CollapseSpaces(DeviceDriver.DriverName.Trim()).Replace(' ', '-');
            }
            else
            {
                section.SectionName = "_" + Utilities.CollapseSpaces(DeviceDriver.DriverName.Trim()).Replace(' ', '-');
            }
			PMConfig.XmlManager.CreateSectionGroup(config, section, "DeviceDrivers");
			PMConfig.PrintManagerConfigurationElementCollection collection = new PMConfig.PrintManagerConfigurationElementCollection();
            // Subclasses fill the new section's instance collection through AddSection before it
            // is attached and saved; the base hook adds nothing.
            this.AddSection(collection);
            section.Instances = collection;
			config.Save(ConfigurationSaveMode.Full);
            // " Lab   Printer " is stored here as "Lab Printer", from which Update and Delete
            // rebuild "Lab-Printer", the section name created above.
            OriginalDriverName = temploc;
            ClearEditFlags();
            return true;
        }

        private bool Update()
        {
			System.Configuration.Configuration config = PMConfig.XmlManager.GetConfiguration("Driver.Config", "DeviceDrivers");
            string tempdevicedrivername = (!string.IsNullOrEmpty(_originalDriverName) && Utilities.IsInteger(_originalDriverName.Substring(0, 1)) == true) ? "_" + _originalDriverName : _originalDriverName;
            tempdevicedrivername = tempdevicedrivername.Replace(" ", "-");
			PMConfig.PrintManagerConfigurationSection section = (PMConfig.PrintManagerConfigurationSection)config.GetSection("DeviceDrivers" + "/" + tempdevicedrivername);
            if (null == section)
                return false;
            string tempnewdevicedrivername = DeviceDriver.DriverName.Trim();
            if (Utilities.IsInteger(tempnewdevicedrivername.Substring(0, 1)))
            {
                tempnewdevicedrivername = "_" + DeviceDriver.DriverName;
            }
            tempnewdevicedrivername = tempnewdevicedrivername.Replace(" ", "-");
            ConfigurationSectionGroup sectionGroup = config.GetSectionGroup("DeviceDrivers");
            if (null == sectionGroup)
                return false;
            ConfigurationSectionCollection groupSections = sectionGroup.Sections;
			PMConfig.PrintManagerConfigurationElementCollection elements = section.Instances;
			foreach (PMConfig.PrintManagerConfigurationElement collectionElement in elements)
            {
                // Each stored instance is passed to UpdateSection so a subclass can write the
                // driver's current values into it before the section is recreated.
                this.UpdateSection(collectionElement);
            }
			PMConfig.PrintManagerConfigurationSection config_section = new PMConfig.PrintManagerConfigurationSection();
            config_section.SectionName = tempnewdevicedrivername;
            config_section.Instances = section.Instances;
			// The old section is removed and a new one holding the same instances is added under
			// the new name, so a rename moves the settings instead of duplicating them.
			groupSections.Remove(section.SectionInformation.Name);
			section.SectionInformation.ForceSave = true;
			groupSections.Add(tempnewdevicedrivername, config_section);
			config.Save(ConfigurationSaveMode.Full);
            // This tracks the new name so the next Update or Delete finds the renamed section.
            OriginalDriverName = DeviceDriver.DriverName;
			ClearEditFlags();
            return true;
        }

        /// <summary>
        /// This runs only after a successful save, or after deleting a driver that was never saved.
        /// Failed lookups return false earlier, so the pending change stays flagged for another
        /// Save.
        /// </summary>
        private void ClearEditFlags()
        {
            _isNew = false;
            _isDeleted = false;
            IsDirty = false;
        }

        protected virtual void AddSection(PMConfig.PrintManagerConfigurationElementCollection configurationElementCollection)
        {
        }

        protected virtual void UpdateSection(PMConfig.PrintManagerConfigurationElement collectionElement)
        {
        }
    }
}
