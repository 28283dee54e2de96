namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Postaddr")]
    public class Postaddr : BusinessModel {
        
        private decimal comunMechNbrField;
        
        private bool comunMechNbrFieldSpecified;
        
        private string postAddr1Field;
        
        private string postAddr2Field;
        
        private string postAddr3Field;
        
        private string postAddr4Field;
        
        private string postAddr5Field;
        
        private string postAddr6Field;
        
        private string postAddr7Field;
        
        private string postAddr8Field;
        
        private string postAddrUnitNbrField;
        
        private string cityField;
        
        private string stprvncCdField;
        
        private string isoCntryCdField;
        
        private string postCdField;
        
        private string postAddrDirField;
        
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
        public string postAddr1 {
            get {
                return this.postAddr1Field;
            }
            set {
                this.postAddr1Field = value;
                this.RaisePropertyChanged("postAddr1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string postAddr2 {
            get {
                return this.postAddr2Field;
            }
            set {
                this.postAddr2Field = value;
                this.RaisePropertyChanged("postAddr2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string postAddr3 {
            get {
                return this.postAddr3Field;
            }
            set {
                this.postAddr3Field = value;
                this.RaisePropertyChanged("postAddr3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string postAddr4 {
            get {
                return this.postAddr4Field;
            }
            set {
                this.postAddr4Field = value;
                this.RaisePropertyChanged("postAddr4");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string postAddr5 {
            get {
                return this.postAddr5Field;
            }
            set {
                this.postAddr5Field = value;
                this.RaisePropertyChanged("postAddr5");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string postAddr6 {
            get {
                return this.postAddr6Field;
            }
            set {
                this.postAddr6Field = value;
                this.RaisePropertyChanged("postAddr6");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string postAddr7 {
            get {
                return this.postAddr7Field;
            }
            set {
                this.postAddr7Field = value;
                this.RaisePropertyChanged("postAddr7");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string postAddr8 {
            get {
                return this.postAddr8Field;
            }
            set {
                this.postAddr8Field = value;
                this.RaisePropertyChanged("postAddr8");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string postAddrUnitNbr {
            get {
                return this.postAddrUnitNbrField;
            }
            set {
                this.postAddrUnitNbrField = value;
                this.RaisePropertyChanged("postAddrUnitNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string stprvncCd {
            get {
                return this.stprvncCdField;
            }
            set {
                this.stprvncCdField = value;
                this.RaisePropertyChanged("stprvncCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string isoCntryCd {
            get {
                return this.isoCntryCdField;
            }
            set {
                this.isoCntryCdField = value;
                this.RaisePropertyChanged("isoCntryCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string postCd {
            get {
                return this.postCdField;
            }
            set {
                this.postCdField = value;
                this.RaisePropertyChanged("postCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string postAddrDir {
            get {
                return this.postAddrDirField;
            }
            set {
                this.postAddrDirField = value;
                this.RaisePropertyChanged("postAddrDir");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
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
