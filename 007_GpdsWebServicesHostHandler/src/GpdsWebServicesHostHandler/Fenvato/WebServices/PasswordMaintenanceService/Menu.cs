namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Menu")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class Menu : Property {
        
        private decimal parentIdField;
        
        private bool parentIdFieldSpecified;
        
        private int displaySequenceField;
        
        private bool displaySequenceFieldSpecified;
        
        private string menuActionField;
        
        private bool hiddenIndField;
        
        private bool hiddenIndFieldSpecified;
        
        private bool lockedIndField;
        
        private bool lockedIndFieldSpecified;
        
        private int levelField;
        
        private bool levelFieldSpecified;
        
        private bool menuSeparatorField;
        
        private bool menuSeparatorFieldSpecified;
        
        private MenuContent[] menuContentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal parentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
                this.RaisePropertyChanged("parentId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parentIdSpecified {
            get {
                return this.parentIdFieldSpecified;
            }
            set {
                this.parentIdFieldSpecified = value;
                this.RaisePropertyChanged("parentIdSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int displaySequence {
            get {
                return this.displaySequenceField;
            }
            set {
                this.displaySequenceField = value;
                this.RaisePropertyChanged("displaySequence");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displaySequenceSpecified {
            get {
                return this.displaySequenceFieldSpecified;
            }
            set {
                this.displaySequenceFieldSpecified = value;
                this.RaisePropertyChanged("displaySequenceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string menuAction {
            get {
                return this.menuActionField;
            }
            set {
                this.menuActionField = value;
                this.RaisePropertyChanged("menuAction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool hiddenInd {
            get {
                return this.hiddenIndField;
            }
            set {
                this.hiddenIndField = value;
                this.RaisePropertyChanged("hiddenInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hiddenIndSpecified {
            get {
                return this.hiddenIndFieldSpecified;
            }
            set {
                this.hiddenIndFieldSpecified = value;
                this.RaisePropertyChanged("hiddenIndSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool lockedInd {
            get {
                return this.lockedIndField;
            }
            set {
                this.lockedIndField = value;
                this.RaisePropertyChanged("lockedInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lockedIndSpecified {
            get {
                return this.lockedIndFieldSpecified;
            }
            set {
                this.lockedIndFieldSpecified = value;
                this.RaisePropertyChanged("lockedIndSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("level");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified {
            get {
                return this.levelFieldSpecified;
            }
            set {
                this.levelFieldSpecified = value;
                this.RaisePropertyChanged("levelSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool menuSeparator {
            get {
                return this.menuSeparatorField;
            }
            set {
                this.menuSeparatorField = value;
                this.RaisePropertyChanged("menuSeparator");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool menuSeparatorSpecified {
            get {
                return this.menuSeparatorFieldSpecified;
            }
            set {
                this.menuSeparatorFieldSpecified = value;
                this.RaisePropertyChanged("menuSeparatorSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MenuContent", Order=7)]
        public MenuContent[] MenuContent {
            get {
                return this.menuContentField;
            }
            set {
                this.menuContentField = value;
                this.RaisePropertyChanged("MenuContent");
            }
        }
    }
}
