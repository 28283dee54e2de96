using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.ServiceModel;
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Sysset")]
    public class Sysset : BusinessModel {
        
        private long prop_set_nbrField;
        
        private bool prop_set_nbrFieldSpecified;
        
        private string prop_set_typ_cdField;
        
        private string sys_set_nmField;
        
        private string sys_set_val_detField;
        
        private string dt_fmt_typField;
        
        private int tm_fmt_nbrField;
        
        private bool tm_fmt_nbrFieldSpecified;
        
        private string curr_symField;
        
        private string thou_sepField;
        
        private string dec_sepField;
        
        private long mnt_rqstr_nbrField;
        
        private bool mnt_rqstr_nbrFieldSpecified;
        
        private System.DateTime mnt_tmstmpField;
        
        private bool mnt_tmstmpFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public long prop_set_nbr {
            get {
                return this.prop_set_nbrField;
            }
            set {
                this.prop_set_nbrField = value;
                this.RaisePropertyChanged("prop_set_nbr");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool prop_set_nbrSpecified {
            get {
                return this.prop_set_nbrFieldSpecified;
            }
            set {
                this.prop_set_nbrFieldSpecified = value;
                this.RaisePropertyChanged("prop_set_nbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string prop_set_typ_cd {
            get {
                return this.prop_set_typ_cdField;
            }
            set {
                this.prop_set_typ_cdField = value;
                this.RaisePropertyChanged("prop_set_typ_cd");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string sys_set_nm {
            get {
                return this.sys_set_nmField;
            }
            set {
                this.sys_set_nmField = value;
                this.RaisePropertyChanged("sys_set_nm");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string sys_set_val_det {
            get {
                return this.sys_set_val_detField;
            }
            set {
                this.sys_set_val_detField = value;
                this.RaisePropertyChanged("sys_set_val_det");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string dt_fmt_typ {
            get {
                return this.dt_fmt_typField;
            }
            set {
                this.dt_fmt_typField = value;
                this.RaisePropertyChanged("dt_fmt_typ");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public int tm_fmt_nbr {
            get {
                return this.tm_fmt_nbrField;
            }
            set {
                this.tm_fmt_nbrField = value;
                this.RaisePropertyChanged("tm_fmt_nbr");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool tm_fmt_nbrSpecified {
            get {
                return this.tm_fmt_nbrFieldSpecified;
            }
            set {
                this.tm_fmt_nbrFieldSpecified = value;
                this.RaisePropertyChanged("tm_fmt_nbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string curr_sym {
            get {
                return this.curr_symField;
            }
            set {
                this.curr_symField = value;
                this.RaisePropertyChanged("curr_sym");
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string thou_sep {
            get {
                return this.thou_sepField;
            }
            set {
                this.thou_sepField = value;
                this.RaisePropertyChanged("thou_sep");
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public string dec_sep {
            get {
                return this.dec_sepField;
            }
            set {
                this.dec_sepField = value;
                this.RaisePropertyChanged("dec_sep");
            }
        }
        
        [XmlElementAttribute(Order=9)]
        public long mnt_rqstr_nbr {
            get {
                return this.mnt_rqstr_nbrField;
            }
            set {
                this.mnt_rqstr_nbrField = value;
                this.RaisePropertyChanged("mnt_rqstr_nbr");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool mnt_rqstr_nbrSpecified {
            get {
                return this.mnt_rqstr_nbrFieldSpecified;
            }
            set {
                this.mnt_rqstr_nbrFieldSpecified = value;
                this.RaisePropertyChanged("mnt_rqstr_nbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public System.DateTime mnt_tmstmp {
            get {
                return this.mnt_tmstmpField;
            }
            set {
                this.mnt_tmstmpField = value;
                this.RaisePropertyChanged("mnt_tmstmp");
            }
        }
        
        [XmlIgnoreAttribute()]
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
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Wrkflodef")]
    public class Wrkflodef : BusinessModel {
        
        private long prop_set_nbrField;
        
        private bool prop_set_nbrFieldSpecified;
        
        private string prop_set_typ_cdField;
        
        private string wrkflo_def_xml_txtField;
        
        private long mnt_rqstr_nbrField;
        
        private bool mnt_rqstr_nbrFieldSpecified;
        
        private System.DateTime mnt_tmstmpField;
        
        private bool mnt_tmstmpFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public long prop_set_nbr {
            get {
                return this.prop_set_nbrField;
            }
            set {
                this.prop_set_nbrField = value;
                this.RaisePropertyChanged("prop_set_nbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool prop_set_nbrSpecified {
            get {
                return this.prop_set_nbrFieldSpecified;
            }
            set {
                this.prop_set_nbrFieldSpecified = value;
                this.RaisePropertyChanged("prop_set_nbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string prop_set_typ_cd {
            get {
                return this.prop_set_typ_cdField;
            }
            set {
                this.prop_set_typ_cdField = value;
                this.RaisePropertyChanged("prop_set_typ_cd");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string wrkflo_def_xml_txt {
            get {
                return this.wrkflo_def_xml_txtField;
            }
            set {
                this.wrkflo_def_xml_txtField = value;
                this.RaisePropertyChanged("wrkflo_def_xml_txt");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public long mnt_rqstr_nbr {
            get {
                return this.mnt_rqstr_nbrField;
            }
            set {
                this.mnt_rqstr_nbrField = value;
                this.RaisePropertyChanged("mnt_rqstr_nbr");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool mnt_rqstr_nbrSpecified {
            get {
                return this.mnt_rqstr_nbrFieldSpecified;
            }
            set {
                this.mnt_rqstr_nbrFieldSpecified = value;
                this.RaisePropertyChanged("mnt_rqstr_nbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime mnt_tmstmp {
            get {
                return this.mnt_tmstmpField;
            }
            set {
                this.mnt_tmstmpField = value;
                this.RaisePropertyChanged("mnt_tmstmp");
            }
        }
        
        [XmlIgnoreAttribute()]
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
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService")]
    public partial class PasswordMaintenanceServiceResponse : SOAResponse {
        
        private PasswordMaintenanceResultItem[] resultsField;
        
        [XmlElementAttribute("results", Order=0)]
        public PasswordMaintenanceResultItem[] results {
            get {
                return this.resultsField;
            }
            set {
                this.resultsField = value;
                this.RaisePropertyChanged("results");
            }
        }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class processRequestRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService", Order=0)]
        public PasswordMaintenanceServiceRequest PasswordMaintenanceServiceRequest;
        
        public processRequestRequest() {
        }
        
        public processRequestRequest(PasswordMaintenanceServiceRequest PasswordMaintenanceServiceRequest) {
            this.PasswordMaintenanceServiceRequest = PasswordMaintenanceServiceRequest;
        }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class processRequestResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService", Order=0)]
        public PasswordMaintenanceServiceResponse PasswordMaintenanceServiceResponse;
        
        public processRequestResponse() {
        }
        
        public processRequestResponse(PasswordMaintenanceServiceResponse PasswordMaintenanceServiceResponse) {
            this.PasswordMaintenanceServiceResponse = PasswordMaintenanceServiceResponse;
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class processRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public processRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public PasswordMaintenanceServiceResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PasswordMaintenanceServiceResponse)(this.results[0]));
            }
        }
    }
}
