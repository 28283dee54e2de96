namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{

    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Script", Namespace = "http://www.elsavan.com/tds/bdm/browser/Script")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    public class Script1 : BusinessModel
    {

        private long prop_set_nbrField;

        private bool prop_set_nbrFieldSpecified;

        private string prop_set_typ_cdField;

        private string script_categ_cdField;

        private string script_sub_categ_cdField;

        private string script_file_nmField;

        private string script_file_descField;

        private string script_publ_indField;

        private long mnt_rqstr_nbrField;

        private bool mnt_rqstr_nbrFieldSpecified;

        private System.DateTime mnt_tmstmpField;

        private bool mnt_tmstmpFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public long prop_set_nbr
        {
            get
            {
                return this.prop_set_nbrField;
            }
            set
            {
                this.prop_set_nbrField = value;
                this.RaisePropertyChanged("prop_set_nbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prop_set_nbrSpecified
        {
            get
            {
                return this.prop_set_nbrFieldSpecified;
            }
            set
            {
                this.prop_set_nbrFieldSpecified = value;
                this.RaisePropertyChanged("prop_set_nbrSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string prop_set_typ_cd
        {
            get
            {
                return this.prop_set_typ_cdField;
            }
            set
            {
                this.prop_set_typ_cdField = value;
                this.RaisePropertyChanged("prop_set_typ_cd");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string script_categ_cd
        {
            get
            {
                return this.script_categ_cdField;
            }
            set
            {
                this.script_categ_cdField = value;
                this.RaisePropertyChanged("script_categ_cd");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string script_sub_categ_cd
        {
            get
            {
                return this.script_sub_categ_cdField;
            }
            set
            {
                this.script_sub_categ_cdField = value;
                this.RaisePropertyChanged("script_sub_categ_cd");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string script_file_nm
        {
            get
            {
                return this.script_file_nmField;
            }
            set
            {
                this.script_file_nmField = value;
                this.RaisePropertyChanged("script_file_nm");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string script_file_desc
        {
            get
            {
                return this.script_file_descField;
            }
            set
            {
                this.script_file_descField = value;
                this.RaisePropertyChanged("script_file_desc");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public string script_publ_ind
        {
            get
            {
                return this.script_publ_indField;
            }
            set
            {
                this.script_publ_indField = value;
                this.RaisePropertyChanged("script_publ_ind");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public long mnt_rqstr_nbr
        {
            get
            {
                return this.mnt_rqstr_nbrField;
            }
            set
            {
                this.mnt_rqstr_nbrField = value;
                this.RaisePropertyChanged("mnt_rqstr_nbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mnt_rqstr_nbrSpecified
        {
            get
            {
                return this.mnt_rqstr_nbrFieldSpecified;
            }
            set
            {
                this.mnt_rqstr_nbrFieldSpecified = value;
                this.RaisePropertyChanged("mnt_rqstr_nbrSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public System.DateTime mnt_tmstmp
        {
            get
            {
                return this.mnt_tmstmpField;
            }
            set
            {
                this.mnt_tmstmpField = value;
                this.RaisePropertyChanged("mnt_tmstmp");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mnt_tmstmpSpecified
        {
            get
            {
                return this.mnt_tmstmpFieldSpecified;
            }
            set
            {
                this.mnt_tmstmpFieldSpecified = value;
                this.RaisePropertyChanged("mnt_tmstmpSpecified");
            }
        }
    }
}
