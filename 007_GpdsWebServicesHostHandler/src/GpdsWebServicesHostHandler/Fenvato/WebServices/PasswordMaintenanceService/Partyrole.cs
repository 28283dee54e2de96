namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Partyrole")]
    public class Partyrole : BusinessModel {
        
        private decimal partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private string roleTypCdField;
        
        private string partyTypCdField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private bool isInheritedField;
        
        private bool isInheritedFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrSpecified {
            get {
                return this.partyNbrFieldSpecified;
            }
            set {
                this.partyNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string roleTypCd {
            get {
                return this.roleTypCdField;
            }
            set {
                this.roleTypCdField = value;
                this.RaisePropertyChanged("roleTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string partyTypCd {
            get {
                return this.partyTypCdField;
            }
            set {
                this.partyTypCdField = value;
                this.RaisePropertyChanged("partyTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool isInherited {
            get {
                return this.isInheritedField;
            }
            set {
                this.isInheritedField = value;
                this.RaisePropertyChanged("isInherited");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isInheritedSpecified {
            get {
                return this.isInheritedFieldSpecified;
            }
            set {
                this.isInheritedFieldSpecified = value;
                this.RaisePropertyChanged("isInheritedSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
