namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Resource")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserResource))]
    public partial class Resource : BusinessModel {
        
        private decimal prodNbrField;
        
        private bool prodNbrFieldSpecified;
        
        private decimal publrsceNbrField;
        
        private bool publrsceNbrFieldSpecified;
        
        private string publrsceNmField;
        
        private string publrsceDescField;
        
        private int publrscedispordrsortNbrField;
        
        private bool publrscedispordrsortNbrFieldSpecified;
        
        private string publrsceurlpathAddrField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private string mntUserIdField;
        
        private Resource[] resource1Field;
        
        private string billResNmDspField;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private System.DateTime mntTmstmpField;
        
        private bool mntTmstmpFieldSpecified;
        
        private ResourceCredential publRsceCredentialField;
        
        private ResourceType publRsceTypeCdField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal prodNbr {
            get {
                return this.prodNbrField;
            }
            set {
                this.prodNbrField = value;
                this.RaisePropertyChanged("prodNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prodNbrSpecified {
            get {
                return this.prodNbrFieldSpecified;
            }
            set {
                this.prodNbrFieldSpecified = value;
                this.RaisePropertyChanged("prodNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal publrsceNbr {
            get {
                return this.publrsceNbrField;
            }
            set {
                this.publrsceNbrField = value;
                this.RaisePropertyChanged("publrsceNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publrsceNbrSpecified {
            get {
                return this.publrsceNbrFieldSpecified;
            }
            set {
                this.publrsceNbrFieldSpecified = value;
                this.RaisePropertyChanged("publrsceNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string publrsceNm {
            get {
                return this.publrsceNmField;
            }
            set {
                this.publrsceNmField = value;
                this.RaisePropertyChanged("publrsceNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string publrsceDesc {
            get {
                return this.publrsceDescField;
            }
            set {
                this.publrsceDescField = value;
                this.RaisePropertyChanged("publrsceDesc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int publrscedispordrsortNbr {
            get {
                return this.publrscedispordrsortNbrField;
            }
            set {
                this.publrscedispordrsortNbrField = value;
                this.RaisePropertyChanged("publrscedispordrsortNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publrscedispordrsortNbrSpecified {
            get {
                return this.publrscedispordrsortNbrFieldSpecified;
            }
            set {
                this.publrscedispordrsortNbrFieldSpecified = value;
                this.RaisePropertyChanged("publrscedispordrsortNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string publrsceurlpathAddr {
            get {
                return this.publrsceurlpathAddrField;
            }
            set {
                this.publrsceurlpathAddrField = value;
                this.RaisePropertyChanged("publrsceurlpathAddr");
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
        public string mntUserId {
            get {
                return this.mntUserIdField;
            }
            set {
                this.mntUserIdField = value;
                this.RaisePropertyChanged("mntUserId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Resource", Order=8)]
        public Resource[] Resource1 {
            get {
                return this.resource1Field;
            }
            set {
                this.resource1Field = value;
                this.RaisePropertyChanged("Resource1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string billResNmDsp {
            get {
                return this.billResNmDspField;
            }
            set {
                this.billResNmDspField = value;
                this.RaisePropertyChanged("billResNmDsp");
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
        public System.DateTime mntTmstmp {
            get {
                return this.mntTmstmpField;
            }
            set {
                this.mntTmstmpField = value;
                this.RaisePropertyChanged("mntTmstmp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntTmstmpSpecified {
            get {
                return this.mntTmstmpFieldSpecified;
            }
            set {
                this.mntTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("mntTmstmpSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public ResourceCredential publRsceCredential {
            get {
                return this.publRsceCredentialField;
            }
            set {
                this.publRsceCredentialField = value;
                this.RaisePropertyChanged("publRsceCredential");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public ResourceType publRsceTypeCd {
            get {
                return this.publRsceTypeCdField;
            }
            set {
                this.publRsceTypeCdField = value;
                this.RaisePropertyChanged("publRsceTypeCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Resource")]
    public partial class UserResource : Resource {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Wbrscbnd")]
    public partial class Wbrscbnd : BusinessModel {
        
        private int billResNbrField;
        
        private bool billResNbrFieldSpecified;
        
        private int billBundleNbrField;
        
        private bool billBundleNbrFieldSpecified;
        
        private string mntUserIdField;
        
        private System.DateTime mntTmstmpField;
        
        private bool mntTmstmpFieldSpecified;
        
        private long mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int billResNbr {
            get {
                return this.billResNbrField;
            }
            set {
                this.billResNbrField = value;
                this.RaisePropertyChanged("billResNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool billResNbrSpecified {
            get {
                return this.billResNbrFieldSpecified;
            }
            set {
                this.billResNbrFieldSpecified = value;
                this.RaisePropertyChanged("billResNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int billBundleNbr {
            get {
                return this.billBundleNbrField;
            }
            set {
                this.billBundleNbrField = value;
                this.RaisePropertyChanged("billBundleNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool billBundleNbrSpecified {
            get {
                return this.billBundleNbrFieldSpecified;
            }
            set {
                this.billBundleNbrFieldSpecified = value;
                this.RaisePropertyChanged("billBundleNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string mntUserId {
            get {
                return this.mntUserIdField;
            }
            set {
                this.mntUserIdField = value;
                this.RaisePropertyChanged("mntUserId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime mntTmstmp {
            get {
                return this.mntTmstmpField;
            }
            set {
                this.mntTmstmpField = value;
                this.RaisePropertyChanged("mntTmstmp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntTmstmpSpecified {
            get {
                return this.mntTmstmpFieldSpecified;
            }
            set {
                this.mntTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("mntTmstmpSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long mntRqstrNbr {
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
