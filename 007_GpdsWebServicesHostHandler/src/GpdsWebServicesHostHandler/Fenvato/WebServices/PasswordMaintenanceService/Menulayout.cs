namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/browser/Menulayout")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    public class Menulayout : BusinessModel
    {

        private long prop_set_nbrField;

        private bool prop_set_nbrFieldSpecified;

        private long prop_set_chld_nbrField;

        private bool prop_set_chld_nbrFieldSpecified;

        private string prop_set_typ_chld_cdField;

        private string prop_set_typ_cdField;

        private string menu_layout_prod_pgField;

        private int menu_layout_pgField;

        private bool menu_layout_pgFieldSpecified;

        private int menu_layout_subField;

        private bool menu_layout_subFieldSpecified;

        private string menu_layout_txtField;

        private string menu_layout_actField;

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
        public long prop_set_chld_nbr
        {
            get
            {
                return this.prop_set_chld_nbrField;
            }
            set
            {
                this.prop_set_chld_nbrField = value;
                this.RaisePropertyChanged("prop_set_chld_nbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prop_set_chld_nbrSpecified
        {
            get
            {
                return this.prop_set_chld_nbrFieldSpecified;
            }
            set
            {
                this.prop_set_chld_nbrFieldSpecified = value;
                this.RaisePropertyChanged("prop_set_chld_nbrSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string prop_set_typ_chld_cd
        {
            get
            {
                return this.prop_set_typ_chld_cdField;
            }
            set
            {
                this.prop_set_typ_chld_cdField = value;
                this.RaisePropertyChanged("prop_set_typ_chld_cd");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string menu_layout_prod_pg
        {
            get
            {
                return this.menu_layout_prod_pgField;
            }
            set
            {
                this.menu_layout_prod_pgField = value;
                this.RaisePropertyChanged("menu_layout_prod_pg");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public int menu_layout_pg
        {
            get
            {
                return this.menu_layout_pgField;
            }
            set
            {
                this.menu_layout_pgField = value;
                this.RaisePropertyChanged("menu_layout_pg");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool menu_layout_pgSpecified
        {
            get
            {
                return this.menu_layout_pgFieldSpecified;
            }
            set
            {
                this.menu_layout_pgFieldSpecified = value;
                this.RaisePropertyChanged("menu_layout_pgSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public int menu_layout_sub
        {
            get
            {
                return this.menu_layout_subField;
            }
            set
            {
                this.menu_layout_subField = value;
                this.RaisePropertyChanged("menu_layout_sub");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool menu_layout_subSpecified
        {
            get
            {
                return this.menu_layout_subFieldSpecified;
            }
            set
            {
                this.menu_layout_subFieldSpecified = value;
                this.RaisePropertyChanged("menu_layout_subSpecified");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string menu_layout_txt
        {
            get
            {
                return this.menu_layout_txtField;
            }
            set
            {
                this.menu_layout_txtField = value;
                this.RaisePropertyChanged("menu_layout_txt");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public string menu_layout_act
        {
            get
            {
                return this.menu_layout_actField;
            }
            set
            {
                this.menu_layout_actField = value;
                this.RaisePropertyChanged("menu_layout_act");
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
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
