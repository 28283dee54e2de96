/*
 * Lets a user configure a PDF print device held by a PDFDriver, and writes that driver's settings
 * into print manager configuration elements. The user can pick the default pagination file beside
 * the executable, or choose custom mode and pick an XML file through a file dialog. Each choice
 * updates the driver's FormTemplateFile and the UseConfigure and HasPageSettings flags that the
 * view binds to. Form codes are parsed from the driver's SupportedDocuments string on the first
 * read of FormCodesList, and switching modes may ask the user to discard them. AddSection and
 * UpdateSection override the base view model and copy the driver's values into elements keyed by
 * name.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Drawing.Printing;
using System.Linq;
using System.IO;
using System.Windows;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.ViewModels
{
    public class PDFDeviceViewModel : DeviceDriverViewModel
    {
        /// <summary>
        /// True in custom mode, where the template file is picked by browsing; BrowseCommand is
        /// enabled only while it is set.
        /// </summary>
        private bool _useConfigure;
        /// <summary>
        /// Set once a template file is assigned, either by default mode or by a completed browse;
        /// entering custom mode clears it until a file is chosen.
        /// </summary>
        private bool _hasPageSettings;
        /// <summary>
        /// Filled on the first read of PrintersList and reused after that.
        /// </summary>
        private List<string> _printersList;
        private List<PaperSource> _paperTrayList = new List<PaperSource>();
        /// <summary>
        /// Null until FormCodesList is first read, which builds it from SupportedDocuments.
        /// </summary>
        private ObservableCollection<FormCodeViewModel> _formCodesList;
        private RelayCommand _defaultConfigCommand;
        private RelayCommand _customConfigCommand;
        private RelayCommand _browseCommand;
        private RelayCommand _addFormCodeCommand;
        private RelayCommand _deleteFormCodeCommand;

        public PDFDriver PDFDriver
        {
            // Yields null rather than throwing when DeviceDriver is some other driver type.
            get { return DeviceDriver as PDFDriver; }
        }
        
        public List<string> PrintersList
        {
            get
            {
                // The list is a snapshot, so printers installed after the first read do not appear
                // for the life of this view model.
                if (_printersList == null)
                {
                    _printersList = new List<string>();
                    foreach (var installedPrinter in PrinterSettings.InstalledPrinters)
                    {
                        // Each entry of InstalledPrinters is a printer name string, so ToString
                        // gives the name.
                        _printersList.Add(installedPrinter.ToString());
                    }
                }                 
                return _printersList;
            }
        }

        public List<PaperSource> PaperTrayList
        {
            get
            {
                return _paperTrayList;
            }
        }

        public bool UseConfigure
        {
            get { return _useConfigure; }
            set
            {
                _useConfigure = value;
                RaisedPropertyChanged("UseConfigure");
            }
        }

        public bool HasPageSettings
        {
            get { return _hasPageSettings; }
            set
            {
                _hasPageSettings = value;
                RaisedPropertyChanged("HasPageSettings");
            }
        }

        public ObservableCollection<FormCodeViewModel> FormCodesList
        {
            get
            {
                // The first read parses SupportedDocuments once; later changes to that string are
                // not reflected in this collection.
                return _formCodesList ?? (_formCodesList = LoadFormCodes());
            }
        }

        public RelayCommand DefaultConfigCommand
        {
            get
            {                
                // Commands are created on first access and cached, so every binding gets the same
                // instance.
                return _defaultConfigCommand ?? (_defaultConfigCommand = new RelayCommand(ExecuteDefaultConfigCommand));
            }
        }
                
        public RelayCommand CustomConfigCommand
        {
            get
            {                
                return _customConfigCommand ?? (_customConfigCommand = new RelayCommand(ExecuteCustomConfigCommand));
            }
        }

        public RelayCommand BrowseCommand
        {
            get
            {
                // The can-execute delegate ties Browse to UseConfigure, so the command is only
                // active in custom mode.
                return _browseCommand ?? (_browseCommand = new RelayCommand(ExecuteBrowseCommand, CanExecuteBrowseCommand));
            }
        }

        public RelayCommand AddFormCodeCommand
        {
            get
            {
                return _addFormCodeCommand ?? (_addFormCodeCommand = new RelayCommand(ExecuteAddFormCodeCommand, CanExecuteAddFormCodeCommand));
            }
        }

        public RelayCommand DeleteFormCodeCommand
        {
            get
            {
                return _deleteFormCodeCommand ?? (_deleteFormCodeCommand = new RelayCommand(ExecuteDeleteFormCodeCommand, CanExecuteDeleteFormCodeCommand));
            }
        }

        public PDFDeviceViewModel(PDFDriver pdfDriver, bool isNew = false)
            :base (pdfDriver, isNew)
        {}
        
        private void ExecuteDefaultConfigCommand(object parameter)
        {
            // Default mode relies on PaginationSettings.xml sitting in the application's base
            // directory.
            string defaultPaginationSettingsPath = AppDomain.CurrentDomain.BaseDirectory + "\\PaginationSettings.xml";

            // Without that file the command does nothing at all: there is no prompt, no flag
            // change, and the driver keeps its current template.
            if (!File.Exists(defaultPaginationSettingsPath))
            {
                return;
            }

            // The user's answer to the clear prompt only decides whether existing form codes are
            // removed; the switch to default mode below happens either way.
            ClearFormCodes();
            UseConfigure = false;
            HasPageSettings = true;
            PDFDriver.FormTemplateFile = defaultPaginationSettingsPath;
        }
        
        private void ExecuteCustomConfigCommand(object parameter)
        {
            // Custom mode also offers to drop form codes, then empties FormTemplateFile and lowers
            // HasPageSettings, so no template is in effect until Browse picks one.
            ClearFormCodes();
            UseConfigure = true;
            HasPageSettings = false;
            PDFDriver.FormTemplateFile = string.Empty;
        }

        private void ExecuteBrowseCommand(object parameter)
        {
            var openFileDialog =  new OpenFileDialog() { DefaultExt = ".xml", Filter = "Configuration File (.xml)|*.xml" };

            // ShowDialog returns bool?, so anything but true, including a cancelled dialog, leaves
            // the driver and the flags untouched.
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            PDFDriver.FormTemplateFile = openFileDialog.FileName;
            // HasPageSettings is raised only after a file is chosen, so in custom mode it marks
            // that a template exists.
            HasPageSettings = true;
        }

        private bool CanExecuteBrowseCommand(object parameter)
        {
            return UseConfigure == true;
        }

        private void ExecuteAddFormCodeCommand(object paramter)
        { }
                
        private bool CanExecuteAddFormCodeCommand(object paramter)
        {
            // Always false, so a control bound to this command stays disabled.
            return false;
        }

        private void ExecuteDeleteFormCodeCommand(object paramter)
        { }

        private bool CanExecuteDeleteFormCodeCommand(object paramter)
        {
            return false;
        }

        /// <summary>
        /// Writes eight key/value elements in a fixed order: Type is fixed to PDF, then Ordinal,
        /// Driver, Windows Printer, DefaultPrinter, IgnoreLineFeeder, ConfigFilePath and
        /// PageSettings are taken from the driver. A null collection is ignored.
        /// </summary>
        protected override void AddSection(PrintManagerConfigurationElementCollection configurationElementCollection)
        {
            if (configurationElementCollection == null)
            {
                return;
            }

            PrintManagerConfigurationElement configurationElement = new PrintManagerConfigurationElement();

            configurationElement.Key = "Type";
            configurationElement.Value = "PDF";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Ordinal";
            configurationElement.Value = PDFDriver.Ordinal;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Driver";
            configurationElement.Value = PDFDriver.DriverExecutable;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Windows Printer";
            configurationElement.Value = PDFDriver.WindowsPrinter;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "DefaultPrinter";
            configurationElement.Value = PDFDriver.UseDefaultPrinter;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "IgnoreLineFeeder";
            configurationElement.Value = PDFDriver.IgnoreLineFeeder;
            configurationElementCollection.Add(configurationElement);
            
            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "ConfigFilePath";
            configurationElement.Value = PDFDriver.FormTemplateFile;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            // PageSettings holds the raw SupportedDocuments string and is the only element here
            // marked with LockItem; UpdateSection sets the same flag again.
            configurationElement.Key = "PageSettings";
            configurationElement.Value = PDFDriver.SupportedDocuments;
            configurationElement.LockItem = true;
            configurationElementCollection.Add(configurationElement);
        }

        /// <summary>
        /// Refreshes one existing element from the driver by its key. Type and Driver are not
        /// matched, so they keep the values stored when the section was added; unknown keys and a
        /// null element are ignored.
        /// </summary>
        protected override void UpdateSection(PrintManagerConfigurationElement collectionElement)
        {
            if (collectionElement == null)
            {
                return;
            }

            switch (collectionElement.Key)
            {
                case "PageSettings":
                    collectionElement.Value = PDFDriver.SupportedDocuments;
                    collectionElement.LockItem = true;
                    break;
                case "Windows Printer":
                    collectionElement.Value = PDFDriver.WindowsPrinter;
                    break;
                case "Ordinal":
                    collectionElement.Value = PDFDriver.Ordinal;
                    break;
                case "DefaultPrinter":
                    collectionElement.Value = PDFDriver.UseDefaultPrinter;
                    break;
                case "IgnoreLineFeeder":
                    collectionElement.Value = PDFDriver.IgnoreLineFeeder;
                    break;
                case "ConfigFilePath":
                    collectionElement.Value = PDFDriver.FormTemplateFile;                    
                    break;
            }
        }       

        private ObservableCollection<FormCodeViewModel> LoadFormCodes()
        {
            // A null, empty or whitespace-only SupportedDocuments gives an empty collection rather
            // than null, so callers can always enumerate the result.
            if (string.IsNullOrEmpty(PDFDriver.SupportedDocuments) || string.IsNullOrWhiteSpace(PDFDriver.SupportedDocuments))
            {
                return new ObservableCollection<FormCodeViewModel>();
            }

            // Entries are separated by ';' and the fields within an entry by ','. For example,
            // "A,1;B,2;" splits into "A,1", "B,2" and an empty string; the empty one is skipped,
            // and two FormCodeViewModels are built from {"A","1"} and {"B","2"}.
            string[] docAndFormCodes = PDFDriver.SupportedDocuments.Split(new char[] { ';' });
            var formCodeViewModels = new ObservableCollection<FormCodeViewModel>();

            foreach (string formCode in docAndFormCodes.Where(formCode => !string.IsNullOrEmpty(formCode) && !string.IsNullOrWhiteSpace(formCode)))
            {
                // Each form code receives the driver's FormTemplateFile as it stands at load time.
                formCodeViewModels.Add(new FormCodeViewModel(formCode.Split(new char[] { ',' }), PDFDriver.FormTemplateFile));
            }

            return formCodeViewModels;
        }

        /// <summary>
        /// Works on the backing field, so it sees only codes already loaded through FormCodesList.
        /// It returns without asking when there are none, and keeps them unless the user answers
        /// Yes.
        /// </summary>
        private void ClearFormCodes()
        {
            if (!_formCodesList.Any())
            {
                return;
            }

            // The prompt text and title come from the localized resource strings.
            MessageBoxResult messageBoxResult = MessageBox.Show(Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.PROMPT_CLEAR_FORM_CODES, Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.TITLE_PRINT_MANAGER_CONFIGURATION, MessageBoxButton.YesNo);
            if (messageBoxResult != MessageBoxResult.Yes)
            {
                return;
            }
            
            // Clearing the ObservableCollection raises a reset notification, so bound lists empty
            // at once; the driver's SupportedDocuments string is not changed here.
            _formCodesList.Clear();
       }
    }
}
