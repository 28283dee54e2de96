/*
 * Holds the configuration of a PDF print driver: five PDF-specific settings kept as strings and
 * shown in a property grid under the "PDF Specific" category. Each public setter stores the value
 * and then calls the base class's RaisedPropertyChanged with the property name and true.
 * Construction goes through DriverBase, always passing false as its last argument.
 */
using System.ComponentModel;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.PrintManagerConfiguration;

namespace Fenvato.PrintManager.Drivers
{
    public class PDFDriver : DriverBase
    {
        /// <summary>
        /// These backing fields can be written without any change notification, as the full
        /// constructor does.
        /// </summary>
        private string _windowsPrinter;
        private string _supportedDocuments;
        private string _useDefaultPrinter;
        private string _ignoreLineFeeder;
        private string _formTemplateFile;

        [DisplayName("Windows Printer")]
        [Category("PDF Specific")]
        [TypeConverter(typeof(WindowsPrinterPropertyGridConverter))]
        public string WindowsPrinter
        {
            get { return _windowsPrinter; }
            set
            {
                // The field is assigned before the notification, so any handler reading the
                // property sees the new value. Notification is raised even when the value is
                // unchanged.
                _windowsPrinter = value;
                RaisedPropertyChanged(nameof(WindowsPrinter), true);
            }
        }

        [Browsable(true)]
        [DisplayName("Supported Documents")]
        [Category("PDF Specific")]
        [ReadOnly(true)]
        public string SupportedDocuments
        {
            get { return _supportedDocuments; }
            set
            {
                _supportedDocuments = value;
                RaisedPropertyChanged(nameof(SupportedDocuments), true);
            }
        }

        [DisplayName("Use Default Printer")]
        [Category("PDF Specific")]
        [TypeConverter(typeof(BooleanPropertyGridConverter))]
        public string UseDefaultPrinter
        {
            get { return _useDefaultPrinter; }
            set
            {
                _useDefaultPrinter = value; 
                RaisedPropertyChanged(nameof(UseDefaultPrinter), true);
            }
        }

        [DisplayName("Ignore Line Feeder")]
        [Category("PDF Specific")]
        [TypeConverter(typeof(BooleanPropertyGridConverter))]
        public string IgnoreLineFeeder
        {
            get { return _ignoreLineFeeder; }
            set
            {
                _ignoreLineFeeder = value;
                RaisedPropertyChanged(nameof(IgnoreLineFeeder), true);
            }
        }

        [DisplayName("Form Template File")]
        [Category("PDF Specific")]
        public string FormTemplateFile
        {
            get { return _formTemplateFile; }
            set
            {
                _formTemplateFile = value;
                RaisedPropertyChanged(nameof(FormTemplateFile), true);
            }
        }

        #region Constructor       
        /// <summary>
        /// Leaves all five PDF settings null.
        /// </summary>
        public PDFDriver()
        {            
        }

        /// <summary>
        /// Fixes the type to PDF with an empty name and ordinal; the PDF settings stay null.
        /// </summary>
        public PDFDriver(string executable) : base(string.Empty, DriverType.PDF, string.Empty, executable, false)
        {

        }

        /// <summary>
        /// Fills the fields directly, so building the driver raises no change notifications. The
        /// type argument is passed through unchecked.
        /// </summary>
        public PDFDriver(string name, DriverType type, string ordinal, string executable, string windowsPrinter, string supportedDocuments, string useDefaultPrinter, string ignoreLineFeeder, string formTemplateFile) : base(name, type, ordinal, executable, false)
        {
            _windowsPrinter = windowsPrinter;
            _supportedDocuments = supportedDocuments;
            _useDefaultPrinter = useDefaultPrinter;
            _ignoreLineFeeder = ignoreLineFeeder;
            _formTemplateFile = formTemplateFile;
        }
        #endregion
    }    
}
