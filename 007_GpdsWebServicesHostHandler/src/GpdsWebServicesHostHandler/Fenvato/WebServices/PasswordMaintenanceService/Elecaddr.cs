namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Elecaddr")]
    public class Elecaddr : BusinessModel {
        
        private decimal comunMechNbrField;
        
        private bool comunMechNbrFieldSpecified;
        
        private string htmlRqstdIndField;
        
        private string elecAddrTypCdField;
        
        private string elecAddrStrUprField;
        
        private string elecAddrStrField;
        
        private string telcomDvceTypCdField;
        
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
        public string htmlRqstdInd {
            get {
                return this.htmlRqstdIndField;
            }
            set {
                this.htmlRqstdIndField = value;
                this.RaisePropertyChanged("htmlRqstdInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string elecAddrTypCd {
            get {
                return this.elecAddrTypCdField;
            }
            set {
                this.elecAddrTypCdField = value;
                this.RaisePropertyChanged("elecAddrTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string elecAddrStrUpr {
            get {
                return this.elecAddrStrUprField;
            }
            set {
                this.elecAddrStrUprField = value;
                this.RaisePropertyChanged("elecAddrStrUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string elecAddrStr {
            get {
                return this.elecAddrStrField;
            }
            set {
                this.elecAddrStrField = value;
                this.RaisePropertyChanged("elecAddrStr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
