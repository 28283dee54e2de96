namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/browser/Storcmd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    public class Storcmd : BusinessModel
    {

        private long prop_set_nbrField;

        private bool prop_set_nbrFieldSpecified;

        private string prop_set_typ_cdField;

        private string script_categ_cdField;

        private string script_sub_categ_cdField;

        private string stor_cmd_nmField;

        private string stor_cmd_html_txtField;

        private string stor_cmd_descField;

        private string stor_cmd_publ_indField;

        private long mnt_rqstr_nbrField;

        private System.DateTime mnt_tmstmpField;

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
        public string stor_cmd_nm
        {
            get
            {
                return this.stor_cmd_nmField;
            }
            set
            {
                this.stor_cmd_nmField = value;
                this.RaisePropertyChanged("stor_cmd_nm");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string stor_cmd_html_txt
        {
            get
            {
                return this.stor_cmd_html_txtField;
            }
            set
            {
                this.stor_cmd_html_txtField = value;
                this.RaisePropertyChanged("stor_cmd_html_txt");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public string stor_cmd_desc
        {
            get
            {
                return this.stor_cmd_descField;
            }
            set
            {
                this.stor_cmd_descField = value;
                this.RaisePropertyChanged("stor_cmd_desc");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string stor_cmd_publ_ind
        {
            get
            {
                return this.stor_cmd_publ_indField;
            }
            set
            {
                this.stor_cmd_publ_indField = value;
                this.RaisePropertyChanged("stor_cmd_publ_ind");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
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
    }
}
