namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Hstacsprofdet")]
    public partial class Hstacsprofdet : BusinessModel {
        
        private decimal acsProfNbrField;
        
        private bool acsProfNbrFieldSpecified;
        
        private string mstrGtidField;
        
        private System.DateTime mstrGtidRecEffDtField;
        
        private bool mstrGtidRecEffDtFieldSpecified;
        
        private string mstrGtidCrsCdField;
        
        private string mstrGtidPsdoCityCdField;
        
        private string statGtidField;
        
        private System.DateTime statGtidrecEffDtField;
        
        private bool statGtidrecEffDtFieldSpecified;
        
        private string staticGtidCrsCdField;
        
        private long partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private string tpfSysIdField;
        
        private string psdoCityCdField;
        
        private string crsCdField;
        
        private string vendIdField;
        
        private string vendTypField;
        
        private string srcIdField;
        
        private string srcTypField;
        
        private string hostAcsEmulToPsdoCityCdField;
        
        private string hstAcsProfDescField;
        
        private string hostUserNmField;
        
        private string hostUserPwdField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private long prodNbrField;
        
        private bool prodNbrFieldSpecified;
        
        private string filterField;
        
        private string specialCharacterIndField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        private Acsprof acsprofField;
        
        private Ownracsprof ownracsprofField;
        
        private StaticGtid staticGtidField;
        
        private MasterGtid masterGtidField;
        
        private Sdidinfo sdidinfoField;

        public Hstacsprofdet() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal acsProfNbr {
            get {
                return this.acsProfNbrField;
            }
            set {
                this.acsProfNbrField = value;
                this.RaisePropertyChanged("acsProfNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acsProfNbrSpecified {
            get {
                return this.acsProfNbrFieldSpecified;
            }
            set {
                this.acsProfNbrFieldSpecified = value;
                this.RaisePropertyChanged("acsProfNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string mstrGtid {
            get {
                return this.mstrGtidField;
            }
            set {
                this.mstrGtidField = value;
                this.RaisePropertyChanged("mstrGtid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime mstrGtidRecEffDt {
            get {
                return this.mstrGtidRecEffDtField;
            }
            set {
                this.mstrGtidRecEffDtField = value;
                this.RaisePropertyChanged("mstrGtidRecEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mstrGtidRecEffDtSpecified {
            get {
                return this.mstrGtidRecEffDtFieldSpecified;
            }
            set {
                this.mstrGtidRecEffDtFieldSpecified = value;
                this.RaisePropertyChanged("mstrGtidRecEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string mstrGtidCrsCd {
            get {
                return this.mstrGtidCrsCdField;
            }
            set {
                this.mstrGtidCrsCdField = value;
                this.RaisePropertyChanged("mstrGtidCrsCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string mstrGtidPsdoCityCd {
            get {
                return this.mstrGtidPsdoCityCdField;
            }
            set {
                this.mstrGtidPsdoCityCdField = value;
                this.RaisePropertyChanged("mstrGtidPsdoCityCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string statGtid {
            get {
                return this.statGtidField;
            }
            set {
                this.statGtidField = value;
                this.RaisePropertyChanged("statGtid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=6)]
        public System.DateTime statGtidrecEffDt {
            get {
                return this.statGtidrecEffDtField;
            }
            set {
                this.statGtidrecEffDtField = value;
                this.RaisePropertyChanged("statGtidrecEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statGtidrecEffDtSpecified {
            get {
                return this.statGtidrecEffDtFieldSpecified;
            }
            set {
                this.statGtidrecEffDtFieldSpecified = value;
                this.RaisePropertyChanged("statGtidrecEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string staticGtidCrsCd {
            get {
                return this.staticGtidCrsCdField;
            }
            set {
                this.staticGtidCrsCdField = value;
                this.RaisePropertyChanged("staticGtidCrsCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrSpecified {
            get {
                return this.partyNbrFieldSpecified;
            }
            set {
                this.partyNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string tpfSysId {
            get {
                return this.tpfSysIdField;
            }
            set {
                this.tpfSysIdField = value;
                this.RaisePropertyChanged("tpfSysId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string psdoCityCd {
            get {
                return this.psdoCityCdField;
            }
            set {
                this.psdoCityCdField = value;
                this.RaisePropertyChanged("psdoCityCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string crsCd {
            get {
                return this.crsCdField;
            }
            set {
                this.crsCdField = value;
                this.RaisePropertyChanged("crsCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string vendId {
            get {
                return this.vendIdField;
            }
            set {
                this.vendIdField = value;
                this.RaisePropertyChanged("vendId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string vendTyp {
            get {
                return this.vendTypField;
            }
            set {
                this.vendTypField = value;
                this.RaisePropertyChanged("vendTyp");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string srcId {
            get {
                return this.srcIdField;
            }
            set {
                this.srcIdField = value;
                this.RaisePropertyChanged("srcId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string srcTyp {
            get {
                return this.srcTypField;
            }
            set {
                this.srcTypField = value;
                this.RaisePropertyChanged("srcTyp");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string hostAcsEmulToPsdoCityCd {
            get {
                return this.hostAcsEmulToPsdoCityCdField;
            }
            set {
                this.hostAcsEmulToPsdoCityCdField = value;
                this.RaisePropertyChanged("hostAcsEmulToPsdoCityCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string hstAcsProfDesc {
            get {
                return this.hstAcsProfDescField;
            }
            set {
                this.hstAcsProfDescField = value;
                this.RaisePropertyChanged("hstAcsProfDesc");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string hostUserNm {
            get {
                return this.hostUserNmField;
            }
            set {
                this.hostUserNmField = value;
                this.RaisePropertyChanged("hostUserNm");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string hostUserPwd {
            get {
                return this.hostUserPwdField;
            }
            set {
                this.hostUserPwdField = value;
                this.RaisePropertyChanged("hostUserPwd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public long prodNbr {
            get {
                return this.prodNbrField;
            }
            set {
                this.prodNbrField = value;
                this.RaisePropertyChanged("prodNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prodNbrSpecified {
            get {
                return this.prodNbrFieldSpecified;
            }
            set {
                this.prodNbrFieldSpecified = value;
                this.RaisePropertyChanged("prodNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                this.RaisePropertyChanged("filter");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string specialCharacterInd {
            get {
                return this.specialCharacterIndField;
            }
            set {
                this.specialCharacterIndField = value;
                this.RaisePropertyChanged("specialCharacterInd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public Acsprof acsprof {
            get {
                return this.acsprofField;
            }
            set {
                this.acsprofField = value;
                this.RaisePropertyChanged("acsprof");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public Ownracsprof ownracsprof {
            get {
                return this.ownracsprofField;
            }
            set {
                this.ownracsprofField = value;
                this.RaisePropertyChanged("ownracsprof");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public StaticGtid staticGtid {
            get {
                return this.staticGtidField;
            }
            set {
                this.staticGtidField = value;
                this.RaisePropertyChanged("staticGtid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public MasterGtid masterGtid {
            get {
                return this.masterGtidField;
            }
            set {
                this.masterGtidField = value;
                this.RaisePropertyChanged("masterGtid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public Sdidinfo sdidinfo {
            get {
                return this.sdidinfoField;
            }
            set {
                this.sdidinfoField = value;
                this.RaisePropertyChanged("sdidinfo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Acsprof")]
    public partial class Acsprof : BusinessModel {
        
        private decimal acsProfNbrField;
        
        private bool acsProfNbrFieldSpecified;
        
        private string acsProfIdField;
        
        private string acsProfUsrNmField;
        
        private string acsProfPwdField;
        
        private string acsProfDomnNmField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;

        public Acsprof() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal acsProfNbr {
            get {
                return this.acsProfNbrField;
            }
            set {
                this.acsProfNbrField = value;
                this.RaisePropertyChanged("acsProfNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acsProfNbrSpecified {
            get {
                return this.acsProfNbrFieldSpecified;
            }
            set {
                this.acsProfNbrFieldSpecified = value;
                this.RaisePropertyChanged("acsProfNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string acsProfId {
            get {
                return this.acsProfIdField;
            }
            set {
                this.acsProfIdField = value;
                this.RaisePropertyChanged("acsProfId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string acsProfUsrNm {
            get {
                return this.acsProfUsrNmField;
            }
            set {
                this.acsProfUsrNmField = value;
                this.RaisePropertyChanged("acsProfUsrNm");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string acsProfPwd {
            get {
                return this.acsProfPwdField;
            }
            set {
                this.acsProfPwdField = value;
                this.RaisePropertyChanged("acsProfPwd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string acsProfDomnNm {
            get {
                return this.acsProfDomnNmField;
            }
            set {
                this.acsProfDomnNmField = value;
                this.RaisePropertyChanged("acsProfDomnNm");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Ownracsprof")]
    public partial class Ownracsprof : BusinessModel {
        
        private decimal acsProfNbrField;
        
        private bool acsProfNbrFieldSpecified;
        
        private decimal partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;

        public Ownracsprof() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal acsProfNbr {
            get {
                return this.acsProfNbrField;
            }
            set {
                this.acsProfNbrField = value;
                this.RaisePropertyChanged("acsProfNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acsProfNbrSpecified {
            get {
                return this.acsProfNbrFieldSpecified;
            }
            set {
                this.acsProfNbrFieldSpecified = value;
                this.RaisePropertyChanged("acsProfNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrSpecified {
            get {
                return this.partyNbrFieldSpecified;
            }
            set {
                this.partyNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/has/StaticGtid")]
    public partial class StaticGtid : BusinessModel {
        
        private string staticGtidField;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private string crsCodeField;
        
        private string tPFSystemIdentifierField;
        
        private decimal rqstrNbrField;
        
        private bool rqstrNbrFieldSpecified;
        
        private string pseudoCityCRSCodeField;
        
        private string pseudoCityCodeField;
        
        private bool staticGTIDInUseIndicatorField;
        
        private bool staticGTIDInUseIndicatorFieldSpecified;
        
        private System.DateTime staticGTIDSessionExpirationField;
        
        private bool staticGTIDSessionExpirationFieldSpecified;
        
        private bool staticGTIDUnsolicitedMessageIndicatorField;
        
        private bool staticGTIDUnsolicitedMessageIndicatorFieldSpecified;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private bool isStateChangeField;
        
        private bool isStateChangeFieldSpecified;
        
        private string provisioningActionField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;

        public StaticGtid() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string staticGtid {
            get {
                return this.staticGtidField;
            }
            set {
                this.staticGtidField = value;
                this.RaisePropertyChanged("staticGtid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string crsCode {
            get {
                return this.crsCodeField;
            }
            set {
                this.crsCodeField = value;
                this.RaisePropertyChanged("crsCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TPFSystemIdentifier {
            get {
                return this.tPFSystemIdentifierField;
            }
            set {
                this.tPFSystemIdentifierField = value;
                this.RaisePropertyChanged("TPFSystemIdentifier");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrNbrSpecified {
            get {
                return this.rqstrNbrFieldSpecified;
            }
            set {
                this.rqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("rqstrNbrSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string pseudoCityCRSCode {
            get {
                return this.pseudoCityCRSCodeField;
            }
            set {
                this.pseudoCityCRSCodeField = value;
                this.RaisePropertyChanged("pseudoCityCRSCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string pseudoCityCode {
            get {
                return this.pseudoCityCodeField;
            }
            set {
                this.pseudoCityCodeField = value;
                this.RaisePropertyChanged("pseudoCityCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool staticGTIDInUseIndicator {
            get {
                return this.staticGTIDInUseIndicatorField;
            }
            set {
                this.staticGTIDInUseIndicatorField = value;
                this.RaisePropertyChanged("staticGTIDInUseIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticGTIDInUseIndicatorSpecified {
            get {
                return this.staticGTIDInUseIndicatorFieldSpecified;
            }
            set {
                this.staticGTIDInUseIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("staticGTIDInUseIndicatorSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime staticGTIDSessionExpiration {
            get {
                return this.staticGTIDSessionExpirationField;
            }
            set {
                this.staticGTIDSessionExpirationField = value;
                this.RaisePropertyChanged("staticGTIDSessionExpiration");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticGTIDSessionExpirationSpecified {
            get {
                return this.staticGTIDSessionExpirationFieldSpecified;
            }
            set {
                this.staticGTIDSessionExpirationFieldSpecified = value;
                this.RaisePropertyChanged("staticGTIDSessionExpirationSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool staticGTIDUnsolicitedMessageIndicator {
            get {
                return this.staticGTIDUnsolicitedMessageIndicatorField;
            }
            set {
                this.staticGTIDUnsolicitedMessageIndicatorField = value;
                this.RaisePropertyChanged("staticGTIDUnsolicitedMessageIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticGTIDUnsolicitedMessageIndicatorSpecified {
            get {
                return this.staticGTIDUnsolicitedMessageIndicatorFieldSpecified;
            }
            set {
                this.staticGTIDUnsolicitedMessageIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("staticGTIDUnsolicitedMessageIndicatorSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool isStateChange {
            get {
                return this.isStateChangeField;
            }
            set {
                this.isStateChangeField = value;
                this.RaisePropertyChanged("isStateChange");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isStateChangeSpecified {
            get {
                return this.isStateChangeFieldSpecified;
            }
            set {
                this.isStateChangeFieldSpecified = value;
                this.RaisePropertyChanged("isStateChangeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string provisioningAction {
            get {
                return this.provisioningActionField;
            }
            set {
                this.provisioningActionField = value;
                this.RaisePropertyChanged("provisioningAction");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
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
    }
}
