namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/browser/AuthorizationGroup")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    public class AuthorizationGroup : BusinessModel
    {
        private long authorizationGrpNbrField;

        private string authorizationNameField;

        private string authorizationNameDisplayField;

        private string authorizationDescriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public long authorizationGrpNbr
        {
            get
            {
                return this.authorizationGrpNbrField;
            }
            set
            {
                this.authorizationGrpNbrField = value;
                this.RaisePropertyChanged("authorizationGrpNbr");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string authorizationName
        {
            get
            {
                return this.authorizationNameField;
            }
            set
            {
                this.authorizationNameField = value;
                this.RaisePropertyChanged("authorizationName");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string authorizationNameDisplay
        {
            get
            {
                return this.authorizationNameDisplayField;
            }
            set
            {
                this.authorizationNameDisplayField = value;
                this.RaisePropertyChanged("authorizationNameDisplay");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string authorizationDescription
        {
            get
            {
                return this.authorizationDescriptionField;
            }
            set
            {
                this.authorizationDescriptionField = value;
                this.RaisePropertyChanged("authorizationDescription");
            }
        }
    }
}
