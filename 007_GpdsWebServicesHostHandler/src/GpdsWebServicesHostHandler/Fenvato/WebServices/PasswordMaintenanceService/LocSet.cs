namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/LocSet")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class LocSet : Property {
        
        private string isoLanguageCodeField;
        
        private string isoCountryCodeField;
        
        private string thousandsSeparatorField;
        
        private bool decimalIndField;
        
        private bool decimalIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string isoLanguageCode {
            get {
                return this.isoLanguageCodeField;
            }
            set {
                this.isoLanguageCodeField = value;
                this.RaisePropertyChanged("isoLanguageCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string isoCountryCode {
            get {
                return this.isoCountryCodeField;
            }
            set {
                this.isoCountryCodeField = value;
                this.RaisePropertyChanged("isoCountryCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string thousandsSeparator {
            get {
                return this.thousandsSeparatorField;
            }
            set {
                this.thousandsSeparatorField = value;
                this.RaisePropertyChanged("thousandsSeparator");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool decimalInd {
            get {
                return this.decimalIndField;
            }
            set {
                this.decimalIndField = value;
                this.RaisePropertyChanged("decimalInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decimalIndSpecified {
            get {
                return this.decimalIndFieldSpecified;
            }
            set {
                this.decimalIndFieldSpecified = value;
                this.RaisePropertyChanged("decimalIndSpecified");
            }
        }
    }
}
