/*
 * Drives a configuration window that lists host handlers and device drivers read from two
 * configuration files, and lets the user add, delete, sort and export them while it tracks unsaved
 * changes. The constructor checks for administrator rights and then loads both lists through
 * XmlManager. Every item it creates, whether loaded or added later, has its PropertyChanged wired
 * to a handler that can set the shared IsDirty flag. The commands are RelayCommands built on first
 * access, and adding an item re-applies whatever sort column and direction the grid last
 * requested. Closing goes through CanClose, which on unsaved changes may call RestartService to
 * launch a helper executable.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Windows;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Common.AttachedCommands;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Converters;
using Fenvato.PrintManager.Drivers;
using Fenvato.PrintManager.Hosts;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// IsDirty and RaisedPropertyChanged are not declared here and come from ViewModelBase; this
    /// class only sets IsDirty and raises notices by property name, so renamed properties must be
    /// matched in those strings.
    /// </summary>
    public class PrintManagerConfigurationViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Active tab index: 0 shows the host content and 1 the device content, while any other
        /// value collapses both.
        /// </summary>
        private int _selectedTabIndex;
        /// <summary>
        /// Both lists are readonly and built once in the constructor. Add, delete and sort change
        /// these same instances in place, so bindings to them never need re-pointing.
        /// </summary>
        private readonly SortableObservableCollection<HostHandlerViewModel> _hostHandlersList;
        private readonly SortableObservableCollection<DeviceDriverViewModel> _deviceDriverList;
        /// <summary>
        /// Current selections are written directly to the fields by the constructor and the sort
        /// methods, and through the properties elsewhere so that a change notice is raised.
        /// </summary>
        private HostHandlerViewModel _selectedHostHandler;
        private DeviceDriverViewModel _selectedDeviceDriver;
        /// <summary>
        /// These converters are used only to build sort keys for the type columns, turning a
        /// handler or driver type into its display string.
        /// </summary>
        private readonly HostHandlerTypeToStringConverter _hostHandlerTypeToStringConverter = new HostHandlerTypeToStringConverter();
        private readonly DriverTypeToStringConverter _driverTypeToStringConverter = new DriverTypeToStringConverter();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/Sets SelectedTabIndex, selected tab index on Quick Access Bar
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                // Both visibility properties are computed from the index, so they are announced
                // here as well; without these calls the bound content would keep its old
                // visibility.
                RaisedPropertyChanged("SelectedTabIndex");
                RaisedPropertyChanged("HostContentVisibility");
                RaisedPropertyChanged("DeviceContentVisibility");
            }
        }

        /// <summary>
        /// Gets purchase host content visibility property
        /// </summary>
        public Visibility HostContentVisibility
        {
            get
            {
                // The host content is visible only on tab 0.
                if (_selectedTabIndex == 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets/sets HostHandlersList
        /// </summary>
        public ObservableCollection<HostHandlerViewModel> HostHandlersList
        {
            // Exposed read-only as ObservableCollection; sorting uses the
            // SortableObservableCollection methods on the field.
            get { return _hostHandlersList; }
        }

        /// <summary>
        /// Gets/sets SelectedHost
        /// </summary>
        public HostHandlerViewModel SelectedHostHandler
        {
            get { return _selectedHostHandler; }
            set
            {
                // The setter does not compare with the old value, so assigning the same item still
                // raises a notice; the sort methods rely on that to refresh the selection.
                _selectedHostHandler = value;
                RaisedPropertyChanged("SelectedHostHandler");
            }
        }

        /// <summary>
        /// Gets Device content visibility property
        /// </summary>
        public Visibility DeviceContentVisibility
        {
            get
            {
                // The device content is visible only on tab 1.
                if (_selectedTabIndex == 1)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets/sets DeviceConfigurationList
        /// </summary>
        public ObservableCollection<DeviceDriverViewModel> DeviceDriverList
        {
            get { return _deviceDriverList; }
        }

        /// <summary>
        /// Get/sets SelectedDevice
        /// </summary>
        public DeviceDriverViewModel SelectedDeviceDriver
        {
            get { return _selectedDeviceDriver; }
            set
            {
                // Like the host selection, it notifies even when the value is unchanged; delete
                // commands read this property to decide what to remove.
                _selectedDeviceDriver = value;
                RaisedPropertyChanged("SelectedDeviceDriver");
            }
        }

        private RelayCommand _saveCommand;
        /// <summary>
        /// Save the current setting
        /// </summary>
        public RelayCommand SaveCommand
        {
            get
            {
                // Each command is created on first access and then cached; the second argument
                // ties Save's enabled state to IsDirty through CanExecuteSaveCommand.
                return _saveCommand ?? (_saveCommand = new RelayCommand(ExecuteSaveCommand, CanExecuteSaveCommand));
            }
        }

        private RelayCommand _exportCommand;
        /// <summary>
        /// Export command for the configuration files
        /// </summary>
        public RelayCommand ExportCommand
        {
            get
            {
                // Export has no CanExecute delegate, so it is enabled whether or not there are
                // unsaved changes.
                return _exportCommand ?? (_exportCommand = new RelayCommand(ExecuteExportCommand));
            }
        }
        
        private RelayCommand _exitCommand;
        /// <summary>
        /// Gets/sets Cancel command
        /// </summary>
        public RelayCommand ExitCommand
        {
            get
            {
                // Exit shuts the application down only after CanClose agrees.
                return _exitCommand ?? (_exitCommand = new RelayCommand(ExecuteExitCommand));
            }
        }

        private RelayCommand _aboutCommand;
        /// <summary>
        /// Gets About Command
        /// </summary>
        public RelayCommand AboutCommand
        {
            get
            {
                return _aboutCommand ?? (_aboutCommand = new RelayCommand(ExecuteAboutCommand));
            }
        }

        private RelayCommand _gpmNetHelpCommand;
        /// <summary>
        /// Gets Applications' help Command
        /// </summary>
        public RelayCommand GpmNetHelpCommand
        {
            get
            {
                return _gpmNetHelpCommand ?? (_gpmNetHelpCommand = new RelayCommand(ExecuteGpmNetHelpCommand));
            }
        }

        #region Host Command

        /// <summary>
        /// Last sort column and direction sent by the grid, kept so that a newly added host can be
        /// placed in the same order. The column stays null until the first sort request.
        /// </summary>
        private string _sortHostColumn;
        private ListSortDirection _sortHostDirection;
        private RelayCommand _sortHostCommand;
        private RelayCommand _addHostCommand;
        private RelayCommand _deleteHostCommand;

        /// <summary>
        /// Gets/sets SortColumnCommand
        /// </summary>
        public RelayCommand SortHostCommand
        {
            get
            {
                return _sortHostCommand ?? (_sortHostCommand = new RelayCommand(ExecuteSortHostCommand));
            }
        }

        /// <summary>
        /// Adds a new HostHandle
        /// </summary>
        public RelayCommand AddHostCommand
        {
            get
            {
                // CanExecuteAddHostCommand returns true, so Add stays enabled; an unknown type
                // string is dealt with in ExecuteAddHostCommand instead.
                return _addHostCommand ?? (_addHostCommand = new RelayCommand(ExecuteAddHostCommand, CanExecuteAddHostCommand));
            }
        }

        #endregion Host Command

        #region Device Command

        /// <summary>
        /// Device counterparts of the host sort state, with the same null-until-first-sort rule.
        /// </summary>
        private string _sortDeviceColumn;
        private ListSortDirection _sortDeviceDirection;
        private RelayCommand _sortDeviceCommand;
        private RelayCommand _addDeviceCommand;
        
        /// <summary>
        /// Gets/sets SortColumnCommand
        /// </summary>
        public RelayCommand SortDeviceCommand
        {
            get
            {
                return _sortDeviceCommand ?? (_sortDeviceCommand = new RelayCommand(ExecuteSortDeviceCommand));
            }
        }

        /// <summary>
        /// Deletes a HostHandle 
        /// </summary>
        public RelayCommand DeleteHostCommand
        {
            get
            {
                // Delete is enabled only while a host is selected.
                return _deleteHostCommand ?? (_deleteHostCommand = new RelayCommand(ExecuteDeleteHostCommand, CanExecuteDeleteHostCommand));
            }
        }

        /// <summary>
        /// Adds a new HostDevice
        /// </summary>
        public RelayCommand AddDeviceCommand
        {
            get
            {
                return _addDeviceCommand ?? (_addDeviceCommand = new RelayCommand(ExecuteAddDeviceCommand, CanExecuteAddDeviceCommand));
            }
        }

        private RelayCommand _deleteDeviceCommand;
        /// <summary>
        /// Deletes a HostDevice 
        /// </summary>
        public RelayCommand DeleteDeviceCommand
        {
            get
            {
                // Enabled only while a device driver is selected.
                return _deleteDeviceCommand ?? (_deleteDeviceCommand = new RelayCommand(ExecuteDeleteDeviceCommand, CanExecuteDeleteDeviceCommand));
            }
        }
        
        #endregion Device Command

        #endregion


        /// <summary>
        /// Default Constructor
        /// </summary>
        public PrintManagerConfigurationViewModel()
        {
            // Rights are checked before anything is loaded; when they are missing, a message is
            // shown and Shutdown is requested with exit code 0.
            if(!Utilities.IsUserAdministrator)
            {
                MessageBox.Show(Resources.MESSAGE_MUST_HAVE_ADMIN_TO_RUN, Resources.TITLE_PRINT_MANAGER_CONFIGURATION);
                Application.Current.Shutdown(0);
            }

            // Loading subscribes each created item to the dirty handlers, so edits to loaded
            // entries can mark this view model dirty.
            _hostHandlersList = PopulateHostHandlers();
            _deviceDriverList = PopulateDeviceDrivers();

            // The fields are set directly, so no change notices are raised during construction.
            // The first item of each list is selected, or null when a list is empty, for example
            // when a configuration file could not be read.
            _selectedTabIndex = 0;
            _selectedHostHandler = _hostHandlersList.Count > 0 ? _hostHandlersList[0] : null;
            _selectedDeviceDriver = _deviceDriverList.Count > 0 ? _deviceDriverList[0] : null;
        }

        #region Private Methods
        
        /// <summary>
        /// Changes dirty flag if any HotHandler properties change
        /// </summary>
        private void OnHostHandlerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only RaisedPropertyChangedEventArgs carries an IsDirty value. A plain
            // PropertyChangedEventArgs from an item is ignored here.
            var raisedPropertyChangedEventArgs = e as RaisedPropertyChangedEventArgs;
            if (raisedPropertyChangedEventArgs == null)
            {
                return;
            }

            // This handler only ever sets the flag. Clearing it happens in ExecuteSaveCommand and
            // CanClose.
            if (raisedPropertyChangedEventArgs.IsDirty)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Changes dirty flag if any DeviceDriver properties change
        /// </summary>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as the host handler: only a RaisedPropertyChangedEventArgs whose IsDirty
            // is true marks the view model dirty.
            var raisedPropertyChangedEventArgs = e as RaisedPropertyChangedEventArgs;
            if (raisedPropertyChangedEventArgs == null)
            {
                return;
            }

            if (raisedPropertyChangedEventArgs.IsDirty)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Clears the dirty flag
        /// </summary>
        private void ExecuteSaveCommand(object parameter)
        {
            // Clearing IsDirty also disables SaveCommand through CanExecuteSaveCommand until
            // another change sets the flag again.
            IsDirty = false;
        }

        /// <summary>
        /// Save commad will be executed only if IsDirty is true
        /// </summary>
        private bool CanExecuteSaveCommand(object parameter)
        {
            // Returns the shared flag, which item edits, deletions and this class's own handlers
            // all feed.
            return IsDirty;
        }

        /// <summary>
        /// Exports the host and driver configuration files
        /// </summary>
        private void ExecuteExportCommand(object parameter)
        {
            // Uses the Windows Forms folder picker from WPF code; its Description labels the
            // dialog.
            var locationDialog = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = Resources.LABEL_BROWSE
            };

            var result = locationDialog.ShowDialog();
            // Cancelling or closing the dialog returns before any path is built or file copied.
            if(result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The sources are the two files in the application's base directory. That path
            // normally ends with a separator, so plain concatenation forms the file path.
            string hostFilePath = AppDomain.CurrentDomain.BaseDirectory + "Host.config";
            string driverFilePath = AppDomain.CurrentDomain.BaseDirectory + "Driver.config";
            // Adds a trailing backslash only when one is missing, so the file names can be
            // appended. For example, C:\Out becomes C:\Out\ while C:\ stays as it is.
            string directoryPath = locationDialog.SelectedPath.EndsWith("\\") ? 
                locationDialog.SelectedPath 
                : locationDialog.SelectedPath + "\\";

            // Copies the files as they are on disk in the application folder, and replaces files
            // of the same name in the target. IO and access errors from File.Copy, such as a
            // missing source file, are shown to the user in a message box.
            try
            {
                // Both copies share one try block, so if the host copy throws, the driver copy is
                // not attempted.
                File.Copy(hostFilePath, directoryPath + "Host.config", true);
                File.Copy(driverFilePath, directoryPath + "Driver.config", true);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Resources.TITLE_PRINT_MANAGER_CONFIGURATION);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(ex.Message, Resources.TITLE_PRINT_MANAGER_CONFIGURATION);
            }
        }

        /// <summary>
        /// Close the window
        /// </summary>
        private void ExecuteExitCommand(object parameter)
        {
            // CanClose may prompt about unsaved changes, and choosing Cancel there keeps the
            // application running.
            if (CanClose())
            {
                Application.Current.Shutdown(0);
            }
        }
        
        /// <summary>
        /// Shows about window
        /// </summary>
        private void ExecuteAboutCommand(object parameter)
        {
            var aboutGPMWindow = new AboutGPMWindow();
            // ShowDialog blocks until the about window is closed.
            aboutGPMWindow.ShowDialog();
        }

        /// <summary>
        /// Launches the the help file
        /// </summary>
        private void ExecuteGpmNetHelpCommand(object parameter)
        {
            // Hands a web address to Process.Start, which opens it with the system's registered
            // handler.
            System.Diagnostics.Process.Start("https://support.printhelp.example/webhelp/GPM.NET/GPM.NET.htm");
        }

        #region Host Methods

        /// <summary>
        /// Sorts the Host based on the given column name and sort direction
        /// </summary>
        private void ExecuteSortHostCommand(object paramter)
        {
            // The grid passes GridViewSortCommandArgs. Any other parameter, including null, does
            // nothing.
            var gridViewSortCommandArgs = paramter as GridViewSortCommandArgs;
            if (gridViewSortCommandArgs == null)
            {
                return;
            }

            // SortHostHandlers also stores the column and direction, which later adds reuse.
            SortHostHandlers(gridViewSortCommandArgs.SortColumn, gridViewSortCommandArgs.SortDirection);
        }

        /// <summary>
        /// Adds a new hostHandler
        /// </summary>
        private void ExecuteAddHostCommand(object parameter)
        {
            // The parameter is a type key string. Null, empty or non-string values return early,
            // and keys other than LCN and NPG add nothing but still reach the re-sort below.
            string hostHandlerType = parameter as string;
            if (string.IsNullOrEmpty(hostHandlerType))
            {
                return;
            }
            
            switch (hostHandlerType)
            {
                case "LCN":
                    // A new handler is built with its parameterless constructor and wrapped with
                    // false as the second argument, the same as loaded entries. It is subscribed
                    // for dirty tracking, appended, then made the selection with a change notice.
                    var lcnHostHandler = new LCNHostHandler();
                    var lcnHostHandlerViewModel = new LCNHostViewModel(lcnHostHandler, false);
                    lcnHostHandlerViewModel.PropertyChanged += OnHostHandlerPropertyChanged;
                    _hostHandlersList.Add(lcnHostHandlerViewModel);
                    SelectedHostHandler = lcnHostHandlerViewModel;
                    break;

                case "NPG":
                    var npgHostHandler = new NPGHostHandler();
                    var npgHostHandlerViewModel = new NPGHostViewModel(npgHostHandler, false);
                    npgHostHandlerViewModel.PropertyChanged += OnHostHandlerPropertyChanged;
                    _hostHandlersList.Add(npgHostHandlerViewModel);
                    SelectedHostHandler = npgHostHandlerViewModel;
                    break;
            }

            // Re-applies the last sort so the new host lands in order. Before any column has been
            // sorted, SortHostHandlers returns at once, so the host stays at the end of the list.
            SortHostHandlers(_sortHostColumn, _sortHostDirection);
        }

        /// <summary>
        /// Can execute or not in ExecuteAddHostCommand method
        /// </summary>
        private bool CanExecuteAddHostCommand(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected HostHandler
        /// </summary>
        private void ExecuteDeleteHostCommand(object parameter)
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show(Resources.PROMPT_DELETE_HOST, Resources.TITLE_PRINT_MANAGER_CONFIGURATION, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }

            // The index is taken before removal so the next selection can stay at the same
            // position; -1 means the selection is not in the list.
            var index = _hostHandlersList.IndexOf(SelectedHostHandler);
            if (index == -1)
            {
                return;
            }

            // Unsubscribing stops the removed view model from marking this one dirty. IsDeleted is
            // set on it before it leaves the list.
            SelectedHostHandler.PropertyChanged -= OnHostHandlerPropertyChanged;
            SelectedHostHandler.IsDeleted = true; //Mark for delete
            _hostHandlersList.Remove(SelectedHostHandler);
            // Removal sets IsDirty directly because no item property change reports it.
            IsDirty = true;
            
            // This picks the item that slid into the removed slot, or the new last item. With
            // three hosts, removing index 2 leaves a Count of 2, so index becomes 1; removing the
            // only host gives -1 and a null selection.
            if (index == _hostHandlersList.Count)
            {
                index--;
            }

            SelectedHostHandler = index == -1 ? null : _hostHandlersList[index];
        }

        /// <summary>
        /// Can execute or not in ExecuteDeleteHostCommand method
        /// </summary>
        private bool CanExecuteDeleteHostCommand(object parameter)
        {
            return SelectedHostHandler != null;
        }

        #endregion Host Methods

        #region Device Methods

        /// <summary>
        /// Sorts the device based on the given column name and sort direction
        /// </summary>
        private void ExecuteSortDeviceCommand(object paramter)
        {
            // Same contract as the host sort: only GridViewSortCommandArgs is acted on.
            var gridViewSortCommandArgs = paramter as GridViewSortCommandArgs;
            if (gridViewSortCommandArgs == null)
            {
                return;
            }

            SortDeviceDrivers(gridViewSortCommandArgs.SortColumn, gridViewSortCommandArgs.SortDirection);
        }

        /// <summary>
        /// Adds a new DeviceDriverViewModel
        /// </summary>
        private void ExecuteAddDeviceCommand(object parameter)
        {
            // The parameter is a type key; null, empty or non-string values return early. These
            // keys (AATB, GATB, PDF, MIR, ITIN, OPTAT, NULL) are not the same set as the Type
            // values read in PopulateDeviceDrivers, which use ATB and ITINERARY.
            string deviceDriverType = parameter as string;
            if (string.IsNullOrEmpty(deviceDriverType))
            {
                return;
            }

            switch (deviceDriverType)
            {
                case "AATB":
                    // AATB and GATB both build an ATBDriver and an ATBDeviceViewModel, differing
                    // only in the assembly file name passed to the driver.
                    var aatbDriver = new ATBDriver("Fenvato.PrintManager.ApolloATBDriver.dll");
                    var aatbDeviceViewModel = new ATBDeviceViewModel(aatbDriver, false);
                    aatbDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(aatbDeviceViewModel);
                    SelectedDeviceDriver = aatbDeviceViewModel;
                    break;

                case "GATB":
                    var gatbDriver = new ATBDriver("Fenvato.PrintManager.ElsavanATBDriver.dll");
                    var gatbDeviceViewModel = new ATBDeviceViewModel(gatbDriver, false);
                    gatbDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(gatbDeviceViewModel);
                    SelectedDeviceDriver = gatbDeviceViewModel;
                    break;

                case "PDF":
                    // Each branch follows one pattern: construct the driver with an assembly file
                    // name, wrap it with false, subscribe for dirty tracking, append it and select
                    // it.
                    var pdfDriver = new PDFDriver("Fenvato.PrintManager.PDFPrintDriver.dll");
                    var pdfDeviceViewModel = new PDFDeviceViewModel(pdfDriver, false);
                    pdfDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(pdfDeviceViewModel);
                    SelectedDeviceDriver = pdfDeviceViewModel;
                    break;

                case "MIR":
                    var mirDriver = new MIRDriver("Fenvato.PrintManager.MIRDriver.dll");
                    var mirDeviceViewModel = new MIRDeviceViewModel(mirDriver, false);
                    mirDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(mirDeviceViewModel);
                    SelectedDeviceDriver = mirDeviceViewModel;
                    break;

                case "ITIN":
                    var itinDriver = new ITINDriver("Fenvato.PrintManager.ItineraryDriver.dll");
                    var itinDeviceViewModel = new ITINDeviceViewModel(itinDriver, false);
                    itinDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(itinDeviceViewModel);
                    SelectedDeviceDriver = itinDeviceViewModel;
                    break;

                case "OPTAT":
                    var optatDriver = new OPTATDriver("Fenvato.PrintManager.OPTATDriver.dll");
                    var optatDeviceViewModel = new OPTATDeviceViewModel(optatDriver, false);
                    optatDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(optatDeviceViewModel);
                    SelectedDeviceDriver = optatDeviceViewModel;
                    break;
                case "NULL":
                    var nullDriver = new NULLDriver("Fenvato.PrintManager.NULLDriver.dll");
                    var nullDeviceViewModel = new NULLDeviceViewModel(nullDriver, false);
                    nullDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                    _deviceDriverList.Add(nullDeviceViewModel);
                    SelectedDeviceDriver = nullDeviceViewModel;
                    break;
            }

            // Re-applies the remembered device sort. An unknown key adds nothing but still runs
            // this, and nothing is reordered before a first column sort.
            SortDeviceDrivers(_sortDeviceColumn, _sortDeviceDirection);
        }

        /// <summary>
        /// Can execute or not in ExecuteAddDeviceCommand method
        /// </summary>
        private bool CanExecuteAddDeviceCommand(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected HostDevice
        /// </summary>
        private void ExecuteDeleteDeviceCommand(object parameter)
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show(Resources.PROMPT_DELETE_DEVICE, Resources.TITLE_PRINT_MANAGER_CONFIGURATION, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }

            var index = _deviceDriverList.IndexOf(SelectedDeviceDriver);
            if (index == -1)
            {
                return;
            }

            // Unsubscribes before removal so the removed view model can no longer mark this one
            // dirty.
            SelectedDeviceDriver.PropertyChanged -= OnDevicePropertyChanged;

            _deviceDriverList.Remove(SelectedDeviceDriver);
            IsDirty = true;

            // Same selection rule as for hosts: removing the last of four drivers (index 3) leaves
            // a Count of 3, so the driver at index 2 is selected, and an emptied list gives null.
            if (index == _deviceDriverList.Count)
            {
                index--;
            }

            SelectedDeviceDriver = index == -1 ? null : _deviceDriverList[index];
        }

        /// <summary>
        /// Can execute or not in ExecuteDeleteDeviceCommand method
        /// </summary>
        private bool CanExecuteDeleteDeviceCommand(object parameter)
        {
            // Enables deletion only with a selected driver, so ExecuteDeleteDeviceCommand is not
            // reached with a null selection through the command.
            return SelectedDeviceDriver != null;
        }

        #endregion Device Methods

        #region Load and Save Methods

        /// <summary>
        /// Checks whether the window can be closed
        /// </summary>
        public bool CanClose()
        {
            // With no unsaved changes the window closes without any prompt.
            if (IsDirty)
            {
                // This prompt uses inline text and caption rather than entries from Resources.
                var result = MessageBox.Show("There are unsaved changes to the configuration files. Do you wish to save?", 
                    "GPM.NET Configuration", 
                    MessageBoxButton.YesNoCancel);

                // Cancel is the only answer that blocks closing.
                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }

                // Yes calls RestartService, and No skips it. Either answer then clears IsDirty and
                // lets the caller close.
                if(result == MessageBoxResult.Yes)
                {
                    RestartService();
                }

                IsDirty = false;
            }

            return true;
        }

        /// <summary>
        /// Gets all hostHandler configurations and send it back as collection
        /// </summary>
        private SortableObservableCollection<HostHandlerViewModel> PopulateHostHandlers()
        {
            var hostHandlerList = new SortableObservableCollection<HostHandlerViewModel>();

            // GetConfiguration receives the file name and section group name. A null result yields
            // an empty list, which leaves the host selection null in the constructor.
            var configuration = XmlManager.GetConfiguration("Host.Config", "HostHandlers");
            if (configuration == null)
            {
                return hostHandlerList;
            }

            var sectionGroup = configuration.GetSectionGroup("HostHandlers");
            if (sectionGroup == null)
            {
                return hostHandlerList;
            }

            //Gets all hostHandler configuration 
            var hostHandlerConfigurations = sectionGroup.Sections;
            // The key enumerator is used only to count. The counter indexes both Get and GetKey,
            // so it is advanced on every path, including skipped sections, to keep the two in
            // step.
            var enumerator = hostHandlerConfigurations.Keys.GetEnumerator();
            var counter = 0;
            while (enumerator.MoveNext())
            {
                //Read and assigned to the hostHandler object
                string hostHandlerSectionName = hostHandlerConfigurations.Get(counter).SectionInformation.SectionName;
                // Sections that are not PrintManagerConfigurationSection are skipped.
                var section = configuration.GetSection(hostHandlerSectionName) as PrintManagerConfigurationSection;
                if (section == null)
                {
                    counter++;
                    continue;
                }

                var key = hostHandlerConfigurations.GetKey(counter);
                // Turns the section key into a display name by dropping underscores and turning
                // hyphens into spaces. For example, Host_One-Two becomes HostOne Two.
                key = key.Contains("_") ? key.Replace("_", string.Empty).Replace("-", " ") : key.Replace("-", " ");
                // The Type element picks the handler class; any value other than LCN or NPG adds
                // nothing for that section.
                switch (section.GetElementValue("Type"))
                {
                    case "LCN":
                        // LCN entries take ClientID and Assembly and pass empty strings for the
                        // last two arguments; NPG entries also read Service Address.
                        var lcnHostHandler = new LCNHostHandler(
                            key,
                            section.GetElementValue("ClientID"),
                            HostHandlerType.LCN,
                            section.GetElementValue("Assembly"),
                            string.Empty,
                            string.Empty);

                        var lcnHostHandlerViewModel = new LCNHostViewModel(lcnHostHandler, false);
                        lcnHostHandlerViewModel.PropertyChanged += OnHostHandlerPropertyChanged;
                        hostHandlerList.Add(lcnHostHandlerViewModel);
                        break;

                    case "NPG":
                        var npgHostHandler = new NPGHostHandler(
                            key,
                            section.GetElementValue("ClientID"),
                            HostHandlerType.NPG,
                            section.GetElementValue("Assembly"),
                            section.GetElementValue("Service Address"));

                        var npgHostHandlerViewModel = new NPGHostViewModel(npgHostHandler, false);
                        npgHostHandlerViewModel.PropertyChanged += OnHostHandlerPropertyChanged;
                        hostHandlerList.Add(npgHostHandlerViewModel);
                        break;
                }

                counter++;
            }

            // The returned list is in file order; no sort is applied until the grid requests one.
            return hostHandlerList;
        }

        /// <summary>
        /// Gets all deviceDriver configurations and send it back as collection
        /// </summary>
        private SortableObservableCollection<DeviceDriverViewModel> PopulateDeviceDrivers()
        {
            var deviceDriverList = new SortableObservableCollection<DeviceDriverViewModel>();

            // Same loading pattern as hosts, against the driver file and the DeviceDrivers group;
            // a missing file or group gives an empty list.
            var configuration = XmlManager.GetConfiguration("Driver.Config", "DeviceDrivers");
            if (configuration == null)
            {
                return deviceDriverList;
            }

            var sectionGroup = configuration.GetSectionGroup("DeviceDrivers");
            if (sectionGroup == null)
            {
                return deviceDriverList;
            }

            //Gets all driver configurations 
            var driverSectionConfigurations = sectionGroup.Sections;
            // As for hosts, the enumerator only counts, and the counter must advance on every path
            // to stay aligned with Get and GetKey.
            var enumerator = driverSectionConfigurations.Keys.GetEnumerator();
            var counter = 0;
            while (enumerator.MoveNext())
            {
                //Read and assigned to the driver object
                string driverSectionName = driverSectionConfigurations.Get(counter).SectionInformation.SectionName;
                var section = configuration.GetSection(driverSectionName) as PrintManagerConfigurationSection;
                if (section == null)
                {
                    counter++;
                    continue;
                }

                var deviceDriverName = driverSectionConfigurations.GetKey(counter);
                // Same naming rule as for hosts: underscores are removed and hyphens become
                // spaces.
                deviceDriverName = deviceDriverName.Contains("_") ? deviceDriverName.Replace("_", string.Empty).Replace("-", " ") : deviceDriverName.Replace("-", " ");
                // Recognized Type values are MIR, ITINERARY, PDF, ATB, OPTAT and NULL. Each reads
                // Ordinal and Driver plus its own keys, and any other value is skipped.
                switch (section.GetElementValue("Type"))
                {
                    case "MIR":
                        var mirDriver = new MIRDriver(
                            deviceDriverName,
                            DriverType.MIR,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"),
                            section.GetElementValue("URI"));

                        var mirDeviceViewModel = new MIRDeviceViewModel(mirDriver, false);
                        mirDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(mirDeviceViewModel);
                        break;

                    case "ITINERARY":
                        // Element names must match the keys in the file exactly, including spaces,
                        // as in Lines Per Page and Font Name; the values are passed on as read.
                        var itinDriver = new ITINDriver(
                            deviceDriverName,
                            DriverType.ITINERARY,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"),
                            section.GetElementValue("Windows Printer"),
                            section.GetElementValue("DefaultPrinter"),
                            section.GetElementValue("IgnoreLineFeeder"),
                            section.GetElementValue("Lines Per Page"),
                            section.GetElementValue("Top Margin"),
                            section.GetElementValue("Left Margin"),
                            section.GetElementValue("Characters Per Line"),
                            section.GetElementValue("Font Name"),
                            section.GetElementValue("Font Size"),
                            section.GetElementValue("Line Spacing"));

                        var itinDeviceViewModel = new ITINDeviceViewModel(itinDriver, false);
                        itinDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(itinDeviceViewModel);
                        break;

                    case "PDF":
                        var pdfDriver = new PDFDriver(
                            deviceDriverName,
                            DriverType.PDF,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"),
                            section.GetElementValue("Windows Printer"),
                            section.GetElementValue("PageSettings"),
                            section.GetElementValue("DefaultPrinter"),
                            section.GetElementValue("IgnoreLineFeeder"),
                            section.GetElementValue("ConfigFilePath"));

                        var pdfDeviceViewModel = new PDFDeviceViewModel(pdfDriver, false);
                        pdfDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(pdfDeviceViewModel);
                        break;

                    case "ATB":
                        var atbDriver = new ATBDriver(
                            deviceDriverName,
                            DriverType.ATB,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"),
                            section.GetElementValue("Port"));

                        var atbDeviceViewModel = new ATBDeviceViewModel(atbDriver, false);
                        atbDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(atbDeviceViewModel);
                        break;

                    case "OPTAT":
                        var optatDriver = new OPTATDriver(
                            deviceDriverName,
                            DriverType.OPTAT,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"),
                            section.GetElementValue("Port"),
                            section.GetElementValue("Append Form Feed"));

                        var optatDeviceViewModel = new OPTATDeviceViewModel(optatDriver, false);
                        optatDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(optatDeviceViewModel);
                        break;
                    case "NULL":
                        // NULL entries read only Ordinal and Driver.
                        var nullDriver = new NULLDriver(
                            deviceDriverName,
                            DriverType.NULL,
                            section.GetElementValue("Ordinal"),
                            section.GetElementValue("Driver"));

                        var nullDeviceViewModel = new NULLDeviceViewModel(nullDriver, false);
                        nullDeviceViewModel.PropertyChanged += OnDevicePropertyChanged;
                        deviceDriverList.Add(nullDeviceViewModel);
                        break;
                }

                counter++;
            }

            return deviceDriverList;
        }

        #endregion

        #region Sort Methods
        
        /// <summary>
        /// Sorts the host collection
        /// </summary>
        private void SortHostHandlers(string sortColumn, ListSortDirection sortDirection)
        {
            // A null or empty column returns before anything is stored, so the remembered column
            // and direction stay as they were and nothing is reordered.
            if (string.IsNullOrEmpty(sortColumn))
            {
                return;
            }

            _sortHostColumn = sortColumn;
            _sortHostDirection = sortDirection;
            // The selection is saved before sorting and written back afterwards with a notice, so
            // bindings show the same item at its new position.
            var hostHandlerViewModel = _selectedHostHandler;
            // Column names other than HostName and HandlerType are still stored but cause no
            // reordering.
            switch (_sortHostColumn)
            {
                case "HostName":
                    if (_sortHostDirection == ListSortDirection.Ascending)
                    {
                        _hostHandlersList.Sort(n => n.HostHandler.HostName);
                    }
                    else
                    {
                        _hostHandlersList.SortDescending(n => n.HostHandler.HostName);
                    }
                    break;
                
                case "HandlerType":
                    if (_sortHostDirection == ListSortDirection.Ascending)
                    {
                        // Sorts by the converter's display string rather than the enum value, so
                        // the order follows the text shown in the type column.
                        _hostHandlersList.Sort(n => _hostHandlerTypeToStringConverter.Convert(n.HostHandler.HandlerType, n.HostHandler.HandlerType.GetType(), null, null).ToString());
                    }
                    else
                    {
                        _hostHandlersList.SortDescending(n => _hostHandlerTypeToStringConverter.Convert(n.HostHandler.HandlerType, n.HostHandler.HandlerType.GetType(), null, null).ToString());
                    }
                    break;
            }

            // Writing the field and then raising the notice by hand restores the selection even if
            // reordering disturbed it in the view.
            _selectedHostHandler = hostHandlerViewModel;
            RaisedPropertyChanged("SelectedHostHandler");
        }

        /// <summary>
        /// Sorts the device driver collection
        /// </summary>
        private void SortDeviceDrivers(string sortColumn, ListSortDirection sortDirection)
        {
            if(string.IsNullOrEmpty(sortColumn))
            {
                return;
            }

            _sortDeviceColumn = sortColumn;
            _sortDeviceDirection = sortDirection;
            var deviceDriverViewModel = _selectedDeviceDriver;
            // DriverName, Ordinal and DriverType reorder the list; any other column is stored
            // without effect.
            switch (_sortDeviceColumn)
            {
                case "DriverName":
                    if (_sortDeviceDirection == ListSortDirection.Ascending)
                    {
                        _deviceDriverList.Sort(n => n.DeviceDriver.DriverName);
                    }
                    else
                    {
                        _deviceDriverList.SortDescending(n => n.DeviceDriver.DriverName);
                    }
                    break;
                case "Ordinal":
                    if (_sortDeviceDirection == ListSortDirection.Ascending)
                    {
                        _deviceDriverList.Sort(n => n.DeviceDriver.Ordinal);
                    }
                    else
                    {
                        _deviceDriverList.SortDescending(n => n.DeviceDriver.Ordinal);
                    }
                    break;
                case "DriverType":
                    if (_sortDeviceDirection == ListSortDirection.Ascending)
                    {
                        // Like the host type column, this sorts on the display string produced by
                        // the converter, not on the enum value.
                        _deviceDriverList.Sort(n => _driverTypeToStringConverter.Convert(n.DeviceDriver.DriverType, 
                            n.DeviceDriver.DriverType.GetType(), null, null).ToString());
                    }
                    else
                    {
                        _deviceDriverList.SortDescending(n => _driverTypeToStringConverter.Convert(n.DeviceDriver.DriverType, 
                            n.DeviceDriver.DriverType.GetType(), null, null).ToString());
                    }
                    break;
            }

            // Restores the selection captured before sorting and announces it, in the same way as
            // SortHostHandlers.
            _selectedDeviceDriver = deviceDriverViewModel;
            RaisedPropertyChanged("SelectedDeviceDriver");
        }

        /// <summary>
        /// Called only from CanClose after the user chooses to save. It may ask to restart the
        /// background service and then launches a helper executable.
        /// </summary>
        private static void RestartService()
        {
            try
            {
                // The service is looked up by this name and the monitor by its process name; only
                // the first matching process is considered.
                var serviceControler = new ServiceController("GPM_Service.exe");
                var procs = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");
                var tpmProcess = procs.Length > 0 ? procs[0] : null;

                // Returns quietly when the service is stopped and no monitor process exists. A
                // running monitor alone is enough to continue.
                if (serviceControler.Status == ServiceControllerStatus.Stopped && tpmProcess == null)
                {
                    return;
                }

                // A second prompt: answering No here leaves everything as it is.
                if (MessageBox.Show(Resources.PROMPT_CONFIRM_RESTART, 
                    Resources.TITLE_PRINT_MANAGER_CONFIGURATION, 
                    MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

                // The helper executable is expected beside the running program's main module. It
                // is started hidden, and this method does not wait for it.
                string dirName = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                var startInfo = new ProcessStartInfo
                {
                    FileName = dirName + "\\GPMReset.exe",
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                Process.Start(startInfo);
            }
            catch
            {
                // Every exception, such as one from querying a service that is not installed or
                // from starting the helper, ends in this one message box.
                MessageBox.Show(Resources.MESSAGE_UNABLE_TO_RESTART_SERVICE, Resources.TITLE_PRINT_MANAGER_CONFIGURATION);
                return;
            }
        }

        #endregion

        #endregion
    }
}
