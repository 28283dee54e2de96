namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessageView")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class PromotionMessageView : BusinessModel {
        private decimal propertyIdField;
        
        private bool propertyIdFieldSpecified;
        
        private decimal requesterIdField;
        
        private bool requesterIdFieldSpecified;
        
        private System.DateTime lastViewedField;
        
        private bool lastViewedFieldSpecified;

        private long viewCountField;

        private bool viewCountFieldSpecified;
        
        private System.DateTime inputDateField;
        
        private bool inputDateFieldSpecified;
        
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
        public decimal requesterId {
            get {
                return this.requesterIdField;
            }
            set {
                this.requesterIdField = value;
                this.RaisePropertyChanged("requesterId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requesterIdSpecified {
            get {
                return this.requesterIdFieldSpecified;
            }
            set {
                this.requesterIdFieldSpecified = value;
                this.RaisePropertyChanged("requesterIdSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime lastViewed {
            get {
                return this.lastViewedField;
            }
            set {
                this.lastViewedField = value;
                this.RaisePropertyChanged("lastViewed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastViewedSpecified {
            get {
                return this.lastViewedFieldSpecified;
            }
            set {
                this.lastViewedFieldSpecified = value;
                this.RaisePropertyChanged("lastViewedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long viewCount {
            get {
                return this.viewCountField;
            }
            set {
                this.viewCountField = value;
                this.RaisePropertyChanged("viewCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewCountSpecified {
            get {
                return this.viewCountFieldSpecified;
            }
            set {
                this.viewCountFieldSpecified = value;
                this.RaisePropertyChanged("viewCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime inputDate {
            get {
                return this.inputDateField;
            }
            set {
                this.inputDateField = value;
                this.RaisePropertyChanged("inputDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inputDateSpecified {
            get {
                return this.inputDateFieldSpecified;
            }
            set {
                this.inputDateFieldSpecified = value;
                this.RaisePropertyChanged("inputDateSpecified");
            }
        }
        
        
        #pragma warning disable 1591
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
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
        #pragma warning restore 1591
    }
}
