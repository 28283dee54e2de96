namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Msg")]
    public class Msg : BusinessModel
    {
        
        private long prop_set_nbrField;
        
        private bool prop_set_nbrFieldSpecified;
        
        private string prop_set_typ_cdField;
        
        private string msg_categ_cdField;
        
        private string msg_titleField;
        
        private string msg_txtField;
        
        private System.DateTime msg_strt_dtField;
        
        private bool msg_strt_dtFieldSpecified;
        
        private System.DateTime msg_end_dtField;
        
        private bool msg_end_dtFieldSpecified;
        
        private System.DateTime msg_cache_exp_dtField;
        
        private bool msg_cache_exp_dtFieldSpecified;
        
        private int msg_freq_day_intvl_nbrField;
        
        private bool msg_freq_day_intvl_nbrFieldSpecified;
        
        private long mnt_rqstr_nbrField;
        
        private bool mnt_rqstr_nbrFieldSpecified;
        
        private System.DateTime mnt_tmstmpField;
        
        private bool mnt_tmstmpFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long prop_set_nbr {
            get {
                return this.prop_set_nbrField;
            }
            set {
                this.prop_set_nbrField = value;
                this.RaisePropertyChanged("prop_set_nbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prop_set_nbrSpecified {
            get {
                return this.prop_set_nbrFieldSpecified;
            }
            set {
                this.prop_set_nbrFieldSpecified = value;
                this.RaisePropertyChanged("prop_set_nbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string prop_set_typ_cd {
            get {
                return this.prop_set_typ_cdField;
            }
            set {
                this.prop_set_typ_cdField = value;
                this.RaisePropertyChanged("prop_set_typ_cd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string msg_categ_cd {
            get {
                return this.msg_categ_cdField;
            }
            set {
                this.msg_categ_cdField = value;
                this.RaisePropertyChanged("msg_categ_cd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string msg_title {
            get {
                return this.msg_titleField;
            }
            set {
                this.msg_titleField = value;
                this.RaisePropertyChanged("msg_title");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string msg_txt {
            get {
                return this.msg_txtField;
            }
            set {
                this.msg_txtField = value;
                this.RaisePropertyChanged("msg_txt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime msg_strt_dt {
            get {
                return this.msg_strt_dtField;
            }
            set {
                this.msg_strt_dtField = value;
                this.RaisePropertyChanged("msg_strt_dt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msg_strt_dtSpecified {
            get {
                return this.msg_strt_dtFieldSpecified;
            }
            set {
                this.msg_strt_dtFieldSpecified = value;
                this.RaisePropertyChanged("msg_strt_dtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime msg_end_dt {
            get {
                return this.msg_end_dtField;
            }
            set {
                this.msg_end_dtField = value;
                this.RaisePropertyChanged("msg_end_dt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msg_end_dtSpecified {
            get {
                return this.msg_end_dtFieldSpecified;
            }
            set {
                this.msg_end_dtFieldSpecified = value;
                this.RaisePropertyChanged("msg_end_dtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime msg_cache_exp_dt {
            get {
                return this.msg_cache_exp_dtField;
            }
            set {
                this.msg_cache_exp_dtField = value;
                this.RaisePropertyChanged("msg_cache_exp_dt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msg_cache_exp_dtSpecified {
            get {
                return this.msg_cache_exp_dtFieldSpecified;
            }
            set {
                this.msg_cache_exp_dtFieldSpecified = value;
                this.RaisePropertyChanged("msg_cache_exp_dtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int msg_freq_day_intvl_nbr {
            get {
                return this.msg_freq_day_intvl_nbrField;
            }
            set {
                this.msg_freq_day_intvl_nbrField = value;
                this.RaisePropertyChanged("msg_freq_day_intvl_nbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msg_freq_day_intvl_nbrSpecified {
            get {
                return this.msg_freq_day_intvl_nbrFieldSpecified;
            }
            set {
                this.msg_freq_day_intvl_nbrFieldSpecified = value;
                this.RaisePropertyChanged("msg_freq_day_intvl_nbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long mnt_rqstr_nbr {
            get {
                return this.mnt_rqstr_nbrField;
            }
            set {
                this.mnt_rqstr_nbrField = value;
                this.RaisePropertyChanged("mnt_rqstr_nbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mnt_rqstr_nbrSpecified {
            get {
                return this.mnt_rqstr_nbrFieldSpecified;
            }
            set {
                this.mnt_rqstr_nbrFieldSpecified = value;
                this.RaisePropertyChanged("mnt_rqstr_nbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime mnt_tmstmp {
            get {
                return this.mnt_tmstmpField;
            }
            set {
                this.mnt_tmstmpField = value;
                this.RaisePropertyChanged("mnt_tmstmp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mnt_tmstmpSpecified {
            get {
                return this.mnt_tmstmpFieldSpecified;
            }
            set {
                this.mnt_tmstmpFieldSpecified = value;
                this.RaisePropertyChanged("mnt_tmstmpSpecified");
            }
        }
    }
}
