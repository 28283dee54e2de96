namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Property")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemSetting))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PromotionMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StoredCommand))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Toolbar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocSet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Script))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Menu))]
    public class Property : BusinessModel {
        
        private decimal propertyIdField;
        
        private bool propertyIdFieldSpecified;
        
        private string propertyTypeField;
        
        private string crsCodeField;
        
        private NodeChoice nodeChoiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal propertyId {
            get {
                return this.propertyIdField;
            }
            set {
                this.propertyIdField = value;
                this.RaisePropertyChanged("propertyId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyIdSpecified {
            get {
                return this.propertyIdFieldSpecified;
            }
            set {
                this.propertyIdFieldSpecified = value;
                this.RaisePropertyChanged("propertyIdSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string propertyType {
            get {
                return this.propertyTypeField;
            }
            set {
                this.propertyTypeField = value;
                this.RaisePropertyChanged("propertyType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string crsCode {
            get {
                return this.crsCodeField;
            }
            set {
                this.crsCodeField = value;
                this.RaisePropertyChanged("crsCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public NodeChoice nodeChoice {
            get {
                return this.nodeChoiceField;
            }
            set {
                this.nodeChoiceField = value;
                this.RaisePropertyChanged("nodeChoice");
            }
        }
        
        
        #pragma warning disable 1591

        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
