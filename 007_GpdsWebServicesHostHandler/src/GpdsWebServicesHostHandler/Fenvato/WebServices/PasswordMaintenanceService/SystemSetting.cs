namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/SystemSetting")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class SystemSetting : Property {
        private string settingNameField;
        
        private string settingValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string settingName {
            get {
                return this.settingNameField;
            }
            set {
                this.settingNameField = value;
                this.RaisePropertyChanged("settingName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string settingValue {
            get {
                return this.settingValueField;
            }
            set {
                this.settingValueField = value;
                this.RaisePropertyChanged("settingValue");
            }
        }
    }
}
