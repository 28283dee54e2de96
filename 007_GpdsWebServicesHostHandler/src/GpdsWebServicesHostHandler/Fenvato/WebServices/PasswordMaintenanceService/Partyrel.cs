namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Partyrel")]
    public partial class Partyrel : BusinessModel {
        
        private decimal partyRelNbrField;
        
        private bool partyRelNbrFieldSpecified;
        
        private decimal partyNbrFrField;
        
        private bool partyNbrFrFieldSpecified;
        
        private decimal partyNbrToField;
        
        private bool partyNbrToFieldSpecified;
        
        private string roleTypCdFrField;
        
        private string partyTypCdFrField;
        
        private string roleTypCdToField;
        
        private string partyTypCdToField;
        
        private string partyRelTypCdField;
        
        private string partyRelCmntField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal partyRelNbr {
            get {
                return this.partyRelNbrField;
            }
            set {
                this.partyRelNbrField = value;
                this.RaisePropertyChanged("partyRelNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyRelNbrSpecified {
            get {
                return this.partyRelNbrFieldSpecified;
            }
            set {
                this.partyRelNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyRelNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal partyNbrFr {
            get {
                return this.partyNbrFrField;
            }
            set {
                this.partyNbrFrField = value;
                this.RaisePropertyChanged("partyNbrFr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrFrSpecified {
            get {
                return this.partyNbrFrFieldSpecified;
            }
            set {
                this.partyNbrFrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrFrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal partyNbrTo {
            get {
                return this.partyNbrToField;
            }
            set {
                this.partyNbrToField = value;
                this.RaisePropertyChanged("partyNbrTo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrToSpecified {
            get {
                return this.partyNbrToFieldSpecified;
            }
            set {
                this.partyNbrToFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrToSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string roleTypCdFr {
            get {
                return this.roleTypCdFrField;
            }
            set {
                this.roleTypCdFrField = value;
                this.RaisePropertyChanged("roleTypCdFr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string partyTypCdFr {
            get {
                return this.partyTypCdFrField;
            }
            set {
                this.partyTypCdFrField = value;
                this.RaisePropertyChanged("partyTypCdFr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string roleTypCdTo {
            get {
                return this.roleTypCdToField;
            }
            set {
                this.roleTypCdToField = value;
                this.RaisePropertyChanged("roleTypCdTo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string partyTypCdTo {
            get {
                return this.partyTypCdToField;
            }
            set {
                this.partyTypCdToField = value;
                this.RaisePropertyChanged("partyTypCdTo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string partyRelTypCd {
            get {
                return this.partyRelTypCdField;
            }
            set {
                this.partyRelTypCdField = value;
                this.RaisePropertyChanged("partyRelTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string partyRelCmnt {
            get {
                return this.partyRelCmntField;
            }
            set {
                this.partyRelCmntField = value;
                this.RaisePropertyChanged("partyRelCmnt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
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
