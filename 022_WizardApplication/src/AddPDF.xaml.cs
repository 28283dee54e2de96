/*
 * Drives a WPF wizard page where the user picks an installed printer, a paper bin and a pagination
 * XML file, and builds a list of form-code page settings on the shared
 * MainView.GetInstance.PDFPrinter object. Choosing the default file or browsing for one enables
 * the form-code controls and records the path in _filename; the configure choice disables them and
 * clears the path. Adding a form code first checks its length, then reads the matching Document
 * entry from the XML through ConfigurePrinterSettings. It then checks for duplicates through
 * CheckFormCode and the isDuplicate field before appending a PDFPageSetting. Most handlers log
 * exceptions rather than rethrow them.
 */
#region

#region

using System;
using System.Configuration;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Microsoft.Win32;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Logging;
using WizardApplication.Classes;

#endregion

#endregion

namespace WizardApplication
{
    /// <summary>
    ///     Interaction logic for AddPDF.xaml
    /// </summary>
    public partial class AddPDF
    {
        /// <summary>
        /// Checkbox true if click on configurebutton
        /// </summary>
        public bool isClicked = false;
        /// <summary>
        /// Set by CheckFormCode on every call and read by OnAddFormCodeClick right after, so a
        /// stale value from an earlier click is always overwritten first.
        /// </summary>
        public bool isDuplicate = false;
        public string formCodeTextBox_TextChanged= "";
        
        /// <summary>
        /// PDF settings path
        /// </summary>
        public string pdfPageSetting;

        /// <summary>
        ///     Logger
        /// </summary>
        private static readonly ILogger Logger =
            new Log4NetLoggingService().GetLogger("PMServiceLog");

        /// <summary>
        ///     Pagination file name
        /// </summary>
        private string _filename = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="AddPDF"/> class.
        /// </summary>
        public AddPDF()
        {
            // Must run before SetupFormCodes, which reads the named controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Loading is deferred to the Loaded event, which sets the DataContext and fills the
            // printer list.
            Loaded += OnLoaded;
            // The form-code controls start disabled and are enabled only once a settings file is
            // chosen through the default option or Browse.
            SetupFormCodes(false);
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Emptying the shared list each time the page loads means form codes added earlier
                // are dropped whenever the page is shown again.
                MainView.GetInstance.PDFPrinter.PDFPageSettings.Clear();
                DataContext = MainView.GetInstance.PDFPrinter;
                // Selecting the first printer here also raises OnPrintersSelectionChanged, which
                // stores that printer name as the selected PDF printer.
                GetLocalPrinters();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnLoaded() method as ", ex);
            }
        }

        /// <summary>
        ///     Called when [printers selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnPrintersSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var lb = (ListBox)sender;
                // Only the first selected item is used, so with several selected the earliest in
                // selection order wins.
                if (lb.SelectedItems.Count > 0)
                {
                    MainView.GetInstance.PDFPrinter.SelectedPDFPrinter = lb.SelectedItems[0].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnPrintersSelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        ///     Called when default radio button is checked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnDefaultChecked(object sender, RoutedEventArgs e)
        {
            // BaseDirectory normally ends with a path separator, so plain concatenation gives a
            // full path next to the executable.
            var path = AppDomain.CurrentDomain.BaseDirectory + "PaginationSettings.xml";
            if (!File.Exists(path))
            {
                // When the file is missing nothing changes: the controls keep their state and
                // _filename keeps its previous value.
                return;
            }

            // The user may refuse the prompt in ClearFormCodes; the existing codes then stay, but
            // the controls are still enabled and the path still switches.
            ClearFormCodes();
            SetupFormCodes(true);

            _filename = path;
            settingsPathTextBox.Text = path;
        }

        /// <summary>
        ///     Called when [configure checked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnConfigureChecked(object sender, RoutedEventArgs e)
        {
            ClearFormCodes();
            SetupFormCodes(false);

            // With an empty _filename, ConfigurePrinterSettings cannot load a document, but the
            // add button is disabled in this mode anyway.
            _filename = string.Empty;
            settingsPathTextBox.Text = string.Empty;
        }

        /// <summary>
        ///     Called when [browse click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var openDlg = new OpenFileDialog
                              {
                                  DefaultExt = ".xml",
                                  Filter = "Configuration File (.xml)|*.xml"
                              };

                var result = openDlg.ShowDialog();
                // ShowDialog returns a nullable bool; null or false means the dialog was
                // cancelled, and then the current path and controls stay as they were.
                if (result == null || !result.Value)
                {
                    return;
                }

                // Unlike OnDefaultChecked this does not call ClearFormCodes, so codes added from
                // another file remain, each with its own ConfigFilePath.
                SetupFormCodes(true);

                _filename = openDlg.FileName;
                settingsPathTextBox.Text = openDlg.FileName;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnBrowseClick() method as ", ex);
            }
        }

        /// <summary>
        ///     Called when [bin selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnBinSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var bin = sender as ComboBox;
                if (bin != null)
                {
                    // The bin is stored as the PaperSource RawKind number in invariant text, for
                    // example RawKind 7 becomes "7", and is later copied onto each new page
                    // setting.
                    MainView.GetInstance.PDFPrinter.Bin = 
                        ((PaperSource)bin.SelectedItem).RawKind.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnBinSelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        ///     Called when [form code selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnFormCodeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var lv = (ListView)sender;
                if (lv.SelectedItems.Count <= 0)
                {
                    return;
                }

                // The as cast yields null for items that are not PDFPageSetting, and the method
                // then stops without touching the form code.
                MainView.GetInstance.PDFPrinter.SelectedPageSetting = lv.SelectedItem as PDFPageSetting;
                if (MainView.GetInstance.PDFPrinter.SelectedPageSetting == null)
                {
                    return;
                }

                // Copies the selected row's code back as the current form code, so an add click
                // straight after picking a row submits that row's code.
                MainView.GetInstance.PDFPrinter.PDFFormCode
                        = MainView.GetInstance.PDFPrinter.SelectedPageSetting.FormCode;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnFormCodeSelectionChanged() method as ", ex);
            }
        }

        /// <summary>
        ///     Called when [add form code click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnAddFormCodeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var pdfpgsetting = new PDFPageSetting();
                pdfpgsetting.FormCode = MainView.GetInstance.PDFPrinter.PDFFormCode;
                // Codes shorter than four characters are rejected; for example "AB1" shows the
                // error, while "AB12" passes on to the second block.
                if (string.IsNullOrEmpty(pdfpgsetting.FormCode) || pdfpgsetting.FormCode.Length < 4)
                {
                    errormsglbl2.Visibility = Visibility.Visible;
                    formCodeTextBox.BorderBrush = Brushes.Red;
                    formCodeTextBox.BorderThickness = new Thickness(2,2,2,2);

                    pdfpgsetting = null;
                    // Returning here leaves the whole method, so the second block and its finally
                    // do not run and isClicked keeps its value.
                    return;
                }
				 
                else
                    {
                        errormsglbl2.Visibility = Visibility.Hidden;
                    }
        }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnAddFormCodeClick() method as ", ex);
            }
            // A second setting object is built because the first one is scoped to the block above.
            try
            {


                var pdfpgsetting = new PDFPageSetting();
                pdfpgsetting.FormCode = MainView.GetInstance.PDFPrinter.PDFFormCode;

                // Replaces SelectedPageSetting with a new object filled from the XML Document
                // whose Type equals the code, or left unfilled when none matches. If the file
                // cannot be loaded or parsed, the exception ends this block in the catch below and
                // nothing is added.
                ConfigurePrinterSettings(pdfpgsetting.FormCode);
                pdfpgsetting.Bin = MainView.GetInstance.PDFPrinter.Bin;
                // CheckFormCode reports its result through the isDuplicate field as well as its return
                // value. The next line reads the field, so both must stay in step.
                CheckFormCode(isClicked, pdfpgsetting);
                // When a duplicate is found, the new setting is dropped and the red border and
                // error label set by CheckFormCode stay visible.
                if (!this.isDuplicate)
                {
                    // After ConfigurePrinterSettings returns normally this holds the values it
                    // read from the file, so the layout values come from the matching XML entry.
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

                    // Each setting records the file it came from, since Browse can switch files
                    // without clearing the list.
                    pdfpgsetting.ConfigFilePath = _filename;
                    MainView.GetInstance.PDFPrinter.PDFPageSettings.Add(pdfpgsetting);
                }

            }

            catch (Exception ex)

            {
                Logger.Error("Error in WizardApplication AddPDF - OnAddFormCodeClick() method as ", ex);

            }
            finally
            {
                // Runs after any click that passed the length check, so the duplicate scan in
                // CheckFormCode is skipped on the first such click and used from the second one
                // on.
                isClicked = true;
            }
        }

        /// <summary>
        /// Scans the shared list for an entry with the same form code, shows the duplicate error on
        /// a match, and returns the result while also storing it in isDuplicate. The isClicked
        /// parameter hides the field of the same name; when it is false or the list is empty, no
        /// scan is done and the result is false.
        /// </summary>
        public bool CheckFormCode(bool isClicked, PDFPageSetting pdfpgsetting)
        {
            try
            {
                // Reset first, so an empty list or a skipped scan reports no duplicate.
                this.isDuplicate = false;

              if(isClicked && MainView.GetInstance.PDFPrinter.PDFPageSettings.Count >= 1)
                {

                    for (int i = 0; i < MainView.GetInstance.PDFPrinter.PDFPageSettings.Count; i++)
                    {
                        
                        
                        // Ordinal, case-sensitive comparison, so "AB12" and "ab12" count as
                        // different form codes. The first match stops the scan with isDuplicate set to
                        // true.
                        if (pdfpgsetting.FormCode == MainView.GetInstance.PDFPrinter.PDFPageSettings[i].FormCode.ToString())
                        {
                            errormsglbl.Visibility = Visibility.Visible;
                            formCodeTextBox.BorderBrush = Brushes.Red;
                            formCodeTextBox.BorderThickness = new Thickness(2, 2, 2, 2);
                            this.isDuplicate = true;
                            break;
                        }
                        else
                        {
                            // A non-match also hides the duplicate label, so after a scan with no
                            // match the label is hidden.
                            this.isDuplicate = false;
                            errormsglbl.Visibility = Visibility.Hidden;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - CheckFormCode() method as ", ex);
            }

            return this.isDuplicate;
        }

        /// <summary>
        ///     Called when [delete form code click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnDeleteFormCodeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removes whatever SelectedPageSetting currently refers to; an add click replaces
                // it with the object built by ConfigurePrinterSettings, which is not the one
                // placed in the list.
                var setting = MainView.GetInstance.PDFPrinter.SelectedPageSetting;
                if (setting != null)
                {
                    MainView.GetInstance.PDFPrinter.PDFPageSettings.Remove(setting);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WizardApplication AddPDF - OnDeleteFormCodeClick() method as ", ex);
            }
        }

        /// <summary>
        ///     Gets the local printers.
        /// </summary>
        private void GetLocalPrinters()
        {
            printersListBox.Items.Clear();
            // InstalledPrinters yields printer names as strings, in the order the system reports
            // them.
            foreach (var printerName in PrinterSettings.InstalledPrinters)
            {
                printersListBox.Items.Add(printerName);
            }

            if (printersListBox.Items.Count > 0)
            {
                printersListBox.SelectedIndex = 0;
            }

            // Picks the first bin only when the combo box already has items; otherwise the bin
            // index is left as it was.
            if (binComboBox.Items.Count > 0)
            {
                MainView.GetInstance.PDFPrinter.BinSelectedIndex = 0;
            }
        }

        /// <summary>
        ///     Clears the printers.
        /// </summary>
        private void ClearFormCodes()
        {
            var pageSettings = MainView.GetInstance.PDFPrinter.PDFPageSettings;
            // With no entries there is nothing to lose, so the list is left as is without asking
            // the user.
            if (!pageSettings.Any())
            {
                return;
            }

            var result = MessageBox.Show(
                Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.PROMPT_CLEAR_FORM_CODES,
                Fenvato.PrintManager.Common.Common.Resources.Languages.Resources.TITLE_PRINT_MANAGER_CONFIGURATION,
                MessageBoxButton.YesNo);
            // Any answer other than Yes keeps the existing codes.
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            MainView.GetInstance.PDFPrinter.PDFPageSettings.Clear();
        }

        /// <summary>
        ///     Sets up form codes by enabling or disabling the controls
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void SetupFormCodes(bool enable)
        {
            // All five form-code controls are switched together, so none can be used while the
            // others are disabled.
            formCodeTextBox.IsEnabled = enable;
            binComboBox.IsEnabled = enable;

            formCodeListView.IsEnabled = enable;
            addFormCodeButton.IsEnabled = enable;
            deleteFormCodeButton.IsEnabled = enable;
        }

        /// <summary>
        ///     Configures the printer settings.
        /// </summary>
        /// <param name="formcode">The form type.</param>
        private void ConfigurePrinterSettings(string formcode)
        {
            // Loads the file named in _filename; an empty or missing path makes XDocument.Load
            // throw, and the caller's catch handles it.
            var document = XDocument.Load(_filename);

            // Matches each Document element by the text of its Type child, compared ordinally, so
            // "AB12" and "ab12" differ; only the first match is used.
            var query = from doc in document.Descendants("Document")
                        where doc.Element("Type").Value == formcode
                        select doc.Elements().ToList();

            // The setting is created even when no Document matches, so the caller always gets a
            // fresh object that holds only the file path.
            var pdfpgsetting = new PDFPageSetting(_filename);
            if (query.Any())
            {
                var pgsetting = query.ToList()[0];
                foreach (var item in pgsetting)
                {
                    // Child names not listed in the switch are ignored, and a repeated child name
                    // overwrites the earlier value.
                    switch (item.Name.LocalName)
                    {
                        case "PageScaling":
                            pdfpgsetting.Scale = item.Value;
                            break;
                        case "AutoRotateCenter":
                            pdfpgsetting.Rotate = item.Value;
                            break;
                        case "XOffset":
                            // The value is parsed with the invariant culture but formatted back
                            // with the current culture, so "1.5" becomes "1,5" under a culture
                            // that uses a comma for decimals.
                            pdfpgsetting.XPos =
                                double.Parse(item.Value, CultureInfo.InvariantCulture).ToString();
                            break;
                        case "YOffset":
                            pdfpgsetting.YPos =
                                double.Parse(item.Value, CultureInfo.InvariantCulture).ToString();
                            break;
                        case "Width":
                            // Width, Height and ScalePercent are kept as doubles, while the two
                            // offsets are kept as text.
                            pdfpgsetting.Width =
                                double.Parse(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "Height":
                            pdfpgsetting.Height =
                                double.Parse(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "ScalePercent":
                            pdfpgsetting.ScalePercent =
                                double.Parse(item.Value, CultureInfo.InvariantCulture);
                            break;
                    }
                }
            }

            // Publishes the parsed values through the shared object so OnAddFormCodeClick can copy
            // them onto the setting it adds.
            MainView.GetInstance.PDFPrinter.SelectedPageSetting = pdfpgsetting;
        }
        /// <summary>
        /// Hides both error labels as soon as the user edits the form code, so each add attempt
        /// starts with no error shown.
        /// </summary>
        private void formCodeTextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            errormsglbl.Visibility = Visibility.Hidden;
            errormsglbl2.Visibility = Visibility.Hidden;
            // Only the border brush goes back to its default; the two-pixel thickness set on an
            // error is not reset here.
            formCodeTextBox.ClearValue(BorderBrushProperty);
        }
    }
}
