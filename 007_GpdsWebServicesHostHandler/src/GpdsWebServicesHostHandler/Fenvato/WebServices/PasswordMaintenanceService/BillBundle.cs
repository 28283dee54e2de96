namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/BillingBundle")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class BillBundle : BusinessModel {
        
        private int bundleNbrField;
        
        private bool bundleNbrFieldSpecified;
        
        private string nameField;
        
        private string displayTextField;
        
        private string descriptionField;
        
        private string modifiedUserIDField;
        
        private System.DateTime modifiedTimeStampField;
        
        private bool modifiedTimeStampFieldSpecified;
        
        private long modifiedRqstrNbrField;
        
        private bool modifiedRqstrNbrFieldSpecified;
        
        private Wbrscbnd[] wbrscbndField;
        
        private Resource[] resourceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int bundleNbr {
            get {
                return this.bundleNbrField;
            }
            set {
                this.bundleNbrField = value;
                this.RaisePropertyChanged("bundleNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bundleNbrSpecified {
            get {
                return this.bundleNbrFieldSpecified;
            }
            set {
                this.bundleNbrFieldSpecified = value;
                this.RaisePropertyChanged("bundleNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string displayText {
            get {
                return this.displayTextField;
            }
            set {
                this.displayTextField = value;
                this.RaisePropertyChanged("displayText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string modifiedUserID {
            get {
                return this.modifiedUserIDField;
            }
            set {
                this.modifiedUserIDField = value;
                this.RaisePropertyChanged("modifiedUserID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime modifiedTimeStamp {
            get {
                return this.modifiedTimeStampField;
            }
            set {
                this.modifiedTimeStampField = value;
                this.RaisePropertyChanged("modifiedTimeStamp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modifiedTimeStampSpecified {
            get {
                return this.modifiedTimeStampFieldSpecified;
            }
            set {
                this.modifiedTimeStampFieldSpecified = value;
                this.RaisePropertyChanged("modifiedTimeStampSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long modifiedRqstrNbr {
            get {
                return this.modifiedRqstrNbrField;
            }
            set {
                this.modifiedRqstrNbrField = value;
                this.RaisePropertyChanged("modifiedRqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modifiedRqstrNbrSpecified {
            get {
                return this.modifiedRqstrNbrFieldSpecified;
            }
            set {
                this.modifiedRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("modifiedRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Wbrscbnd", Order=7)]
        public Wbrscbnd[] Wbrscbnd {
            get {
                return this.wbrscbndField;
            }
            set {
                this.wbrscbndField = value;
                this.RaisePropertyChanged("Wbrscbnd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Resource", Order=8)]
        public Resource[] Resource {
            get {
                return this.resourceField;
            }
            set {
                this.resourceField = value;
                this.RaisePropertyChanged("Resource");
            }
        }
        
        
        #pragma warning disable 1591
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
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
        #pragma warning restore 1591
    }
}
