namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/enterpriseadmin/Resource")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    public class ResourceCredential : BusinessModel
    {

        private decimal publrsceNbrField;

        private string publRsceLoginNmField;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private string publRscePwdField;

        private System.DateTime recEndDtField;

        private bool recEndDtFieldSpecified;

        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime mntTmstmpField;

        private bool mntTmstmpFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public decimal publrsceNbr
        {
            get
            {
                return this.publrsceNbrField;
            }
            set
            {
                this.publrsceNbrField = value;
                this.RaisePropertyChanged("publrsceNbr");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string PublRsceLoginNm
        {
            get
            {
                return this.publRsceLoginNmField;
            }
            set
            {
                this.publRsceLoginNmField = value;
                this.RaisePropertyChanged("PublRsceLoginNm");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public System.DateTime recEffDt
        {
            get
            {
                return this.recEffDtField;
            }
            set
            {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified
        {
            get
            {
                return this.recEffDtFieldSpecified;
            }
            set
            {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string PublRscePwd
        {
            get
            {
                return this.publRscePwdField;
            }
            set
            {
                this.publRscePwdField = value;
                this.RaisePropertyChanged("PublRscePwd");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public System.DateTime recEndDt
        {
            get
            {
                return this.recEndDtField;
            }
            set
            {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified
        {
            get
            {
                return this.recEndDtFieldSpecified;
            }
            set
            {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public decimal mntRqstrNbr
        {
            get
            {
                return this.mntRqstrNbrField;
            }
            set
            {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified
        {
            get
            {
                return this.mntRqstrNbrFieldSpecified;
            }
            set
            {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public System.DateTime mntTmstmp
        {
            get
            {
                return this.mntTmstmpField;
            }
            set
            {
                this.mntTmstmpField = value;
                this.RaisePropertyChanged("mntTmstmp");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntTmstmpSpecified
        {
            get
            {
                return this.mntTmstmpFieldSpecified;
            }
            set
            {
                this.mntTmstmpFieldSpecified = value;
                this.RaisePropertyChanged("mntTmstmpSpecified");
            }
        }
    }
}
