using System;
using System.Configuration;
using System.ComponentModel;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Hosts;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// This class is a base class for HostHandler configuration controllers.
    /// It contains code that handles isNew, and isDeleted and updates the host configuration file accordingly.
    /// </summary>
    public class HostHandlerViewModel : ViewModelBase
    {
        /// <summary>
        /// _isNew and _isDeleted together decide what Save does; ClearEditFlags resets both after
        /// each successful store action.
        /// </summary>
        private bool _isNew;
        private bool _isDeleted;
        private bool _isInError;
        /// <summary>
        /// Name the stored section was found under; kept so the old section can be found after the
        /// user renames the host.
        /// </summary>
        private string _originalHostName;

        private HostHandlerBase _hostHandler;

        protected bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// Value indicating there is an error on the user interface (UI) and that the record cannot be saved.
        /// </summary>
        public bool IsInError
        {
            get
            {
                return _isInError;
            }
            set
            {
                _isInError = value;
                RaisedPropertyChanged("IsInError");
            }
        }
        
        protected string OriginalHostName
        {
            get { return _originalHostName; }
            set { _originalHostName = value; }
        }

        public HostHandlerBase HostHandler
        {
            get { return _hostHandler; }
            // Moves the change subscription from the old handler to the new one and records its
            // current name as the original.
            private set
            {
                if (_hostHandler != null)
                {
                    _hostHandler.PropertyChanged -= OnHostHandlerPropertyChanged;
                }

                _hostHandler = value;

                if (_hostHandler != null)
                {
                    _originalHostName = _hostHandler.HostName;
                    _hostHandler.PropertyChanged += OnHostHandlerPropertyChanged;
                }
            }
        }

        public HostHandlerViewModel(HostHandlerBase hostHandler, bool isNew)
        {
            _isNew = isNew;
            HostHandler = hostHandler;
        }

        void OnHostHandlerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisedPropertyChangedEventArgs args = e as RaisedPropertyChangedEventArgs;

            // Only RaisedPropertyChangedEventArgs carry the dirty flag, so plain notifications are
            // not forwarded.
            if (args == null)
            {
                return;
            }

            // Only sets the dirty flag; a clean change never clears one already set.
            if (args.IsDirty)
            {
                IsDirty = true;
            }

            RaisedPropertyChanged("HostHandler", args.PropertyName, args.IsDirty);
        }

        /// <summary>
        /// Deletion takes priority over the new flag. Returns false when the section or group
        /// cannot be found.
        /// </summary>
        public bool Save()
        {
            if (_isDeleted)
            {
                return Delete();
            }

            return _isNew ? Add() : Update();
        }

        /// <summary>
        /// Deletes the record from the persistent store by removing its section from the host configuration.
        /// </summary>
        /// <returns></returns>
        private bool Delete()
        {
            // If the record is new, nothing to do, it does not exist in the persistent store, tell client the delete succeeded.
            if (_isNew)
            {
                ClearEditFlags();

                return true;
            }

            System.Configuration.Configuration configuration = XmlManager.GetConfiguration("Host.config", "HostHandlers");
            // Section name from a host name: a leading underscore if it starts with a digit, then
            // spaces become hyphens. For example, "3 North" becomes "_3-North". Throws if the
            // stored name is empty.
            string sectionName = Utilities.IsInteger(_originalHostName.Substring(0, 1)) ? "_" + _originalHostName : _originalHostName;
            sectionName = sectionName.Replace(" ", "-");

            ConfigurationSection section = configuration.GetSection("HostHandlers/" + sectionName);

            if (section == null)
            {
                return false;
            }

            ConfigurationSectionGroup sectionGroup = configuration.GetSectionGroup("HostHandlers");

            if (sectionGroup == null)
            {
                return false;
            }

            sectionGroup.Sections.Remove(sectionName);
            // Marks the removed section to be written even though its content is unchanged.
            section.SectionInformation.ForceSave = true;
            configuration.Save(ConfigurationSaveMode.Full);

            ClearEditFlags();

            return true;
        }

        /// <summary>
        /// Adds the record into the persistent store by entering the configuration node into the host configuration.
        /// </summary>
        /// <returns></returns>
        private bool Add()
        {
            System.Configuration.Configuration configuration = XmlManager.GetConfiguration("Host.config");

            PrintManagerConfigurationSection printManagerConfigurationSection = new PrintManagerConfigurationSection();

            // Trims the name and collapses runs of spaces before hyphenating. For example, " Main
            // Desk " becomes "Main-Desk".
            string name = Utilities.CollapseSpaces(HostHandler.HostName.Trim());

            // Section names must not start with a number, so such names are prefixed with an underscore.
            if (!Utilities.IsInteger(name.Substring(0, 1)))
            {
                printManagerConfigurationSection.SectionName = Utilities.CollapseSpaces(HostHandler.HostName.Trim()).Replace(' ', '-');
            }
            else
            {
                printManagerConfigurationSection.SectionName = "_" + Utilities.CollapseSpaces(HostHandler.HostName.Trim()).Replace(' ', '-');
            }

            // The section is registered under the HostHandlers group before its instances are
            // attached and saved.
            XmlManager.CreateSectionGroup(configuration, printManagerConfigurationSection, "HostHandlers");

            PrintManagerConfigurationElementCollection printManagerConfigurationElementCollection = new PrintManagerConfigurationElementCollection();

            // Derived classes fill the collection with their own settings.
            AddSection(printManagerConfigurationElementCollection);

            // Attach the configurationElementCollection to the printManagerConfigurationSection
            printManagerConfigurationSection.Instances = printManagerConfigurationElementCollection;

            configuration.Save(ConfigurationSaveMode.Full);

            OriginalHostName = name;

            ClearEditFlags();

            return true;
        }

        /// <summary>
        /// Updates the record in the persistent store by replacing its configuration node in the host configuration.
        /// </summary>
        /// <returns></returns>
        private bool Update()
        {
            System.Configuration.Configuration configuration = XmlManager.GetConfiguration("Host.config", "HostHandlers");

            // Rebuilds the stored section name from the name held at the last load or save,
            // because HostName may already show the user's edit.
            string originalHostNameSection = Utilities.IsInteger(OriginalHostName.Substring(0, 1)) ? "_" + OriginalHostName : OriginalHostName;
            originalHostNameSection = originalHostNameSection.Replace(" ", "-"); 

            // Get the user data that is stored in the configuration file. 
            PrintManagerConfigurationSection section = (PrintManagerConfigurationSection)configuration.GetSection("HostHandlers/" + originalHostNameSection);

            if (section == null)
            {
                return false;
            }

            // Unlike Add, spaces are not collapsed here, and the untrimmed name is used when a
            // digit prefix is added.
            string instanceName = HostHandler.HostName.Trim();

            if (Utilities.IsInteger(instanceName.Substring(0, 1)))
            {
                instanceName = "_" + HostHandler.HostName;
            }

            instanceName = instanceName.Replace(" ", "-");

            ConfigurationSectionGroup sectionGroup = configuration.GetSectionGroup("HostHandlers");

            if (sectionGroup == null)
            {
                return false;
            }

            ConfigurationSectionCollection collection = sectionGroup.Sections;

            PrintManagerConfigurationElementCollection configurationElementCollection = section.Instances;

            foreach (PrintManagerConfigurationElement element in configurationElementCollection)
            {
                // Lets derived classes write the edited values into each existing element before
                // the section is moved.
                UpdateSection(element);
            }

            PrintManagerConfigurationSection dynamicSection = new PrintManagerConfigurationSection();

            dynamicSection.SectionName = instanceName;
            dynamicSection.Instances = section.Instances;

            // A rename is done as remove plus add under the new name, keeping the same instances.
            collection.Remove(section.SectionInformation.Name);
            section.SectionInformation.ForceSave = true;
            collection.Add(instanceName, dynamicSection);

            // Save the mode like this. 
            // https://msdn.microsoft.com/en-us/library/system.configuration.configurationmanager.openmachineconfiguration(v=vs.110).aspx
            configuration.Save(ConfigurationSaveMode.Full);

            // The next update or delete will look for the section under this name.
            OriginalHostName = HostHandler.HostName;

            ClearEditFlags();

            return true;
        }

        /// <summary>
        /// Clears the add, update, and delete flags that are used to desermine which persistent store action happens next.
        /// </summary>
        protected void ClearEditFlags()
        {
            _isNew = false;
            _isDeleted = false;
            IsDirty = false;
        }

        /// <summary>
        /// Extension point for subclasses; does nothing in this base class.
        /// </summary>
        protected virtual void AddSection(PrintManagerConfigurationElementCollection configurationElementCollection) { }

        protected virtual void UpdateSection(PrintManagerConfigurationElement collectionElement) { }
    }
}
