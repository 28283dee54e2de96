/*
 * Runs a wizard window that adds one printer device entry to Driver.config, in the folder the
 * program runs from. The user picks a template on a common dialog page, and its selection event
 * stores an index. Next then moves the shared StepObject to that template's settings page. A
 * second Next writes a section built from the values held by MainView.GetInstance and shows the
 * finish page. A third Next, or closing the window from the finish page, raises AddNew and closes.
 * Pages change only when Step on the shared StepObject is set, and _whereWeAre records whether the
 * wizard is at the start, on a settings page, or finished.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using WizardApplication.Classes;
using System.Configuration;
using System.IO;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Logging;
namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One logger serves every instance. The handlers below catch their exceptions and write
        /// them here, and this code shows none of them to the user.
        /// </summary>
        private static readonly ILogger _logger = new Log4NetLoggingService().GetLogger("PMServiceLog");
        /// <summary>
        /// Put in front of section names that start with a digit. Section names become XML element
        /// names, and XML does not allow a name to start with a digit. For example, "9Desk" is
        /// stored as "_9Desk". Spaces become '-' as in the configuration tool, so "9 Desk" is
        /// stored as "_9-Desk".
        /// </summary>
        public const string APPEND_PATTERN = "_";
        /// <summary>
        /// Public, so the Step property and the pages reach the same object. Setting its Step is
        /// how every handler below switches the visible page.
        /// </summary>
        public StepObject _step;
        /// <summary>
        /// Index of the template chosen on the common dialog, set only by
        /// CommonDialog_StepObjectSent. It starts at 0, so a Next click without any selection event
        /// takes the case 0 path. Values 0 to 6 have a case in each switch, and any other value
        /// matches none of them.
        /// </summary>
        private int selectedItem;
        /// <summary>
        /// Start is the first member, so _whereWeAre holds Start before any click.
        /// </summary>
        private enum PageStatus
        {
            Start,
            Next,
            Finish,
        }
        public StepObject _finish;
        private MainWindow.PageStatus _whereWeAre;
        
        /// <summary>
        /// Raised when the wizard ends after a write that did not throw, either from OnNextClick on
        /// the finish page or from HandleCloseWindow. OnCancelClick never raises it.
        /// </summary>
        public event RoutedEventHandler AddNew;
        protected virtual void OnAddNew(RoutedEventArgs e)
        {
            // With no subscriber nothing is called, and both callers still close the window
            // afterwards.
            if (AddNew != null)
            {
                AddNew(this, e);
            }
        }

        public MainWindow()
        {
            // The whole setup sits in one try. If InitializeComponent or the shared MainView
            // throws, the error is logged and the constructor returns with the window only partly
            // set up.
            try
            {
                // Made before the pages are built: their visibility is bound to Step.Step.
                _step = new StepObject(Steps.CommonDialog);
                InitializeComponent();
                // Clears only the device name and number on the shared MainView object before the
                // pages bind to it. Other settings on that object are not reset here.
                MainView.GetInstance.AggregateWizardSteps.DeviceName = string.Empty;
                MainView.GetInstance.AggregateWizardSteps.DeviceNo = string.Empty;
                // The button text starts as the enum name "Next". Later handlers set it from the
                // language resources, and OnPreviousClick compares the shown text with the enum
                // name "Finish".
                MainView.GetInstance.AggregateWizardSteps.NextButtonContent = MainWindow.PageStatus.Next.ToString();
                // The pages and the button text bind to this aggregate, so entries made on any
                // page land in the object the writers read.
                this.DataContext = MainView.GetInstance.AggregateWizardSteps;
                // The first page has nothing to go back to. OnNextClick enables this button.
                PreviousButton.IsEnabled = false;
            }
            catch (Exception ex)
            {
                _logger.Error("Error in WizardApplication MainWindow - MainWindow() method as ", ex);
            }
        }

        public StepObject Step { get { return _step; } }

        /// <summary>
        /// Each click advances one stage, chosen by _whereWeAre and the current page: common dialog
        /// to settings page, settings page to a write and the finish page, and Finish to closing.
        /// Trace with index 3: Next shows AddMIR with status Next. Next again sets Finish, shows
        /// FinishMIR and runs the MIR writer. A third Next raises AddNew and closes.
        /// </summary>
        private void OnNextClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only reached after a write that did not throw, because BackToSettings resets the
                // status to Next on any failure.
                if (_whereWeAre == MainWindow.PageStatus.Finish)
                {
                    this.OnAddNew(new RoutedEventArgs());
                    Close();
                }
                else
                {
                    // Set even when no case below matches. In that case Previous is enabled while
                    // the common dialog stays visible, and the next click takes this same branch
                    // again because the step is unchanged.
                    _whereWeAre = MainWindow.PageStatus.Next;

                    PreviousButton.IsEnabled = true;
                    if (_step.Step == Steps.CommonDialog) //If the _step is on step.CommonDialog and if Next Button Clicked, enters this code
                    {
                        // Indexes 0 and 1 both lead to the AddATB page. They differ only in which
                        // ATB writer runs on the next click.
                        switch (selectedItem)
                        {
                            case 0: //If selectedItem = 0 (if we select the ATB template), then redirect to the ATB wizard screen using the _step.Step = Steps.AddATB;)
                                _step.Step = Steps.AddATB;
                                break;
                            case 1: //If selectedItem = 1 (if we select the second ATB template), then redirect to the ATB wizard screen using the _step.Step = Steps.AddATB;)
                                _step.Step = Steps.AddATB;
                                break;
                            case 2: //If selectedItem = 2 (if we select the PDF template), then redirect to the PDF wizard screen using the _step.Step = Steps.AddPDF;)
                                _step.Step = Steps.AddPDF;
                                break;
                            case 3: //If selectedItem = 3 (if we select the MIR template), then redirect to the MIR wizard screen using the _step.Step = Steps.AddMIR;)
                                _step.Step = Steps.AddMIR;
                                break;
                            case 4: //If selectedItem = 4 (if we select the Itinerary template), then redirect to the Itinerary driver wizard screen using the _step.Step = Steps.AddItineraryDriver;)
                                _step.Step = Steps.AddItineraryDriver;
                                break;
                            case 5: //If selectedItem = 5 (if we select the OPTAT template), then redirect to the OPTAT driver wizard screen using the _step.Step = Steps.AddOPTAT;)
                                _step.Step = Steps.AddOPTAT;
                                break;
                            case 6: //If selectedItem = 6 (if we select the NULL template), then redirect to the NULL driver wizard screen using the _step.Step = Steps.AddNULL;)
                                _step.Step = Steps.AddNULL;
                                break;
                        }
                    }
                    else  // Else it means, if the page screen is not in Step.CommonDialog page, and clicks the NextButton
                    {
                        // This is set before the writer runs. If the writer fails, BackToSettings
                        // returns to the settings page, so nothing is reported as added.
                        _whereWeAre = MainWindow.PageStatus.Finish; // Change the _whereWeAre variable to MainWindow.PageStatus.Finish enumeration
                        // Here the label comes from the language resources, not from the enum name
                        // used in the constructor.
                        MainView.GetInstance.AggregateWizardSteps.NextButtonContent = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.LABEL_FINISH; //In Screens other than CommonDialog not page, make the content of NextButton to FINISH
                        // selectedItem is read again at this click rather than kept from the first
                        // one. It decides both the finish page shown and the writer that runs.
                        switch (selectedItem) //If used clicks "Next" button subsequently through the screens, do the following according to the selected item
                        {
                            // A failed write is logged by message and the settings page shows again.
                            // Cancel and Previous are hidden whenever the finish page shows, so
                            // from there the user can only finish.
                            case 0: //If it is first ItemSelection, chage the Step value to Steps.FinishATB, then make call to AddApolloATBConfiguration(), and then arrange the pages to necessary positions
                                // The finish page is set before writing. If the writer throws,
                                // BackToSettings replaces it with AddATB within the same click, so
                                // the user ends on the settings page.
                                _step.Step = Steps.FinishATB;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddApolloATBConfiguration) method...");
                                    AddApolloATBConfiguration();
                                    
                                }
                                catch (Exception ex)
                                {
                                    // Only the message is logged, without the stack. An empty
                                    // device name, for example, lands here from the Substring call
                                    // in the writer.
                                    _logger.Error(ex.Message);
                                    BackToSettings(Steps.AddATB);
                                    // Leaves the switch before the buttons are hidden, so Cancel
                                    // and Previous stay usable on the settings page.
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;

                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                            case 1: //If it is second ItemSelection, chage the Step value to Steps.FinishATB, then make call to AddElsavanATBConfiguration(), and then arrange the pages to necessary positions
                                // Same path as case 0, with the other ATB writer and the same
                                // AddATB page on failure.
                                _step.Step = Steps.FinishATB;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddElsavanATBConfiguration) method...");
                                    AddElsavanATBConfiguration();
                                    
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex.Message);
                                    BackToSettings(Steps.AddATB);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;

                                PreviousButton.Visibility = Visibility.Hidden;
                                break;

                            case 2: //If it is ThirdItemSelection, chage the Step value to Steps.FinishPDF, then make call to AddPDFConfiguration(), and then arrange the pages to necessary positions
                                // The PDF writer reads its printer and page settings from
                                // MainView.GetInstance.PDFPrinter rather than from the aggregate
                                // steps.
                                _step.Step = Steps.FinishPDF;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddPDFConfiguration) method...");
                                    AddPDFConfiguration();
                                    
                                }
                                catch (Exception Ex)
                                {
                                    _logger.Error(Ex.Message);
                                    BackToSettings(Steps.AddPDF);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;
                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                            case 3: //If it is FourthItemSelection, chage the Step value to Steps.FinishMIR, then make call to AddMIRConfiguration(), and then arrange the pages to necessary positions
                                // The MIR writer also creates its folder after saving. A failure
                                // there is logged inside the writer and never reaches this catch,
                                // so the wizard still finishes.
                                _step.Step = Steps.FinishMIR;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddMIRConfiguration) method...");
                                    AddMIRConfiguration();
                                    
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex.Message);
                                    BackToSettings(Steps.AddMIR);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;
                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                            case 4: //If it is fifth, chage the Step value to Steps.FinishItineraryDriver, then make call to AddItineraryDriverConfiguration(), and then arrange the pages to necessary positions
                                // On failure this returns to the AddItineraryDriver page, where
                                // all the layout values were entered.
                                _step.Step = Steps.FinishItineraryDriver;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddItineraryDriverConfiguration) method...");
                                    AddItineraryDriverConfiguration();
                                    
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex.Message);
                                    BackToSettings(Steps.AddItineraryDriver);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;
                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                            case 5: //If it is sixth, chage the Step value to Steps.FinishOPTAT, then make call to AddOPTATDriverConfiguration(), and then arrange the pages to necessary positions
                                // The OPTAT writer reads the same ATB port fields as the ATB
                                // writers.
                                _step.Step = Steps.FinishOPTAT;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddOPTATDriverConfiguration) method...");
                                    AddOPTATDriverConfiguration();
                                }
                                catch (Exception Ex)
                                {
                                    _logger.Error(Ex.Message);
                                    BackToSettings(Steps.AddOPTAT);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;
                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                            case 6: //If it is seventh, chage the Step value to Steps.FinishNULL, then make call to AddNULLDriverConfiguration(), and then arrange the pages to necessary positions
                                // The NULL writer stores no port, only Type, Ordinal and Driver.
                                _step.Step = Steps.FinishNULL;
                                try
                                {
                                    _logger.Debug("Calling MainWindow(AddNULLDriverConfiguration) method...");
                                    AddNULLDriverConfiguration();
                                }
                                catch (Exception Ex)
                                {
                                    _logger.Error(Ex.Message);
                                    BackToSettings(Steps.AddNULL);
                                    break;
                                }
                                CancelButton.Visibility = Visibility.Hidden;
                                PreviousButton.Visibility = Visibility.Hidden;
                                break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Catches anything outside the per-writer handlers, such as a failure while
                // setting the button text. Whatever state this click had already set stays as it
                // is.
                _logger.Error("Error in WizardApplication MainWindow - OnNextClick() method as ", Ex);
            }
        }

        /// <summary>
        /// After a failed write: back to the settings page, as Previous from the finish page, so
        /// the user can correct the entries and click Next again, or cancel.
        /// </summary>
        private void BackToSettings(Steps settingsStep)
        {
            // Status Next makes the following Next click take the write branch again instead of
            // the closing branch.
            _whereWeAre = MainWindow.PageStatus.Next;
            _step.Step = settingsStep;
            // Restores the label that was changed to LABEL_FINISH before the write.
            MainView.GetInstance.AggregateWizardSteps.NextButtonContent = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.LABEL_NEXT;
        }

        /// <summary>
        /// Undoes one stage. From a settings page (status Next) it goes back to the common dialog;
        /// from status Finish it goes back to the settings page for the current selection. On the
        /// common dialog itself neither branch applies, and only the Cancel visibility check runs.
        /// </summary>
        private void OnPreviousClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_step.Step != Steps.CommonDialog && _whereWeAre == PageStatus.Next)
                {
                    // Start here means the next Next goes through the common dialog switch again,
                    // where a different template may be picked.
                    _whereWeAre = MainWindow.PageStatus.Start;
                    NextButton.IsEnabled = true;
                    PreviousButton.IsEnabled = false;
                    _step.Step = Steps.CommonDialog;
                }
                else
                {
                    if (_step.Step != Steps.CommonDialog && _whereWeAre == PageStatus.Finish)
                    {
                        _whereWeAre = MainWindow.PageStatus.Next;
                        // Sets the button content directly, whereas the other handlers change
                        // NextButtonContent on the bound aggregate.
                        NextButton.Content = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.LABEL_NEXT;
                        // Same mapping as the first switch in OnNextClick, with indexes 0 and 1
                        // sharing the AddATB page.
                        switch (selectedItem)
                        {
                            case 0:
                                _step.Step = Steps.AddATB;
                                break;
                            case 1:
                                _step.Step = Steps.AddATB;
                                break;
                            case 2:
                                _step.Step = Steps.AddPDF;
                                break;
                            case 3:
                                _step.Step = Steps.AddMIR;
                                break;
                            case 4:
                                _step.Step = Steps.AddItineraryDriver;
                                break;
                            case 5:
                                _step.Step = Steps.AddOPTAT;
                                break;
                            case 6:
                                _step.Step = Steps.AddNULL;
                                break;
                        }
                    }
                }

                // Compares the shown text with the enum name "Finish". Cancel is hidden only when
                // they are equal and shown in every other case. For example, after the branch
                // above sets LABEL_NEXT, Cancel is shown.
                if(NextButton.Content.ToString() == PageStatus.Finish.ToString())
                {
                    CancelButton.Visibility = Visibility.Hidden;
                }
                else
                {
                    CancelButton.Visibility = Visibility.Visible;
                }
            }
            catch (Exception Ex)
            {
                _logger.Error("Error in WizardApplication MainWindow - OnPreviousClick() method as ", Ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // FindVisualChildren searches the window's visual tree when it loads. A dialog not
                // found there gets no handler, and its selection never reaches selectedItem.
                foreach (CommonDialog uiDialog in UIHelper.FindVisualChildren<CommonDialog>(this))
                {
                    uiDialog.StepObjectSent += new CommonDialog.StepObjectHandler(CommonDialog_StepObjectSent);
                    uiDialog.StepObject = this.Step; //Once again assign the StepObject values, to get the values from Page to MainWindow.xaml.cs
                }
            }
            catch (Exception Ex)
            {
                _logger.Error("Error in WizardApplication MainWindow - Window_Loaded() method as ", Ex);
            }
        }
        
        // Method to handle the Event sent by CommonDialog which tells about the selection of ItemIndex in the CommonDialog.
        private void CommonDialog_StepObjectSent(StepObject stepObject)
        {
            // Stores only the index. The page switch waits for the next Next click.
            selectedItem = stepObject.Index;
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Closes without raising AddNew. Nothing already written to Driver.config is removed,
            // and on the finish page this button is hidden.
            Close();
        }

        /// <summary>
        ///  This method writes Apollo ATB details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddApolloATBConfiguration()
        {
            // Driver.config is opened afresh for each write, so the section is added to the file
            // as it is on disk at that moment.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection atbDriverSection = new PrintManagerConfigurationSection();
            int validNumbers;
            // Trimmed and collapsed here only to test the first character. The stored name below
            // is built again from the raw name.
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            // Tests one character: "Front Desk" gives false and takes the plain branch. An empty
            // or all-space name makes Substring throw here, before Driver.config is changed, and
            // OnNextClick then returns to the settings page.
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                // Spaces left after collapsing become '-', so "Front Desk" is stored as
                // "Front-Desk".
                atbDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            else
            {
                atbDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            // Registers the section under DeviceDrivers before its elements are set. If a section
            // with the same name exists, this one is not added.
            CreateSectionGroup(config, atbDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "ATB";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            // Ordinal is stored as entered. Nothing here checks that it is a number or that no
            // other device uses it.
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.ApolloATBDriver.dll";
            PrintManagerConfigurationElement portElement = new PrintManagerConfigurationElement();
            portElement.Key = "Port";
            // The two port values are joined with " ,", so "COM1" and "9600" give "COM1 ,9600".
            portElement.Value = MainView.GetInstance.AggregateWizardSteps.ATBSelectedPort + " ," + MainView.GetInstance.AggregateWizardSteps.ATBConfigurePort;
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "true";
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            // Four elements in this order: Type, Ordinal, Driver, Port.
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(portElement);
            atbDriverSection.Instances = instancesCollection;
            // Full mode writes every property of the sections, including values equal to their
            // defaults.
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        ///  This method writes Elsavan ATB details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddElsavanATBConfiguration()
        {
            // Same steps and keys as the other ATB writer. Only the Driver value differs.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection atbDriverSection = new PrintManagerConfigurationSection();
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                // Here the raw name is trimmed before collapsing, the reverse of the other ATB
                // writer. The prefix test above uses this same order.
                atbDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            else
            {
                atbDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            CreateSectionGroup(config, atbDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "ATB";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.ElsavanATBDriver.dll";
            PrintManagerConfigurationElement portElement = new PrintManagerConfigurationElement();
            portElement.Key = "Port";
            portElement.Value = MainView.GetInstance.AggregateWizardSteps.ATBSelectedPort + " ," + MainView.GetInstance.AggregateWizardSteps.ATBConfigurePort;
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "true";
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(portElement);
            atbDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// This method writes NULL Driver details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddNULLDriverConfiguration()
        {
            // Writes three elements, Type, Ordinal and Driver, with no port or other settings.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection nullDriverSection = new PrintManagerConfigurationSection();
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                nullDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            else
            {
                nullDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            CreateSectionGroup(config, nullDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "NULL";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.NULLDriver.dll";
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "true";
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            nullDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// This method writes OPTAT Driver details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddOPTATDriverConfiguration()
        {            
            // Like the ATB writers plus an "Append Form Feed" element. It takes its port from the
            // same ATBSelectedPort and ATBConfigurePort fields.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection optatDriverSection = new PrintManagerConfigurationSection();
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                optatDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            else
            {
                optatDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName).Trim().Replace(' ', '-');
            }
            CreateSectionGroup(config, optatDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "OPTAT";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.OPTATDriver.dll";
            PrintManagerConfigurationElement portElement = new PrintManagerConfigurationElement();
            portElement.Key = "Port";
            portElement.Value = MainView.GetInstance.AggregateWizardSteps.ATBSelectedPort + " ," + MainView.GetInstance.AggregateWizardSteps.ATBConfigurePort;
            PrintManagerConfigurationElement AppendFormFeedElement = new PrintManagerConfigurationElement();
            AppendFormFeedElement.Key = "Append Form Feed";
            // The key keeps its spaces as written.
            AppendFormFeedElement.Value = MainView.GetInstance.AggregateWizardSteps.AppendFormFeed.ToString();
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "true";
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(portElement);
            // Five elements in this order: Type, Ordinal, Driver, Port, Append Form Feed.
            instancesCollection.Add(AppendFormFeedElement);
            optatDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
        }


        /// <summary>
        /// This method writes MIR Driver details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddMIRConfiguration()
        {            
            // Writes Type, Ordinal, Driver, URI and BackwardCompatibleLoadFile, then makes the
            // folder named by the URI value.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection mirDriverSection = new PrintManagerConfigurationSection(); 
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                mirDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            else
            {
                mirDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            CreateSectionGroup(config, mirDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "MIR";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.MIRDriver.dll";
            PrintManagerConfigurationElement urlElement = new PrintManagerConfigurationElement();
            urlElement.Key = "URI";
            // The URI value is the MIR folder path as entered. The folder step after Save uses the
            // same value.
            urlElement.Value = MainView.GetInstance.AggregateWizardSteps.MIRDirectory;
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "false";
            PrintManagerConfigurationElement loadFileElement = new PrintManagerConfigurationElement();
            loadFileElement.Key = "BackwardCompatibleLoadFile"; //set it to BackwardCompatibleLoadFile
            // Read from BackwardCompatibleControlFile but stored under the key
            // BackwardCompatibleLoadFile.
            loadFileElement.Value = MainView.GetInstance.AggregateWizardSteps.BackwardCompatibleControlFile.ToString();
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(urlElement);
            instancesCollection.Add(loadFileElement);
            mirDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
            // The folder is created only when a path was entered and does not exist yet. If Save
            // throws, this step is never reached and no folder is made. CreateDirectory also
            // creates any missing parent folders.
            // The section is saved by now, so a folder that cannot be made is only logged (the
            // driver makes it on the first job).
            try
            {
                if (!String.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.MIRDirectory) && !Directory.Exists(MainView.GetInstance.AggregateWizardSteps.MIRDirectory))
                {
                    Directory.CreateDirectory(MainView.GetInstance.AggregateWizardSteps.MIRDirectory);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// This method writes Itinerary Driver details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        private void AddItineraryDriverConfiguration()
        {
            // Writes thirteen elements: Type, Ordinal and Driver, the printer choice and its two
            // flags, then the page layout values the user set.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationSection itineraryDriverSection = new PrintManagerConfigurationSection(); 
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                itineraryDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            else
            {
                itineraryDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            CreateSectionGroup(config, itineraryDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "ITINERARY";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.ItineraryDriver.dll";
            PrintManagerConfigurationElement printerElement = new PrintManagerConfigurationElement();
            printerElement.Key = "Windows Printer";
            // The printer name is stored as selected, even when the DefaultPrinter flag below is
            // set.
            printerElement.Value = MainView.GetInstance.AggregateWizardSteps.ItineraryDriverSelectedPrinter;
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "false";
            PrintManagerConfigurationElement defaultPrinterElement = new PrintManagerConfigurationElement();
            defaultPrinterElement.Key = "DefaultPrinter";
            defaultPrinterElement.Value = MainView.GetInstance.AggregateWizardSteps.UseDefaultPrinter.ToString();
            PrintManagerConfigurationElement useLineFeederElement = new PrintManagerConfigurationElement();
            // UseLineFeeder is stored under the key IgnoreLineFeeder, and the PDF writer does the
            // same with its own flag.
            useLineFeederElement.Key = "IgnoreLineFeeder";
            useLineFeederElement.Value = MainView.GetInstance.AggregateWizardSteps.UseLineFeeder.ToString();
            PrintManagerConfigurationElement linesPerPageElement = new PrintManagerConfigurationElement();
            linesPerPageElement.Key = "Lines Per Page";
            // Each layout value is stored as the text its ToString gives.
            linesPerPageElement.Value = MainView.GetInstance.AggregateWizardSteps.LinesPerPage.ToString();
            PrintManagerConfigurationElement topMarginElement = new PrintManagerConfigurationElement();
            topMarginElement.Key = "Top Margin";
            topMarginElement.Value = MainView.GetInstance.AggregateWizardSteps.TopMargin.ToString();
            PrintManagerConfigurationElement leftMarginElement = new PrintManagerConfigurationElement();
            leftMarginElement.Key = "Left Margin";
            leftMarginElement.Value = MainView.GetInstance.AggregateWizardSteps.LeftMargin.ToString();
            PrintManagerConfigurationElement charactersPerLineElement = new PrintManagerConfigurationElement();
            charactersPerLineElement.Key = "Characters Per Line";
            charactersPerLineElement.Value = MainView.GetInstance.AggregateWizardSteps.CharactersPerLine.ToString();
            PrintManagerConfigurationElement fontNameElement = new PrintManagerConfigurationElement();
            fontNameElement.Key = "Font Name";
            // If FontName is null this line throws. OnNextClick then logs the error and returns to
            // the settings page, and Save is not reached.
            fontNameElement.Value = MainView.GetInstance.AggregateWizardSteps.FontName.ToString();
            PrintManagerConfigurationElement fontSizeElement = new PrintManagerConfigurationElement();
            fontSizeElement.Key = "Font Size";
            fontSizeElement.Value = MainView.GetInstance.AggregateWizardSteps.FontSize.ToString();
            PrintManagerConfigurationElement lineSpacingElement = new PrintManagerConfigurationElement();
            lineSpacingElement.Key = "Line Spacing";
            lineSpacingElement.Value = MainView.GetInstance.AggregateWizardSteps.LineSpacing.ToString();
            
            // Thirteen elements, from Type to Line Spacing, added in the order they were built.
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(printerElement);
            instancesCollection.Add(defaultPrinterElement);
            instancesCollection.Add(useLineFeederElement);
            instancesCollection.Add(linesPerPageElement);
            instancesCollection.Add(topMarginElement);
            instancesCollection.Add(leftMarginElement);
            instancesCollection.Add(charactersPerLineElement);
            instancesCollection.Add(fontNameElement);
            instancesCollection.Add(fontSizeElement);
            instancesCollection.Add(lineSpacingElement);
            itineraryDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// This method writes PDF Driver details to Driver.config XML in specified format in Configuration section.
        /// </summary>
        public void AddPDFConfiguration()
        {
            // Unlike the other writers this one is public, and it reads its printer data from
            // MainView.GetInstance.PDFPrinter.
            Configuration config = GetConfiguration();
            PrintManagerConfigurationElementCollection instancesCollection = new PrintManagerConfigurationElementCollection();
            PrintManagerConfigurationSection pdfDriverSection = new PrintManagerConfigurationSection();
            int validNumbers;
            string trimmedDeviceName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim());
            bool IsDeviceNameStartsWithNum = int.TryParse(trimmedDeviceName.Substring(0, 1), out validNumbers);
            if (!IsDeviceNameStartsWithNum)
            {
                pdfDriverSection.SectionName = Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            else
            {
                pdfDriverSection.SectionName = APPEND_PATTERN + Utilities.CollapseSpaces(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()).Replace(' ', '-');
            }
            CreateSectionGroup(config, pdfDriverSection);
            PrintManagerConfigurationElement typeElement = new PrintManagerConfigurationElement();
            typeElement.Key = "Type";
            typeElement.Value = "PDF";
            PrintManagerConfigurationElement ordinalElement = new PrintManagerConfigurationElement();
            ordinalElement.Key = "Ordinal";
            ordinalElement.Value = MainView.GetInstance.AggregateWizardSteps.DeviceNo.ToString();
            PrintManagerConfigurationElement driverElement = new PrintManagerConfigurationElement();
            driverElement.Key = "Driver";
            driverElement.Value = "Fenvato.PrintManager.PDFPrintDriver.dll";
            PrintManagerConfigurationElement printerElement = new PrintManagerConfigurationElement();
            printerElement.Key = "Windows Printer";
            // The printer, the two flags and the page settings all come from the PDF printer
            // object, not from the aggregate steps that supply the name and number.
            printerElement.Value = MainView.GetInstance.PDFPrinter.SelectedPDFPrinter;
            PrintManagerConfigurationElement datascopeElement = new PrintManagerConfigurationElement();
            datascopeElement.Key = "DatascopeEnabled";
            datascopeElement.Value = "false";
            PrintManagerConfigurationElement defaultPrinterElement = new PrintManagerConfigurationElement();
            defaultPrinterElement.Key = "DefaultPrinter";
            defaultPrinterElement.Value = MainView.GetInstance.PDFPrinter.UsePDFDefaultPrinter.ToString();
            PrintManagerConfigurationElement useLineFeederElement = new PrintManagerConfigurationElement();
            useLineFeederElement.Key = "IgnoreLineFeeder";
            useLineFeederElement.Value = MainView.GetInstance.PDFPrinter.UsePDFLineFeeder.ToString();
            PrintManagerConfigurationElement configFilePathElement = new PrintManagerConfigurationElement();
            configFilePathElement.Key = "ConfigFilePath";
            // If SelectedPageSetting is null this line throws, and the write ends before Save.
            configFilePathElement.Value = MainView.GetInstance.PDFPrinter.SelectedPageSetting.ConfigFilePath;
            
            instancesCollection.Add(typeElement);
            instancesCollection.Add(ordinalElement);
            instancesCollection.Add(driverElement);
            instancesCollection.Add(printerElement);
            instancesCollection.Add(defaultPrinterElement);
            instancesCollection.Add(useLineFeederElement);
            // Page settings are added after the line-feeder flag and before ConfigFilePath, even
            // though ConfigFilePath was built first.
            PrintManagerConfigurationElement pageSettingsElement = new PrintManagerConfigurationElement { Key = "PageSettings" };
            string value = string.Empty;
            // Each entry adds "FormCode,Bin;", so entries (A4, 1) and (Letter, 2) give
            // "A4,1;Letter,2;". With no entries the value stays empty.
            for (int index = 0; index < MainView.GetInstance.PDFPrinter.PDFPageSettings.Count; index++)
            {
                value = value + MainView.GetInstance.PDFPrinter.PDFPageSettings[index].FormCode + "," + MainView.GetInstance.PDFPrinter.PDFPageSettings[index].Bin + ";";
            }
            pageSettingsElement.Value = value;
            instancesCollection.Add(pageSettingsElement);
            instancesCollection.Add(configFilePathElement);
            pdfDriverSection.Instances = instancesCollection;
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// This method returns the Configuration by opening Driver.Config in read and save mode.
        /// </summary>
        private Configuration GetConfiguration()
        {
            // BaseDirectory is the folder the program runs from, so the file is found beside the
            // executable whatever the current directory is.
            var driverConfigFile = AppDomain.CurrentDomain.BaseDirectory + "\\Driver.config";
            // A mapped exe configuration lets Save write back to this file.
            // ConfigurationUserLevel.None means no per-user file is merged in.
            return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = driverConfigFile }, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// This method writes device driver section to driver.config XML
        /// </summary>
        private void CreateSectionGroup(Configuration config, PrintManagerConfigurationSection driverSection)
        {
            // Created up front but kept only when the file has no DeviceDrivers group yet.
            ConfigurationSectionGroup deviceDrivers = new ConfigurationSectionGroup();
            // The group is looked up by the fixed name DeviceDrivers, so all devices from every
            // writer share it.
            var allGroups = config.SectionGroups.Get("DeviceDrivers");
            if (allGroups == null)
            {
                config.SectionGroups.Add("DeviceDrivers", deviceDrivers);
            }
            else
            {
                deviceDrivers = allGroups;
            }

            // Names are compared exactly, case included, so "Desk" and "desk" count as different
            // sections.
            bool containsDuplicate = deviceDrivers.Sections.Keys.Cast<object>().Any(item => item.ToString() == driverSection.SectionName);
            if (!containsDuplicate)
            {
                // When the name already exists, nothing is added. The section passed in is then
                // not part of the configuration, so the elements the caller sets on it are not
                // saved, and the existing entry stays as it was.
                deviceDrivers.Sections.Add(driverSection.SectionName, driverSection);
            }
        }

        #region Window chrome
        /// <summary>
        /// Lets the user drag the window by this rectangle. DragMove needs the left button to be
        /// down, hence the check.
        /// </summary>
        private void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void TitleButton_MouseEnter(object sender, MouseEventArgs e)
        {
            Button uiButton = sender as Button;
            if (uiButton != null)
            {
                // Raises the hovered title button above its siblings in the same panel. The leave
                // handler sets it back to 0.
                Panel.SetZIndex(uiButton, 999);
            }
        }

        private void TitleButton_MouseLeave(object sender, MouseEventArgs e)
        {
            Button uiButton = sender as Button;
            if (uiButton != null)
            {
                // Back to 0 when the pointer leaves, so no button stays raised.
                Panel.SetZIndex(uiButton, 0);
            }
        }

        /// <summary>
        /// Closes the window like Cancel, but also reports the added device when the wizard has
        /// reached Finish.
        /// </summary>
        private void HandleCloseWindow(object sender, RoutedEventArgs e)
        {
            // On the finish page the device is already in Driver.config: the caller reloads.
            if (_whereWeAre == PageStatus.Finish)
            {
                this.OnAddNew(new RoutedEventArgs());
            }
            Close();
        }
        #endregion
    }
}
