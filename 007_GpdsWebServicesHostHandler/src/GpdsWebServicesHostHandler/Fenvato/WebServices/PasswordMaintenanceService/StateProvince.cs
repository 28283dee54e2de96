namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/StateProvince")]
    public partial class StateProvince : BusinessModel {

        private string stateProvinceCodeField;

        private string isoCountryCodeField;

        private string stateProvinceNameField;

        private string stateProvinceNameDisplayField;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private long mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime mntTmStmpField;

        private bool mntTmStmpFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string stateProvinceCode {
            get {
                return this.stateProvinceCodeField;
            }
            set {
                this.stateProvinceCodeField = value;
                this.RaisePropertyChanged("stateProvinceCode");
            }
        }
        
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

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string stateProvinceName {
            get {
                return this.stateProvinceNameField;
            }
            set {
                this.stateProvinceNameField = value;
                this.RaisePropertyChanged("stateProvinceName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string stateProvinceNameDisplay {
            get {
                return this.stateProvinceNameDisplayField;
            }
            set {
                this.stateProvinceNameDisplayField = value;
                this.RaisePropertyChanged("stateProvinceNameDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime mntTmStmp {
            get {
                return this.mntTmStmpField;
            }
            set {
                this.mntTmStmpField = value;
                this.RaisePropertyChanged("mntTmStmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntTmStmpSpecified {
            get {
                return this.mntTmStmpFieldSpecified;
            }
            set {
                this.mntTmStmpFieldSpecified = value;
                this.RaisePropertyChanged("mntTmStmpSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
    }
}
