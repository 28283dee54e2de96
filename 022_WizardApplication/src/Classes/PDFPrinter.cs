/*
 * Holds the PDF printing settings edited in the wizard as bindable properties. Each setter stores
 * its value and raises a change notification through OnPropertyChanged from Common. Two setters do
 * more. Assigning PDFFormCode recomputes IsEnabled from whether the code has non-blank text.
 * Assigning SelectedPDFPrinter builds a temporary PrintDocument for that printer and hands it to
 * GetSelectedPrinterBinInfo, which refills PaperBinList with the printer's paper sources and
 * points BinSelectedIndex at the first one. Every setter here notifies on each assignment, even
 * when the value is unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing.Printing;

namespace WizardApplication.Classes
{
    public class PDFPrinter : Common
    {
        private bool _isEnabled;
        private bool _usePdfLineFeeder;
        /// <summary>
        /// Static, so every PDFPrinter instance reads and writes the same form code through
        /// PDFFormCode, while the IsEnabled derived from it is still kept per instance.
        /// </summary>
        public static string _pdfFormCode;
        private string _selectedPdfPrinter;
        private bool _usePdfDefaultPrinter;
        private double _width;
        private double _height;
        private double _sPercent;
        /// <summary>
        /// These text settings start as empty strings, so their getters return empty rather than
        /// null until null is assigned.
        /// </summary>
        private string _bin = string.Empty;
        private string _scale = string.Empty;
        private string _xPos = string.Empty;
        private string _yPos = string.Empty;
        private string _rotate = string.Empty;
        /// <summary>
        /// Reset to 0 by GetSelectedPrinterBinInfo whenever the selected printer reports at least
        /// one paper source.
        /// </summary>
        private int _binSelectedIndex;
        private int _paperSizeSelectedIndex;

        private PDFPageSetting _selectedPageSetting;

        private string _configFilePath;


        public PDFPrinter()
        {
            // Both collections exist from construction on, so GetSelectedPrinterBinInfo can Clear
            // and Add on PaperBinList without a null check. Refilling the same instance lets views
            // bound to it follow the change through collection notifications.
            PDFPageSettings = new ObservableCollection<PDFPageSetting>();
            PaperBinList = new ObservableCollection<PaperSource>();
        }

        public ObservableCollection<PDFPageSetting> PDFPageSettings { get; set; }
        public ObservableCollection<PaperSource> PaperBinList { get; set; }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public bool UsePDFLineFeeder
        {
            get { return _usePdfLineFeeder; }
            set
            {
                _usePdfLineFeeder = value;
                OnPropertyChanged("UsePDFLineFeeder");
            }
        }

        public string PDFFormCode
        {
            // Returns empty for a null code, so readers never see null.
            get { return string.IsNullOrEmpty(_pdfFormCode) ? "" : _pdfFormCode; }
            set
            {
                _pdfFormCode = value;
                OnPropertyChanged("PDFFormCode");
                // Reads the field rather than the null-safe getter, so null is treated as empty here;
                // whitespace-only codes leave IsEnabled false.
                IsEnabled = !string.IsNullOrEmpty((_pdfFormCode ?? "").Trim());
            }
        }

        public string SelectedPDFPrinter
        {
            get { return _selectedPdfPrinter; }
            set
            {
                _selectedPdfPrinter = value;
                OnPropertyChanged("SelectedPDFPrinter");

                // The PrintDocument lives only for this lookup: the printer name is applied to its
                // settings, the bins are copied into PaperBinList, and the document is disposed
                // right after.
                PrintDocument pdMine = new PrintDocument();
                pdMine.PrinterSettings.PrinterName = _selectedPdfPrinter;
                GetSelectedPrinterBinInfo(pdMine);
                pdMine.Dispose();
            }
        }

        public bool UsePDFDefaultPrinter
        {
            get { return _usePdfDefaultPrinter; }
            set
            {
                _usePdfDefaultPrinter = value;
                OnPropertyChanged("UsePDFDefaultPrinter");
            }
        }

        public string Bin
        {
            get { return _bin; }
            set
            {
                _bin = value;
                OnPropertyChanged("Bin");
            }
        }

        public string Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                OnPropertyChanged("Scale");
            }
        }

        public string XPos
        {
            get { return _xPos; }
            set
            {
                _xPos = value;
                OnPropertyChanged("XPos");
            }
        }

        public string YPos
        {
            get { return _yPos; }
            set
            {
                _yPos = value;
                OnPropertyChanged("YPos");
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                OnPropertyChanged("Width");
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                OnPropertyChanged("Height");
            }
        }

        public double ScalePercent
        {
            get
            {
                return _sPercent;
            }
            set
            {
                _sPercent = value;
                OnPropertyChanged("ScalePercent");
            }
        }

        public string Rotate
        {
            get { return _rotate; }
            set
            {
                _rotate = value;
                OnPropertyChanged("Rotate");
            }
        }

        public int BinSelectedIndex
        {
            get { return _binSelectedIndex; }
            set
            {
                _binSelectedIndex = value;
                OnPropertyChanged("BinSelectedIndex");
            }
        }

        public PDFPageSetting SelectedPageSetting
        {
            get { return _selectedPageSetting; }
            set
            {
                _selectedPageSetting = value;
                OnPropertyChanged("SelectedPageSetting");
            }
        }

        public string ConfigFilePath
        {
            get { return _configFilePath; }
            set
            {
                _configFilePath = value;
                OnPropertyChanged("ConfigFilePath");
            }
        }
        
        // Call this to load the printer's paper bin info for selected printer.
        public void GetSelectedPrinterBinInfo(PrintDocument printDoc)
        {
            // A null document leaves PaperBinList and BinSelectedIndex untouched.
            if (printDoc != null)
            {
                // Cleared before the settings check, so a document without PrinterSettings ends
                // with an empty list rather than the previous printer's bins.
                PaperBinList.Clear();
                if (printDoc.PrinterSettings == null)
                {
                    return;
                }

                foreach (PaperSource paperSource in printDoc.PrinterSettings.PaperSources)
                {
                    PaperBinList.Add(paperSource);
                }

                // With no paper sources, BinSelectedIndex keeps whatever value it held before,
                // even though the list is now empty.
                if (PaperBinList.Count > 0)
                {
                    BinSelectedIndex = 0;
                }
            }
        }
    }
}
