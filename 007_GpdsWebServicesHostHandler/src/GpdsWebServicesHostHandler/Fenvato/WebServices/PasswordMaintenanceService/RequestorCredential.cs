using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/browser/RequestorCredential")]
    public class RequestorCredential : BusinessModel {

        private string requestorCredential1Field;

        private string requestorCredentialDisplayField;

        private string requestorCredentialHintField;

        private decimal rqstrNbrField;

        private System.DateTime recEffTmstmpField;

        private bool recEffTmstmpFieldSpecified;

        private System.DateTime recEndTmstmpField;

        private bool recEndTmstmpFieldSpecified;

        private System.DateTime pwdEndTmstmpField;

        private bool pwdEndTmstmpFieldSpecified;

        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        private bool rqstrFirstLoginField;

        private bool rqstrFirstLoginFieldSpecified;

        private bool passwordExpiredField;

        private bool passwordExpiredFieldSpecified;

        private string passwordHintAnswerField;

        private PasswordType passwordTypeField;

        [System.Xml.Serialization.XmlElementAttribute("RequestorCredential", Order=0)]
        public string RequestorCredential1 {
            get {
                return this.requestorCredential1Field;
            }
            set {
                this.requestorCredential1Field = value;
                this.RaisePropertyChanged("RequestorCredential1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string RequestorCredentialDisplay {
            get {
                return this.requestorCredentialDisplayField;
            }
            set {
                this.requestorCredentialDisplayField = value;
                this.RaisePropertyChanged("RequestorCredentialDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string RequestorCredentialHint {
            get {
                return this.requestorCredentialHintField;
            }
            set {
                this.requestorCredentialHintField = value;
                this.RaisePropertyChanged("RequestorCredentialHint");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEffTmstmp {
            get {
                return this.recEffTmstmpField;
            }
            set {
                this.recEffTmstmpField = value;
                this.RaisePropertyChanged("recEffTmstmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffTmstmpSpecified {
            get {
                return this.recEffTmstmpFieldSpecified;
            }
            set {
                this.recEffTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("recEffTmstmpSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime recEndTmstmp {
            get {
                return this.recEndTmstmpField;
            }
            set {
                this.recEndTmstmpField = value;
                this.RaisePropertyChanged("recEndTmstmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndTmstmpSpecified {
            get {
                return this.recEndTmstmpFieldSpecified;
            }
            set {
                this.recEndTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("recEndTmstmpSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime pwdEndTmstmp {
            get {
                return this.pwdEndTmstmpField;
            }
            set {
                this.pwdEndTmstmpField = value;
                this.RaisePropertyChanged("pwdEndTmstmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pwdEndTmstmpSpecified {
            get {
                return this.pwdEndTmstmpFieldSpecified;
            }
            set {
                this.pwdEndTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("pwdEndTmstmpSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool rqstrFirstLogin {
            get {
                return this.rqstrFirstLoginField;
            }
            set {
                this.rqstrFirstLoginField = value;
                this.RaisePropertyChanged("rqstrFirstLogin");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrFirstLoginSpecified {
            get {
                return this.rqstrFirstLoginFieldSpecified;
            }
            set {
                this.rqstrFirstLoginFieldSpecified = value;
                this.RaisePropertyChanged("rqstrFirstLoginSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool passwordExpired {
            get {
                return this.passwordExpiredField;
            }
            set {
                this.passwordExpiredField = value;
                this.RaisePropertyChanged("passwordExpired");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool passwordExpiredSpecified {
            get {
                return this.passwordExpiredFieldSpecified;
            }
            set {
                this.passwordExpiredFieldSpecified = value;
                this.RaisePropertyChanged("passwordExpiredSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string passwordHintAnswer {
            get {
                return this.passwordHintAnswerField;
            }
            set {
                this.passwordHintAnswerField = value;
                this.RaisePropertyChanged("passwordHintAnswer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public PasswordType passwordType {
            get {
                return this.passwordTypeField;
            }
            set {
                this.passwordTypeField = value;
                this.RaisePropertyChanged("passwordType");
            }
        }

        public RequestorCredential()
        {
        }
    }
}
