/*
 * Keeps the state of every wizard page in one bindable object: device identity, port settings, a
 * directory path, printer choice, page layout numbers, font and error display. Most values sit in
 * private fields whose setters store the value and then call OnPropertyChanged from Common. The
 * printer type index and the error visibility are WPF dependency properties held through GetValue
 * and SetValue instead. Setting MIRDirectory also drives IsEnabled, so anything bound to IsEnabled
 * follows whether a directory has been entered. MainView hands out a single lazily created
 * instance, so pages that reach it through MainView share the same values.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace WizardApplication.Classes
{
    public class AggregateWizardSteps : Common
    {
        private bool isEnabled;
        private string deviceNo;
        /// <summary>
        /// deviceName starts as an empty string while deviceNo and the other string fields start as
        /// null, so reading DeviceName before it is set gives "" rather than null.
        /// </summary>
        private string deviceName = string.Empty;
        private string _NextButtonContent;
        private string selectedPrinterType;
        private string aTBSelectedPort;
        /// <summary>
        /// Starts with a preset comma-separated port setting instead of null, so a bound view shows
        /// this text before the user changes anything; nothing here parses or checks its format.
        /// </summary>
        private string aTBConfigurePort = "9600, 8, None, 1, None";
        private string mirDirectory;
        private bool backwardCompatibleControlFile;
        private string itineraryDriverSelectedPrinter;
        private bool useDefaultPrinter;
        private bool useLineFeeder;
        private bool appendFormFeed;
        private int linesPerPage;
        private int topMargin;
        private int leftMargin;
        private int charactersPerLine;
        private string fontName;
        private string fontSize;
        private int lineSpacing;
        private string errorMessage;

        private ObservableCollection<string> errorMessages = new ObservableCollection<string>();

        /// <summary>
        /// Registered with this type as owner and a default of 0, so PrinterTypeSelectedIndex reads
        /// 0 until set; bindings learn of changes through the dependency property system, not
        /// through OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty PrinterTypeSelectedIndexProperty =
            DependencyProperty.Register("PrinterTypeSelectedIndex", typeof(int), typeof(AggregateWizardSteps), new UIPropertyMetadata(0));

        /// <summary>
        /// Defaults to Collapsed, so error text bound to this stays hidden until code sets it to
        /// Visible; being stored through GetValue and SetValue, it must be read and written on the
        /// thread that created the object.
        /// </summary>
        public static readonly DependencyProperty ShowErrorMessageProperty =
              DependencyProperty.Register("ShowErrorMessage", typeof(Visibility), typeof(AggregateWizardSteps), new UIPropertyMetadata(Visibility.Collapsed));


        public AggregateWizardSteps()
        {
            // Printers starts as an empty collection rather than null, so code can add printer
            // names right after construction.
            this.Printers = new ObservableCollection<string>();
            this.errorMessages.Clear();

        }

        /// <summary>
        /// Written by callers and also by the MIRDirectory setter, which overwrites it on every
        /// assignment; a value set here directly is replaced the next time MIRDirectory is set.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Like the other field-backed setters, this stores the value and calls OnPropertyChanged
        /// even when the value is unchanged; the name is passed as a string literal, so it must be
        /// edited by hand if the property is renamed.
        /// </summary>
        public string DeviceNo
        {
            get { return this.deviceNo; }
            set
            {
                this.deviceNo = value;
                this.OnPropertyChanged("DeviceNo");
            }
        }

        public string DeviceName
        {
            get { return this.deviceName; }
            set
            {
                this.deviceName = value;
                this.OnPropertyChanged("DeviceName");
            }
        }

        public string NextButtonContent
        {
            get { return this._NextButtonContent; }
            set
            {
                this._NextButtonContent = value;
                this.OnPropertyChanged("NextButtonContent");
            }
        }

        public string SelectedPrinterType
        {
            get { return this.selectedPrinterType; }
            set
            {
                this.selectedPrinterType = value;
                this.OnPropertyChanged("SelectedPrinterType");
            }
        }

        public string ATBSelectedPort
        {
            get { return this.aTBSelectedPort; }
            set
            {
                this.aTBSelectedPort = value;
                OnPropertyChanged("ATBSelectedPort");
            }
        }

        public string ATBConfigurePort
        {
            get { return this.aTBConfigurePort; }
            set
            {
                this.aTBConfigurePort = value;
                OnPropertyChanged("ATBConfigurePort");
            }
        }

       
        public string MIRDirectory
        {
            get { return this.mirDirectory; }
            set
            {
                this.mirDirectory = value;
                // null or "" gives IsEnabled false, while any other string gives true, including
                // one made only of spaces such as " "; IsEnabled is updated and announced before
                // MIRDirectory's own notification.
                if (!string.IsNullOrEmpty(value))
                {
                    this.IsEnabled = true;
                }
                else
                {
                    this.IsEnabled = false;
                }
                OnPropertyChanged("MIRDirectory");
            }
        }

        public bool BackwardCompatibleControlFile
        {
            get { return this.backwardCompatibleControlFile; }
            set
            {
                this.backwardCompatibleControlFile = value;
                OnPropertyChanged("BackwardCompatibleControlFile");
            }
        }

        /// <summary>
        /// Itinerary driver printer selected printer
        /// </summary>
        public string ItineraryDriverSelectedPrinter
        {
            get { return this.itineraryDriverSelectedPrinter; }
            set
            {
                this.itineraryDriverSelectedPrinter = value;
                OnPropertyChanged("ItineraryDriverSelectedPrinter");
            }
        }

        /// <summary>
        /// Used Default Printer flag
        /// </summary>
        public bool UseDefaultPrinter
        {
            get { return this.useDefaultPrinter; }
            set
            {
                this.useDefaultPrinter = value;
                OnPropertyChanged("UseDefaultPrinter");
            }
        }

        /// <summary>
        /// Used line feeder
        /// </summary>
        public bool UseLineFeeder
        {
            get { return this.useLineFeeder; }
            set
            {
                this.useLineFeeder = value;
                OnPropertyChanged("UseLineFeeder");
            }
        }

        public bool AppendFormFeed
        {
            get { return this.appendFormFeed; }
            set
            {
                this.appendFormFeed = value;
                OnPropertyChanged("AppendFormFeed");
            }
        }

        public int LinesPerPage
        {
            get { return this.linesPerPage; }
            set
            {
                this.linesPerPage = value;
                OnPropertyChanged("LinesPerPage");
            }
        }

        public int TopMargin
        {
            get
            {
                return this.topMargin;
            }
            set
            {
                this.topMargin = value;
                OnPropertyChanged("TopMargin");
            }
        }

        public int LeftMargin
        {
            get { return this.leftMargin; }
            set
            {
                this.leftMargin = value;
                OnPropertyChanged("LeftMargin");
            }
        }

        public int CharactersPerLine
        {
            get { return this.charactersPerLine; }
            set
            {
                this.charactersPerLine = value;
                OnPropertyChanged("CharactersPerLine");
            }
        }

        public string FontName
        {
            get { return this.fontName; }
            set
            {
                this.fontName = value;
                OnPropertyChanged("FontName");
            }
        }

        public string FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }

        public int LineSpacing
        {
            get { return this.lineSpacing; }
            set
            {
                this.lineSpacing = value;
                OnPropertyChanged("LineSpacing");
            }
        }

        public int PrinterTypeSelectedIndex
        {
            get { return (int)GetValue(PrinterTypeSelectedIndexProperty); }
            set
            {
                SetValue(PrinterTypeSelectedIndexProperty, value);
            }
        }


        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set
            {
                this.errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public ObservableCollection<string> ErrorMessages
        {
            get { return errorMessages; }
            // Replacing the collection raises a notification so bindings switch to the new one;
            // code still holding the old instance keeps adding to a list the view no longer shows.
            set
            {
                errorMessages = value;
                OnPropertyChanged("ErrorMessages");
            }
        }

        public Visibility ShowErrorMessage
        {
            get { return (Visibility)GetValue(ShowErrorMessageProperty); }
            set
            {
                SetValue(ShowErrorMessageProperty, value);
            }
        }


        /// <summary>
        /// Auto-property with no notification: items added or removed show through the
        /// ObservableCollection itself, but assigning a new collection after a binding has read
        /// this one is not announced.
        /// </summary>
        public ObservableCollection<string> Printers { get; set; }

    }
}
