using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/browser/PasswordType")]
    public class PasswordType : BusinessModel {

        private int pwTypeCodeField;

        private bool pwTypeCodeFieldSpecified;

        private string pwTypeCodeDescField;

        private System.DateTime effectiveDateField;

        private bool effectiveDateFieldSpecified;

        private System.DateTime endDateField;

        private bool endDateFieldSpecified;

        private decimal maintenaceRequesterField;

        private bool maintenaceRequesterFieldSpecified;

        private System.DateTime maintenaceTimestampField;

        private bool maintenaceTimestampFieldSpecified;

        public PasswordType() {
            this.pwTypeCodeDescField = "regular";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int pwTypeCode {
            get {
                return this.pwTypeCodeField;
            }
            set {
                this.pwTypeCodeField = value;
                this.RaisePropertyChanged("pwTypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pwTypeCodeSpecified {
            get {
                return this.pwTypeCodeFieldSpecified;
            }
            set {
                this.pwTypeCodeFieldSpecified = value;
                this.RaisePropertyChanged("pwTypeCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute("regular")]
        public string pwTypeCodeDesc {
            get {
                return this.pwTypeCodeDescField;
            }
            set {
                this.pwTypeCodeDescField = value;
                this.RaisePropertyChanged("pwTypeCodeDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime effectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
                this.RaisePropertyChanged("effectiveDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool effectiveDateSpecified {
            get {
                return this.effectiveDateFieldSpecified;
            }
            set {
                this.effectiveDateFieldSpecified = value;
                this.RaisePropertyChanged("effectiveDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
                this.RaisePropertyChanged("endDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
                this.RaisePropertyChanged("endDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal maintenaceRequester {
            get {
                return this.maintenaceRequesterField;
            }
            set {
                this.maintenaceRequesterField = value;
                this.RaisePropertyChanged("maintenaceRequester");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenaceRequesterSpecified {
            get {
                return this.maintenaceRequesterFieldSpecified;
            }
            set {
                this.maintenaceRequesterFieldSpecified = value;
                this.RaisePropertyChanged("maintenaceRequesterSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime maintenaceTimestamp {
            get {
                return this.maintenaceTimestampField;
            }
            set {
                this.maintenaceTimestampField = value;
                this.RaisePropertyChanged("maintenaceTimestamp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenaceTimestampSpecified {
            get {
                return this.maintenaceTimestampFieldSpecified;
            }
            set {
                this.maintenaceTimestampFieldSpecified = value;
                this.RaisePropertyChanged("maintenaceTimestampSpecified");
            }
        }
    }
}
