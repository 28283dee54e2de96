namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Toolbar")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class Toolbar : Property {
        private int sequenceField;
        
        private bool sequenceFieldSpecified;
        
        private string commandUrlField;
        
        private ToolbarContent[] toolbarContentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
                this.RaisePropertyChanged("sequence");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sequenceSpecified {
            get {
                return this.sequenceFieldSpecified;
            }
            set {
                this.sequenceFieldSpecified = value;
                this.RaisePropertyChanged("sequenceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string commandUrl {
            get {
                return commandUrlField;
            }
            set {
                commandUrlField = value;
                RaisePropertyChanged("commandUrl");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ToolbarContent", Order=2)]
        public ToolbarContent[] ToolbarContent {
            get {
                return this.toolbarContentField;
            }
            set {
                this.toolbarContentField = value;
                this.RaisePropertyChanged("ToolbarContent");
            }
        }
        
        
        #pragma warning disable 1591
        private string levelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
        #pragma warning restore 1591
    }
}
