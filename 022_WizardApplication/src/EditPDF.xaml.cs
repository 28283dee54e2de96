/*
 * Edits the stored settings of one PDF print device in a two-step wizard window. On load it reads
 * the device's section under DeviceDrivers in Driver.Config and fills the form-code list from that
 * section's PageSettings entry. The user then adds or deletes form codes and picks a paper bin,
 * and Next writes the section back. Each form code is looked up in a pagination XML file named by
 * _filename, whose matching Document element supplies rotation, scale, offsets and size. The list
 * is held twice, in PDFPrinter.PDFPageSettings and in the EditFormCodeListView items, and each add
 * or delete updates both by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Globalization;
using System.Drawing.Printing;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using Fenvato.PrintManager.Common.Common;
using WizardApplication.Classes;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.Configuration;
using System.ServiceProcess;

namespace WizardApplication
{
    public partial class EditPDF : Window
    {
        /// <summary>
        /// Prefixed to a section name whose first character is a digit. OnLoaded applies it when
        /// reading the section and AddPDFConfiguration applies it when writing, so both places must
        /// build the name the same way or the saved section is not found again.
        /// </summary>
        public const string APPEND_PATTERN = "_";
        Configuration _driverConfig;
        Configuration _hostConfig;
        /// <summary>
        /// Set to true only by a successful add or delete. While it is true, selecting a row leaves
        /// Next enabled, and closing after the save shows the form-codes-modified message.
        /// </summary>
        public bool IsChangesMade { get; set; }
        /// <summary>
        /// Holds CheckFormCode's result between calls; see that method for when a stale value is
        /// returned.
        /// </summary>
        public bool isDuplicate = false;
        bool _hasChanges = false;
        public string formCodeTextBox_TextChanged;
        public string pdfPageSetting;
        /// <summary>
        /// Path of the pagination XML that ConfigurePrinterSettings loads, also stamped into each
        /// new setting's ConfigFilePath. While it is empty, XDocument.Load throws and every add or
        /// load of a form code fails and is only logged.
        /// </summary>
        private string _filename = "";
        /// <summary>
        /// Shared by reference with every CommonDialog child in Window_Loaded, so setting
        /// _step.Step in OnNextClick is seen by those dialogs.
        /// </summary>
        public WizardApplication.Classes.StepObject _step = null;
        public WizardApplication.Classes.StepObject _finish = null;
        /// <summary>
        /// Index last reported by a CommonDialog. It starts at 0, and OnNextClick saves only when
        /// it is 0.
        /// </summary>
        private int selectedItem;
        /// <summary>
        /// Passed to CheckFormCode; when false the duplicate scan is skipped. OnAddFormCodeClick
        /// sets it back to true in its finally block.
        /// </summary>
        public bool isClicked = true;
        enum PageStatus { Next, Finish };
        /// <summary>
        /// Starts at Next. OnNextClick switches it to Finish on the first click, so the following
        /// click takes the reload-and-close branch.
        /// </summary>
        private PageStatus _whereWeAre = PageStatus.Next;
        private static readonly Fenvato.PrintManager.Logging.ILogger Logger = new Fenvato.PrintManager.Logging.Log4NetLoggingService().GetLogger("PMServiceLog");
        
        public event RoutedEventHandler AddNew;

        /// <summary>
        /// SetupFormCodes(true) enables the form-code controls here, but OnLoaded disables most of
        /// them again once the window is shown. Next stays disabled until an add or delete enables
        /// it.
        /// </summary>
        public EditPDF()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            SetupFormCodes(true);
            _step = new WizardApplication.Classes.StepObject(Steps.CommonDialog);
            NextButton.Content = "Next";
            this.NextButton.IsEnabled = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {

            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Private Methods

        /// <summary>
        /// Turns the raw XML of a configuration section into key/value pairs. Every element whose
        /// name is "add" in any letter case adds its key and value attributes; end tags carry no
        /// attributes and are skipped. A repeated key keeps both values. When no pair is found the
        /// result is null, not an empty collection, so callers that index it throw.
        /// </summary>
        private NameValueCollection GetNameValueCollectionFromXml(string xml)
        {
            NameValueCollection nvCollection = new NameValueCollection();
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {

                while (reader.Read())
                {
                    if (reader.LocalName.ToLower() != "add")
                        continue;

                    if (reader.HasAttributes)
                        nvCollection.Add(reader.GetAttribute("key"), reader.GetAttribute("value"));
                }
                reader.Close();
            }

            if (nvCollection.Count == 0)
                nvCollection = null;

            return nvCollection;

        }

         /// <summary>
         /// Resets the page to a locked state, loads the printer's bins, then reads the device's
         /// stored section. If anything fails, the error is logged and the page stays with an empty
         /// list.
         /// </summary>
         void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.addFormCodeButton.IsEnabled = false;
            this.formCodeTextBox.Clear();
            this.formCodeTextBox.IsEnabled = false;
            this.NextButton.IsEnabled = false;
            this.FinishButton.Visibility = Visibility.Hidden;
            this.binComboBox.IsEnabled = false;
            try
            {
                // The PrintDocument only carries the printer name, so that
                // GetSelectedPrinterBinInfo can read that printer's paper sources for the bin
                // combo box.
                System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrinterSettings.PrinterName = this.PrinterName;
                MainView.GetInstance.PDFPrinter.GetSelectedPrinterBinInfo(printDoc);
                this.DataContext = MainView.GetInstance.PDFPrinter;
                

                try
                {
                    // A null or empty DeviceName throws at ToString or Substring. The inner catch
                    // logs that exception, and the list stays empty.
                    int deviceNum = 0;
                    string dName = DeviceName.ToString();
                    bool startsWithDigit = Int32.TryParse(dName.Substring(0, 1), out deviceNum);

                    // Spaces become hyphens to form the section name, so "PDF Printer 2" reads
                    // "DeviceDrivers/PDF-Printer-2", and a leading digit gets the "_" prefix the
                    // section was stored with. A missing section makes GetSection return
                    // null, and the inner catch logs only the message.
                    String section = dName;
                    if (startsWithDigit)
                        section = APPEND_PATTERN + section;
                    section = section.Replace(" ", "-");

                    GetConfig("Driver.Config", out _driverConfig, "DeviceDrivers");
                    PrintManagerConfigurationSection ps = (PrintManagerConfigurationSection)_driverConfig.GetSection("DeviceDrivers/" + section);
                    string xmlString = ps.SectionInformation.GetRawXml();
                    var driverSettings = GetNameValueCollectionFromXml(xmlString);
                    // The save writes these back, so they start from the stored values.
                    MainView.GetInstance.PDFPrinter.UsePDFDefaultPrinter = Convert.ToBoolean(driverSettings["DefaultPrinter"]);
                    MainView.GetInstance.PDFPrinter.UsePDFLineFeeder = Convert.ToBoolean(driverSettings["IgnoreLineFeeder"]);
                    // NameValueCollection keys ignore case by default, so "Pagesettings" finds the
                    // "PageSettings" key that AddPDFConfiguration writes. GetValues returns null
                    // for a missing key, which makes the [0] index throw; with a repeated key,
                    // only the first value is used.
                    PopulateFormCode(driverSettings.GetValues("Pagesettings")[0].ToString());
                    this.DataContext = MainView.GetInstance.PDFPrinter;
                }
                catch (System.Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication EditPDF - OnLoaded() method as ", ex);
            }
            
        }

        /// <summary>
        /// Selects the default pagination file in the application folder. If that file is missing,
        /// the method returns after enabling only the bin combo, and _filename keeps its previous
        /// value.
        /// </summary>
        private void OnDefaultChecked(object sender, RoutedEventArgs e)
        {
            this.binComboBox.IsEnabled = true;
            string defaultConfig = AppDomain.CurrentDomain.BaseDirectory + "PaginationSettings.xml";
            if (!File.Exists(defaultConfig))
                return;

            SetupFormCodes(true);
            _filename = defaultConfig;
            this.settingsPathTextBox.Text = defaultConfig;
        }

        /// <summary>
        /// Clears the pagination file, and SetupFormCodes(false) then disables the form-code
        /// controls, including the list view enabled just before it. A file must be chosen through
        /// Browse before codes can be added.
        /// </summary>
        private void OnConfigureChecked(object sender, RoutedEventArgs e)
        {
            this.binComboBox.IsEnabled = false;
            this.EditFormCodeListView.IsEnabled = true;
            SetupFormCodes(false);
            _filename = string.Empty;
            this.settingsPathTextBox.Text = string.Empty;
        }

        /// <summary>
        /// After a file is picked, the form-code text is cleared and Next is disabled, so a code
        /// must be added again against the new file before it can be saved.
        /// </summary>
        private void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xml";
                openFileDlg.Filter = "Configuration File (.xml)|*.xml";
                var returnValue = openFileDlg.ShowDialog();
                // ShowDialog returns true only when a file was accepted; a cancel (false) or no
                // result (null) leaves everything as it was.
                if (!returnValue.GetValueOrDefault() || !returnValue.HasValue)
                {
                    return;
                }
                SetupFormCodes(true);
                _filename = openFileDlg.FileName;
                this.settingsPathTextBox.Text = openFileDlg.FileName;
                this.formCodeTextBox.Clear();
                this.NextButton.IsEnabled = false;
                this.binComboBox.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication EditPDF - OnBrowseClick() method as ", ex);
            }
        }

        /// <summary>
        /// Stores the bin as the invariant text of the paper source's RawKind, so a RawKind of 7 is
        /// stored as "7". That text is what AddPDFConfiguration later writes after the comma in
        /// each PageSettings entry.
        /// </summary>
        private void OnBinSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                // When the selection is cleared, SelectedItem is null and the RawKind access
                // throws; the exception is caught and logged, and Bin keeps its old value.
                if (comboBox != null)
                    MainView.GetInstance.PDFPrinter.Bin = ((System.Drawing.Printing.PaperSource)comboBox.SelectedItem).RawKind.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication EditPDF - OnBinSelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        /// Records which option the dialog reports; OnNextClick reads it to decide whether to save.
        /// </summary>
        private void CommonDialog_StepObjectSent(WizardApplication.Classes.StepObject stepObject)
        {
            selectedItem = stepObject.Index;
        }

        public WizardApplication.Classes.StepObject Step
        {
            get { return _step; }
        }

        /// <summary>
        /// Connects every CommonDialog in the visual tree to this window: each one reports its
        /// selection back through StepObjectSent and receives the same _step instance.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var commonDialogs = UIHelper.FindVisualChildren<CommonDialog>(this);
                foreach (var commonDialog in commonDialogs)
                {
                    commonDialog.StepObjectSent += CommonDialog_StepObjectSent;
                    commonDialog.StepObject = this.Step;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication MainWindow - Window_Loaded() method as ", ex);
            }
        }

        /// <summary>
        /// Discards the held configuration and opens the file again, so that values read afterwards
        /// come from disk and not from the copy opened in OnLoaded.
        /// </summary>
        private void ReloadConfig(string configname)
        {
            if (configname == "Host.Config")
            {
                _hostConfig = null;
                GetConfig("Host.Config", out _hostConfig, "HostHandlers");
            }
            else
            {
                _driverConfig = null;
                GetConfig("Driver.Config", out _driverConfig, "DeviceDrivers");
            }
        }

        /// <summary>
        /// OpenMappedExeConfiguration is called before the existence check, so config is assigned
        /// even for a missing file. The result is true only when the file exists and has the named
        /// section group; the callers in this class ignore it.
        /// </summary>
        private bool GetConfig(string configFileName, out Configuration config, string sectionGroupNameToRead)
        {
            string configFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\" + configFileName;
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configFilePath;

            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            if (!File.Exists(configFilePath))
                return false;

            return config.GetSectionGroup(sectionGroupNameToRead) != null;
        }

        /// <summary>
        /// Rebuilds the form-code list from the stored PageSettings text, in the form
        /// "code,bin;code,bin;". The loop stops one element short because of the trailing
        /// semicolon. For example, "ABCD,7;EFGH,15;" splits into "ABCD,7", "EFGH,15" and "", and
        /// only the first two are read. An entry without a comma throws at str[1], is logged, and
        /// is skipped.
        /// </summary>
        private void PopulateFormCode(string pageSettings)
        {
            string[] keys;
            keys = pageSettings.Split(';');
            // Clearing first matters: CheckFormCode compares each entry against this list, so a
            // code repeated in the stored text is added only once.
            MainView.GetInstance.PDFPrinter.PDFPageSettings.Clear();
            for (int g = 0; g < keys.Length - 1; g++)
            {
                string[] str = null;
                str = keys[g].Split(',');
                try
                {
                    WizardApplication.Classes.PDFPageSetting pdfpgsetting = new WizardApplication.Classes.PDFPageSetting();
                    pdfpgsetting.FormCode = str[0];
                    pdfpgsetting.Bin = str[1];

                    // GetFileInfo must run before ConfigurePrinterSettings, which loads _filename;
                    // if no pagination file is found and _filename is still empty, every entry
                    // fails and is logged.
                    GetFileInfo();

                    ConfigurePrinterSettings(pdfpgsetting.FormCode);

                   bool isDuplicate = CheckFormCode(isClicked, pdfpgsetting);
                   if (!isDuplicate)
                   {
                       // ConfigurePrinterSettings has just replaced SelectedPageSetting with the
                       // values read for this code, so those values are copied here. The bin from
                       // the stored text stays in place; the Bin read from the XML is not copied.
                       if (MainView.GetInstance.PDFPrinter.SelectedPageSetting != null)
                       {
                           pdfpgsetting.Rotate = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Rotate;
                           pdfpgsetting.Scale = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Scale;
                           pdfpgsetting.XPos = MainView.GetInstance.PDFPrinter.SelectedPageSetting.XPos;
                           pdfpgsetting.YPos = MainView.GetInstance.PDFPrinter.SelectedPageSetting.YPos;
                           pdfpgsetting.Width = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Width;
                           pdfpgsetting.Height = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Height;
                           pdfpgsetting.ScalePercent = MainView.GetInstance.PDFPrinter.SelectedPageSetting.ScalePercent;

                       }
                       else
                       {
                           pdfpgsetting.Rotate = MainView.GetInstance.PDFPrinter.Rotate;
                           pdfpgsetting.Scale = MainView.GetInstance.PDFPrinter.Scale;
                           pdfpgsetting.XPos = MainView.GetInstance.PDFPrinter.XPos;
                           pdfpgsetting.YPos = MainView.GetInstance.PDFPrinter.YPos;
                           pdfpgsetting.Width = MainView.GetInstance.PDFPrinter.Width;
                           pdfpgsetting.Height = MainView.GetInstance.PDFPrinter.Height;
                           pdfpgsetting.ScalePercent = MainView.GetInstance.PDFPrinter.ScalePercent;
                       }
                       pdfpgsetting.ConfigFilePath = _filename;
                       MainView.GetInstance.PDFPrinter.PDFPageSettings.Add(pdfpgsetting);
                       EditFormCodeListView.Items.Add(pdfpgsetting);
                   }
                }
                catch (ConfigurationErrorsException cex)
                {
                    Logger.Error(cex.ToString());
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                }
            }
        }
        /// <summary>
        /// Points _filename at the first pagination file that exists: first the Program Files (x86)
        /// path, then the Program Files path, and last the folder of the entry assembly.
        /// </summary>
        public void GetFileInfo()
        {
            string currentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            string folderpath64 = "C:\\Program Files (x86)\\Elsavan Print Manager .NET\\PaginationSettings.xml";
            string folderpath32 = "C:\\Program Files\\Elsavan Print Manager .NET\\PaginationSettings.xml";
           
            // The Program Files (x86) location is checked first, then the folder of the running
            // program. If none of the files exists, _filename is left unchanged.
            if (File.Exists(folderpath64))
            {
                _filename = folderpath64;
            }
            else if(File.Exists(folderpath32))
            {
                _filename = folderpath32;
            }
            else if (File.Exists(System.IO.Path.Combine(currentDirectory, "PaginationSettings.xml")))
            {
                _filename = System.IO.Path.Combine(currentDirectory, "PaginationSettings.xml");
            }
            
        }
        /// <summary>
        /// Marks the edit as finished and creates a controller for the named Windows service.
        /// </summary>
        private void SetChanges()
        {
            _hasChanges = true;

            ServiceController serviceController;
            serviceController = new ServiceController("GPM_Service.exe");
            Process[] monitorProcesses = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");

            Process monitorProcess = (monitorProcesses.Length > 0 ? monitorProcesses[0] : null);
            try
            {
                // Reading Status throws InvalidOperationException when no service with that name
                // exists.
                if (serviceController.Status == ServiceControllerStatus.Stopped)
                {
                }
            }
            catch (InvalidOperationException)
            {
                // No service of that name is installed; the edit is finished all the same.
            }
        }
        /// <summary>
        /// Reads the device's section from the reloaded configuration. A missing section makes
        /// GetSection return null, and the catch logs only the message.
        /// </summary>
        private void PopulateDrivers(string deviceName)
        {
            try
            {
                ConfigurationSection ps = _driverConfig.GetSection("DeviceDrivers/" + deviceName);
                string xmlString = ps.SectionInformation.GetRawXml();
                var driverSettings = GetNameValueCollectionFromXml(xmlString);
                var pageSettings = Convert.ToString(driverSettings["PageSettings"]);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }


        }

        /// <summary>
        /// The same handler does both steps of the page. The first call sets Finish, relabels the
        /// button and, when selectedItem is 0, saves the configuration and locks every edit
        /// control. A later call reloads Driver.Config, closes the window, and then shows the
        /// modify message if anything was added or deleted.
        /// </summary>
        private void OnNextClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_whereWeAre == PageStatus.Finish)
                {
                    ReloadConfig("Driver.Config");

                    PopulateDrivers(DeviceName);
                    // SetChanges runs before Close.
                    SetChanges();
                    this.Close();

                    if (IsChangesMade)
                    {
                        MessageBox.Show(Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.MESSAGE_FORM_CODES_MODIFY, "GPM.NET Configuration", MessageBoxButton.OK);

                    }
                    return;
                }
                // The state and button label change before the save is attempted. If selectedItem
                // is not 0, nothing is saved, and the next click only closes the window.
                _whereWeAre = PageStatus.Finish;
                MainView.GetInstance.AggregateWizardSteps.NextButtonContent = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.LABEL_FINISH;
                if (selectedItem == 0)
                {
                    _step.Step = Steps.FinishPDF;
                    try
                    {
                        Logger.Debug("Calling MainWindow(AddPDFConfiguration) method...");
                        AddPDFConfiguration();
                        
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message);
                        // Nothing was saved: stay on the edit page, so Next can be clicked again.
                        _whereWeAre = PageStatus.Next;
                        return;
                    }
                    this.FinishButton.Visibility = Visibility.Visible;
                    this.NextButton.Visibility = Visibility.Hidden;
                    this.EditFormCodeListView.IsEnabled = false;
                    this.addFormCodeButton.IsEnabled = false;
                    this.deleteFormCodeButton.IsEnabled = false;
                    this.formCodeTextBox.IsEnabled = false;
                    this.defaultRadioButton.IsEnabled = false;
                    this.configureRadioButton.IsEnabled = false;
                    this.browsebutton.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication MainWindow - OnNextClick() method as ", ex);
            }
        }

        /// <summary>
        /// Opens Driver.config from the application folder, the file that AddPDFConfiguration
        /// writes.
        /// </summary>
        private Configuration GetConfiguration()
        {
            string configFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\" + "Driver.config";
            ExeConfigurationFileMap map = new ExeConfigurationFileMap() { ExeConfigFilename = configFilePath };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
        /// <summary>
        /// Used to derive the section name under DeviceDrivers, both when loading and when saving.
        /// </summary>
        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        public string PrinterConfigName
        {
            get { return printerConfigName; }
            set { printerConfigName = value; }
        }

        /// <summary>
        /// Written as the Ordinal key of the saved section.
        /// </summary>
        public string DeviceNo
        {
            get { return deviceNo; }
            set { deviceNo = value; }
        }

        /// <summary>
        /// Names the Windows printer whose bins are listed, and is written as the "Windows Printer"
        /// key.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return printerName;
            }
            set { printerName = value; }
        }

        private string deviceName;
        private string printerConfigName;
        private string deviceNo;
        private string printerName;

        /// <summary>
        /// Writes the device's section under DeviceDrivers with the keys Type, Ordinal, Driver,
        /// Windows Printer, DefaultPrinter, IgnoreLineFeeder, PageSettings and ConfigFilePath, in
        /// that order. Any exception propagates to OnNextClick.
        /// </summary>
        private void AddPDFConfiguration()
        {
            var config = GetConfiguration();


            PrintManagerConfigurationElementCollection properties = new PrintManagerConfigurationElementCollection();
            PrintManagerConfigurationSection pdfDriverSection = new PrintManagerConfigurationSection();

            int leadingDigit;
            // The name is trimmed, passed through CollapseSpaces, and its spaces become hyphens; a
            // leading digit adds the prefix. For example, "2 PDF Out" becomes "_2-PDF-Out". An
            // empty DeviceName makes Substring throw before anything is written.
            string sectionName = Fenvato.PrintManager.Common.Utilities.CollapseSpaces(DeviceName.Trim()).Replace(' ', '-');
            if (!int.TryParse(sectionName.Substring(0, 1), out leadingDigit))
            {
                pdfDriverSection.SectionName = sectionName;
            }
            else
            {
                pdfDriverSection.SectionName = APPEND_PATTERN + sectionName;
            }
            CreateSectionGroup(config, pdfDriverSection);
            PrintManagerConfigurationElement type = new PrintManagerConfigurationElement() { Key = "Type", Value = "PDF" };
            PrintManagerConfigurationElement ordinal = new PrintManagerConfigurationElement() { Key = "Ordinal", Value = DeviceNo };
            PrintManagerConfigurationElement driver = new PrintManagerConfigurationElement() { Key = "Driver", Value = "Fenvato.PrintManager.PDFPrintDriver.dll" };
            PrintManagerConfigurationElement windowsPrinter = new PrintManagerConfigurationElement() { Key = "Windows Printer", Value = PrinterName };
            PrintManagerConfigurationElement dsEnabledElement = new PrintManagerConfigurationElement() { Key = "DatascopeEnabled", Value = "false" };

            // bool.ToString gives "True" or "False", which Convert.ToBoolean in OnLoaded reads
            // back.
            PrintManagerConfigurationElement defaultPrinter = new PrintManagerConfigurationElement() { Key = "DefaultPrinter", Value = MainView.GetInstance.PDFPrinter.UsePDFDefaultPrinter.ToString() };
            PrintManagerConfigurationElement ignoreLineFeed = new PrintManagerConfigurationElement() { Key = "IgnoreLineFeeder", Value = MainView.GetInstance.PDFPrinter.UsePDFLineFeeder.ToString() };

            // SelectedPageSetting must be set before this runs. When it is null, the exception
            // leaves the file untouched and is logged in OnNextClick, which stays on the edit page.
            PrintManagerConfigurationElement pdfpgstng = new PrintManagerConfigurationElement() { Key = "ConfigFilePath", Value = MainView.GetInstance.PDFPrinter.SelectedPageSetting.ConfigFilePath };

            properties.Add(type);
            properties.Add(ordinal);
            properties.Add(driver);
            properties.Add(windowsPrinter);
            properties.Add(defaultPrinter);
            properties.Add(ignoreLineFeed);

            PrintManagerConfigurationElement pdfPageSettings = new PrintManagerConfigurationElement() { Key = "PageSettings" };
            string pageSettingStr = string.Empty;
            // Builds the same "code,bin;" text that PopulateFormCode parses, trailing semicolon
            // included. For example, codes ABCD with bin 7 and EFGH with bin 15 give
            // "ABCD,7;EFGH,15;".
            for (int i = 0; i < MainView.GetInstance.PDFPrinter.PDFPageSettings.Count; i++)
            {
                pageSettingStr = pageSettingStr + MainView.GetInstance.PDFPrinter.PDFPageSettings[i].FormCode + "," + MainView.GetInstance.PDFPrinter.PDFPageSettings[i].Bin + ";";
            }
            pdfPageSettings.Value = pageSettingStr;
            properties.Add(pdfPageSettings);
            properties.Add(pdfpgstng);
            pdfDriverSection.Instances = properties;

            // The section under this name is removed, whether it is the old one on disk or the one
            // CreateSectionGroup just added. A new section object carrying the same Instances is
            // then added, so the saved section holds only the keys built here.
            PrintManagerConfigurationSection newSection = new PrintManagerConfigurationSection();
            ConfigurationSectionGroup deviceDriversGroup = config.GetSectionGroup("DeviceDrivers");
            if (deviceDriversGroup != null)
            {
                var deviceDriverSections = deviceDriversGroup.Sections;
                newSection.SectionName = pdfDriverSection.SectionName;
                newSection.Instances = pdfDriverSection.Instances;
                deviceDriverSections.Remove(pdfDriverSection.SectionName);
                pdfDriverSection.SectionInformation.ForceSave = true;
                deviceDriverSections.Add(pdfDriverSection.SectionName, newSection);
                // Minimal mode with forceSaveAll set to true writes the file even where the
                // configuration system would not otherwise detect a change.
                config.Save(ConfigurationSaveMode.Minimal, true);
            }
        }

        /// <summary>
        /// Makes sure the DeviceDrivers group exists in the configuration, and adds the driver
        /// section if no section of that name is there yet. Names are compared exactly, so letter
        /// case matters.
        /// </summary>
        private void CreateSectionGroup(Configuration config, PrintManagerConfigurationSection driverSection)
        {
            ConfigurationSectionGroup sectionGroup = new ConfigurationSectionGroup();
            ConfigurationSectionGroup deviceDriversGroup = config.SectionGroups.Get("DeviceDrivers");
            if (deviceDriversGroup == null)
            {
                config.SectionGroups.Add("DeviceDrivers", sectionGroup);
            }

            else { sectionGroup = deviceDriversGroup; }

            bool groupExists = sectionGroup.Sections.Keys.Cast<object>().Any(item => item.ToString() == driverSection.SectionName);

            if (!groupExists) { sectionGroup.Sections.Add(driverSection.SectionName, driverSection); }
        }

        /// <summary>
        /// Copies the selected row's form code into PDFFormCode. Unless an add or delete has
        /// already happened, Next is disabled, so selecting a row alone cannot trigger a save.
        /// </summary>
        private void OnFormCodeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (((ListView)sender).SelectedItems.Count > 0)
                {
                    MainView.GetInstance.PDFPrinter.SelectedPageSetting = ((ListView)(sender)).SelectedItem as PDFPageSetting;
                    if (MainView.GetInstance.PDFPrinter.SelectedPageSetting != null)
                    {
                        MainView.GetInstance.PDFPrinter.PDFFormCode = MainView.GetInstance.PDFPrinter.SelectedPageSetting.FormCode;
                        if (!IsChangesMade)
                        {
                            this.NextButton.IsEnabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication EditPDF - OnFormCodeSelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        /// Validates the typed code, looks it up in the pagination file, rejects a duplicate, and
        /// adds it to both the printer's list and the list view.
        /// </summary>
        private void OnAddFormCodeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PDFPageSetting pdfPageStng = new PDFPageSetting();
                pdfPageStng.FormCode = MainView.GetInstance.PDFPrinter.PDFFormCode;
                // A code must have at least 4 characters: "ABC" is rejected and "ABCD" passes.
                // This return happens before the second try, so its finally block does not run.
                if (string.IsNullOrEmpty(pdfPageStng.FormCode) || pdfPageStng.FormCode.Length < 4)
                {
                    this.label2.Visibility = Visibility.Visible;
                    formCodeTextBox.BorderBrush = Brushes.Red;
                    formCodeTextBox.BorderThickness = new Thickness(2, 2, 2, 2);
                    this.NextButton.Visibility = Visibility.Hidden;
                    pdfPageStng = null;

                    return;
                }
                else
                {
                    this.label2.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnAddFormCodeClick() method as ", ex);
            }
            try
            {
                try
                {

                    PDFPageSetting pdfpgsetting = new PDFPageSetting();
                    pdfpgsetting.FormCode = MainView.GetInstance.PDFPrinter.PDFFormCode;

                    ConfigurePrinterSettings(pdfpgsetting.FormCode);
                    
                    pdfpgsetting.Bin = MainView.GetInstance.PDFPrinter.Bin;
                    // ConfigurePrinterSettings runs first and may throw; in that case, for example
                    // with an empty _filename, the catch below logs the error and nothing is
                    // added.
                    bool isDuplicate = CheckFormCode(isClicked, pdfpgsetting);
                    if (!isDuplicate)
                    {
                        if (MainView.GetInstance.PDFPrinter.SelectedPageSetting != null)
                        {
                            pdfpgsetting.Rotate = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Rotate;
                            pdfpgsetting.Scale = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Scale;
                            pdfpgsetting.XPos = MainView.GetInstance.PDFPrinter.SelectedPageSetting.XPos;
                            pdfpgsetting.YPos = MainView.GetInstance.PDFPrinter.SelectedPageSetting.YPos;
                            pdfpgsetting.Width = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Width;
                            pdfpgsetting.Height = MainView.GetInstance.PDFPrinter.SelectedPageSetting.Height;
                            pdfpgsetting.ScalePercent = MainView.GetInstance.PDFPrinter.SelectedPageSetting.ScalePercent;

                        }
                        else
                        {
                            pdfpgsetting.Rotate = MainView.GetInstance.PDFPrinter.Rotate;
                            pdfpgsetting.Scale = MainView.GetInstance.PDFPrinter.Scale;
                            pdfpgsetting.XPos = MainView.GetInstance.PDFPrinter.XPos;
                            pdfpgsetting.YPos = MainView.GetInstance.PDFPrinter.YPos;
                            pdfpgsetting.Width = MainView.GetInstance.PDFPrinter.Width;
                            pdfpgsetting.Height = MainView.GetInstance.PDFPrinter.Height;
                            pdfpgsetting.ScalePercent = MainView.GetInstance.PDFPrinter.ScalePercent;
                        }
                        // Only a new, non-duplicate code enables Next and sets IsChangesMade.
                        pdfpgsetting.ConfigFilePath = _filename;
                        this.NextButton.Visibility = Visibility.Visible;
                        this.NextButton.IsEnabled = true;
                        IsChangesMade = true;
                        MainView.GetInstance.PDFPrinter.PDFPageSettings.Add(pdfpgsetting);
                        EditFormCodeListView.Items.Add(pdfpgsetting);
                    }
                }
                catch (Exception xe)
                {
                    Logger.Error("Error in WizardApplication AddPDF - OnAddFormCodeClick() method as ", xe);
                }
            }
            finally
            {
                isClicked = true;
            }
        }


        /// <summary>
        /// isDuplicate is a field, so when the list is empty or isClicked is false the loop does not
        /// run and the result is whatever the previous call left. The comparison is case-sensitive,
        /// so "abcd" and "ABCD" both pass.
        /// </summary>
        public bool CheckFormCode(bool isClicked, PDFPageSetting pdfpgsetting)
        {
            // Compares the code against every entry and stops at the first match. A match shows
            // label1, marks the text box red and hides Next; a miss hides label1 again.
            try
            {
                if (isClicked)
                {
                    if (MainView.GetInstance.PDFPrinter.PDFPageSettings.Count >= 1)
                    {
                        
                        for(int i=0;i<MainView.GetInstance.PDFPrinter.PDFPageSettings.Count;i++)
                        {
                            if (pdfpgsetting.FormCode == MainView.GetInstance.PDFPrinter.PDFPageSettings[i].FormCode.ToString())
                            {
                                label1.Visibility = Visibility.Visible;
                                formCodeTextBox.BorderBrush = Brushes.Red;
                                formCodeTextBox.BorderThickness = new Thickness(2, 2, 2, 2);
                                NextButton.Visibility = Visibility.Hidden;
                                isDuplicate = true;
                                break;
                            }
                            else
                            {
                                isDuplicate = false;
                                label1.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - CheckFormCode() method as ", ex);
            }
            return isDuplicate;
        }

        /// <summary>
        /// Any edit to the code clears both error labels and the red border, and disables Next
        /// until the code is added.
        /// </summary>
        private void formCodeTextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            label1.Visibility = Visibility.Hidden;
            label2.Visibility = Visibility.Hidden;
            formCodeTextBox.ClearValue(Border.BorderBrushProperty);
            this.NextButton.IsEnabled = false;
        }

        /// <summary>
        /// Removes the selected setting from both lists. The last remaining code cannot be deleted;
        /// a message explains this instead.
        /// </summary>
        private void OnDeleteFormCodeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PDFPageSetting item = MainView.GetInstance.PDFPrinter.SelectedPageSetting;
                // When nothing is selected and more than one code remains, neither branch applies
                // and nothing happens.
                if (item != null && MainView.GetInstance.PDFPrinter.PDFPageSettings.Count > 1)
                {
                    IsChangesMade = true;
                    NextButton.Visibility = Visibility.Visible;
                    this.NextButton.IsEnabled = true;
                    MainView.GetInstance.PDFPrinter.PDFPageSettings.Remove(item);
                    EditFormCodeListView.Items.Remove(item);
                }
                else if (MainView.GetInstance.PDFPrinter.PDFPageSettings.Count <= 1)
                {
                    MessageBox.Show("Atleast one form code should be mapped for a PDF driver.", "GPM.NET Configuration");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication EditPDF - OnDeleteFormCodeClick() method as ", ex);
            }
        }

        /// <summary>
        /// Closes without saving; only OnNextClick writes the configuration.
        /// </summary>
        private void HandleCloseWindow(object sender, RoutedEventArgs e)
        {
            this.NextButton.IsEnabled = false;
            this.Close();
        }

        /// <summary>
        /// Turns the text box, list, add and delete buttons, and Next on or off together.
        /// </summary>
        private void SetupFormCodes(bool enable)
        {
            this.formCodeTextBox.IsEnabled = enable;
            this.EditFormCodeListView.IsEnabled = enable;
            this.addFormCodeButton.IsEnabled = enable;
            this.deleteFormCodeButton.IsEnabled = enable;
            this.NextButton.IsEnabled = enable;
        }

        /// <summary>
        /// Finds the Document element in the pagination file whose Type child equals the form code,
        /// and copies its known child elements into a new setting, which becomes
        /// PDFPrinter.SelectedPageSetting. A missing file, or a Document without a Type child,
        /// makes this method throw to its caller.
        /// </summary>
        private void ConfigurePrinterSettings(string formcode)
        {
            XDocument paginationDoc = XDocument.Load(_filename);
            IEnumerable<List<XElement>> docs =
          from c in paginationDoc.Descendants("Document")
          where c.Element("Type").Value == formcode
          select c.Elements().ToList();

            PDFPageSetting pdfpgsetting = new PDFPageSetting(_filename);

            // With no match, the new setting keeps only what its constructor set, and it still
            // replaces SelectedPageSetting.
            if (docs.Any())
            {
                // Only the first matching Document is used; elements with other names are ignored.
                foreach (XElement ele in docs.ToList()[0])
                {
                    switch (ele.Name.LocalName)
                    {
                        case "PageScaling":
                            pdfpgsetting.Scale = ele.Value;
                            break;
                        case "AutoRotateCenter":
                            pdfpgsetting.Rotate = ele.Value;
                            break;
                        case "XOffset":
                            // Offsets are parsed with the invariant culture and turned back into
                            // text with the current culture, so "1.5" in the file may be shown as
                            // "1,5".
                            pdfpgsetting.XPos = double.Parse(ele.Value, CultureInfo.InvariantCulture).ToString();
                            break;
                        case "YOffset":
                            pdfpgsetting.YPos = double.Parse(ele.Value, CultureInfo.InvariantCulture).ToString();
                            break;
                        case "Width":
                            pdfpgsetting.Width = double.Parse(ele.Value, CultureInfo.InvariantCulture);
                            break;
                        case "Height":
                            pdfpgsetting.Height = double.Parse(ele.Value, CultureInfo.InvariantCulture);
                            break;
                        case "ScalePercent":
                            pdfpgsetting.ScalePercent = double.Parse(ele.Value, CultureInfo.InvariantCulture);
                            break;
                        case "Bin":
                            pdfpgsetting.Bin = ele.Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Every call replaces the shared selection. Callers read the looked-up values from
            // here right after this method returns.
            MainView.GetInstance.PDFPrinter.SelectedPageSetting = pdfpgsetting;
        }

        #endregion
    }
}
