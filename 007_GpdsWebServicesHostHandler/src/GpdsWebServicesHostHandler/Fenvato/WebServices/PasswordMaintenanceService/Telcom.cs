namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Telcom")]
    public class Telcom : BusinessModel {
        
        private decimal comunMechNbrField;
        
        private bool comunMechNbrFieldSpecified;
        
        private string telcomTypCdField;
        
        private string telcomAreaCdField;
        
        private string telcomNbrField;
        
        private string telcomIntlDialCdField;
        
        private string telcomExtField;
        
        private string telcomPinNbrField;
        
        private string telcomDvceTypCdField;
        
        private string telcomMsgTypCdField;
        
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
        public decimal comunMechNbr {
            get {
                return this.comunMechNbrField;
            }
            set {
                this.comunMechNbrField = value;
                this.RaisePropertyChanged("comunMechNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comunMechNbrSpecified {
            get {
                return this.comunMechNbrFieldSpecified;
            }
            set {
                this.comunMechNbrFieldSpecified = value;
                this.RaisePropertyChanged("comunMechNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string telcomTypCd {
            get {
                return this.telcomTypCdField;
            }
            set {
                this.telcomTypCdField = value;
                this.RaisePropertyChanged("telcomTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string telcomAreaCd {
            get {
                return this.telcomAreaCdField;
            }
            set {
                this.telcomAreaCdField = value;
                this.RaisePropertyChanged("telcomAreaCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string telcomNbr {
            get {
                return this.telcomNbrField;
            }
            set {
                this.telcomNbrField = value;
                this.RaisePropertyChanged("telcomNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string telcomIntlDialCd {
            get {
                return this.telcomIntlDialCdField;
            }
            set {
                this.telcomIntlDialCdField = value;
                this.RaisePropertyChanged("telcomIntlDialCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string telcomExt {
            get {
                return this.telcomExtField;
            }
            set {
                this.telcomExtField = value;
                this.RaisePropertyChanged("telcomExt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string telcomPinNbr {
            get {
                return this.telcomPinNbrField;
            }
            set {
                this.telcomPinNbrField = value;
                this.RaisePropertyChanged("telcomPinNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string telcomDvceTypCd {
            get {
                return this.telcomDvceTypCdField;
            }
            set {
                this.telcomDvceTypCdField = value;
                this.RaisePropertyChanged("telcomDvceTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string telcomMsgTypCd {
            get {
                return this.telcomMsgTypCdField;
            }
            set {
                this.telcomMsgTypCdField = value;
                this.RaisePropertyChanged("telcomMsgTypCd");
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
