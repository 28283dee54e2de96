/*
 * Holds one page setup entry (form code, bin, size, scale percentage, position, rotation and a
 * config file path) as bindable properties whose setters store the value and then call
 * OnPropertyChanged from Common. Both constructors apply the same starting values, and the second
 * also records the config file path.
 */
namespace WizardApplication.Classes
{
    public class PDFPageSetting : Common
    {

        private string _formCode;
        private string _bin = string.Empty;
        private double _width;
        private double _height;
        private double _sPercent;
        private string _scale = string.Empty;
        private string _xPos = string.Empty;
        private string _yPos = string.Empty;
        private string _rotate = string.Empty;
        private string _configFilePath;

        public PDFPageSetting()
        {
            // Scale, Rotate, YPos and XPos start as the string "?", replacing the empty-string
            // field initializers, so reading them before they are set gives "?". Bin stays "",
            // FormCode stays null, Width and Height start at 0 and ScalePercent at 0.9.
            _scale = "?";
            _rotate = "?";
            _yPos = "?";
            _xPos = "?";
            _width = 0;
            _height = 0;
            _sPercent = .9;
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor plus ConfigFilePath, so a
        /// change to one constructor's defaults needs the same change in the other.
        /// </summary>
        public PDFPageSetting(string configFilePath)
        {
            _configFilePath = configFilePath;
            _scale = "?";
            _rotate = "?";
            _yPos = "?";
            _xPos = "?";
            _width = 0;
            _height = 0;
            _sPercent = .9;
        }

        public string FormCode
        {
            get { return _formCode; }
            set { _formCode = value; OnPropertyChanged("FormCode"); }
        }

        public string Bin
        {
            get { return _bin; }
            set { _bin = value; OnPropertyChanged("Bin"); }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; OnPropertyChanged("Width"); }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; OnPropertyChanged("Height"); }
        }

        public double ScalePercent
        {
            get { return _sPercent; }
            set { _sPercent = value; OnPropertyChanged("ScalePercent"); }
        }

        public string Scale
        {
            get { return _scale; }
            set { _scale = value; OnPropertyChanged("Scale"); }
        }

        public string XPos
        {
            get { return _xPos; }
            set { _xPos = value; OnPropertyChanged("XPos"); }
        }

        public string YPos
        {
            get { return _yPos; }
            set { _yPos = value; OnPropertyChanged("YPos"); }
        }

        public string Rotate
        {
            get { return _rotate; }
            set { _rotate = value; OnPropertyChanged("Rotate"); }
        }

        public string ConfigFilePath
        {
            get { return _configFilePath; }
            set { _configFilePath = value; OnPropertyChanged("ConfigFilePath"); }
        }
    }
}
