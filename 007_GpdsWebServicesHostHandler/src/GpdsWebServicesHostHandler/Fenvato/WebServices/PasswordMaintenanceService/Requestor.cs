namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Requestor")]
    public partial class Requestor : BusinessModel {
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private string mntRqstrUserNmField;
        
        private decimal rqstrNbrField;
        
        private bool rqstrNbrFieldSpecified;
        
        private decimal rqstrProductNbrField;
        
        private bool rqstrProductNbrFieldSpecified;
        
        private string productNameField;
        
        private string[] rqstrTypeCdField;
        
        private string rqstrLoginNmField;
        
        private string rqstrLoginNmDisplayField;
        
        private string rqstrIsPersIndField;
        
        private string rqstrDescField;
        
        private decimal rqstrCustNbrField;
        
        private bool rqstrCustNbrFieldSpecified;
        
        private decimal rqstrPartyNbrField;
        
        private bool rqstrPartyNbrFieldSpecified;
        
        private Properties rqstrPropertiesField;
        
        private RequestorCredential rqstrCredentialField;
        
        private AuthorizationGroup authorizationGroupField;
        
        private Pers persField;
        
        private Party partyField;
        
        private Partyrel partyRelField;
        
        private Partyrole partyRoleField;
        
        private Ownracsprof[] ownracsprofField;
        
        private Hstacsprofdet[] hstacsprofdetField;
        
        private Acsprofdet[] acsprofdetField;
        
        private Authgrprqstr[] authgrprqstrField;
        
        private Rqstracsprof[] rqstracsprofField;
        
        private Resource[] resourcesField;
        
        private BillBundle[] billingBundlesField;
        
        private Rqstrlkout rqstrLkoutField;
        
        private string filterField;
        
        private bool routedField;
        
        private bool routedFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private string ldvOverrideIndField;
        
        private bool sendEmailNotifyField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        private Hoccache[] hOCCacheOwnerField;
        
        private Hovcache[] hOVCacheOwnerField;
        
        private Comunmech[] comunmechField;
        
        private SubscriberRequestorType[] subscriberRequestorTypesField;
        
        private LocSet[] locSetField;
        
        private Menu[] menuField;
        
        private PromotionMessage[] promotionMessageField;
        
        private Script[] scriptField;
        
        private StoredCommand[] storedCommandField;
        
        private SystemSetting[] systemSettingField;
        
        private Toolbar[] toolbarField;
        
        private bool viewMessageFlagField;
        
        private bool viewMessageFlagFieldSpecified;
        
        private System.DateTime mntDateField;
        
        private bool mntDateFieldSpecified;
        
        private SecurityProfileTyp securityProfiletypField;

        public Requestor() {
            this.sendEmailNotifyField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                base.RaisePropertyChanged("mntRqstrNbr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                base.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string mntRqstrUserNm {
            get {
                return this.mntRqstrUserNmField;
            }
            set {
                this.mntRqstrUserNmField = value;
                base.RaisePropertyChanged("mntRqstrUserNm");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                base.RaisePropertyChanged("rqstrNbr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrNbrSpecified {
            get {
                return this.rqstrNbrFieldSpecified;
            }
            set {
                this.rqstrNbrFieldSpecified = value;
                base.RaisePropertyChanged("rqstrNbrSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal rqstrProductNbr {
            get {
                return this.rqstrProductNbrField;
            }
            set {
                this.rqstrProductNbrField = value;
                base.RaisePropertyChanged("rqstrProductNbr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrProductNbrSpecified {
            get {
                return this.rqstrProductNbrFieldSpecified;
            }
            set {
                this.rqstrProductNbrFieldSpecified = value;
                base.RaisePropertyChanged("rqstrProductNbrSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
                base.RaisePropertyChanged("productName");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rqstrTypeCd", Order=5)]
        public string[] rqstrTypeCd {
            get {
                return this.rqstrTypeCdField;
            }
            set {
                this.rqstrTypeCdField = value;
                base.RaisePropertyChanged("rqstrTypeCd");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string rqstrLoginNm {
            get {
                return this.rqstrLoginNmField;
            }
            set {
                this.rqstrLoginNmField = value;
                base.RaisePropertyChanged("rqstrLoginNm");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string rqstrLoginNmDisplay {
            get {
                return this.rqstrLoginNmDisplayField;
            }
            set {
                this.rqstrLoginNmDisplayField = value;
                base.RaisePropertyChanged("rqstrLoginNmDisplay");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string rqstrIsPersInd {
            get {
                return this.rqstrIsPersIndField;
            }
            set {
                this.rqstrIsPersIndField = value;
                base.RaisePropertyChanged("rqstrIsPersInd");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string rqstrDesc {
            get {
                return this.rqstrDescField;
            }
            set {
                this.rqstrDescField = value;
                base.RaisePropertyChanged("rqstrDesc");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal rqstrCustNbr {
            get {
                return this.rqstrCustNbrField;
            }
            set {
                this.rqstrCustNbrField = value;
                base.RaisePropertyChanged("rqstrCustNbr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrCustNbrSpecified {
            get {
                return this.rqstrCustNbrFieldSpecified;
            }
            set {
                this.rqstrCustNbrFieldSpecified = value;
                base.RaisePropertyChanged("rqstrCustNbrSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal rqstrPartyNbr {
            get {
                return this.rqstrPartyNbrField;
            }
            set {
                this.rqstrPartyNbrField = value;
                base.RaisePropertyChanged("rqstrPartyNbr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrPartyNbrSpecified {
            get {
                return this.rqstrPartyNbrFieldSpecified;
            }
            set {
                this.rqstrPartyNbrFieldSpecified = value;
                base.RaisePropertyChanged("rqstrPartyNbrSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public Properties rqstrProperties {
            get {
                return this.rqstrPropertiesField;
            }
            set {
                this.rqstrPropertiesField = value;
                base.RaisePropertyChanged("rqstrProperties");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public RequestorCredential rqstrCredential {
            get {
                return this.rqstrCredentialField;
            }
            set {
                this.rqstrCredentialField = value;
                base.RaisePropertyChanged("rqstrCredential");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public AuthorizationGroup authorizationGroup {
            get {
                return this.authorizationGroupField;
            }
            set {
                this.authorizationGroupField = value;
                base.RaisePropertyChanged("authorizationGroup");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public Pers pers {
            get {
                return this.persField;
            }
            set {
                this.persField = value;
                base.RaisePropertyChanged("pers");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public Party party {
            get {
                return this.partyField;
            }
            set {
                this.partyField = value;
                base.RaisePropertyChanged("party");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public Partyrel partyRel {
            get {
                return this.partyRelField;
            }
            set {
                this.partyRelField = value;
                base.RaisePropertyChanged("partyRel");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public Partyrole partyRole {
            get {
                return this.partyRoleField;
            }
            set {
                this.partyRoleField = value;
                base.RaisePropertyChanged("partyRole");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ownracsprof", Order=19)]
        public Ownracsprof[] ownracsprof {
            get {
                return this.ownracsprofField;
            }
            set {
                this.ownracsprofField = value;
                base.RaisePropertyChanged("ownracsprof");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hstacsprofdet", Order=20)]
        public Hstacsprofdet[] hstacsprofdet {
            get {
                return this.hstacsprofdetField;
            }
            set {
                this.hstacsprofdetField = value;
                base.RaisePropertyChanged("hstacsprofdet");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("acsprofdet", Order=21)]
        public Acsprofdet[] acsprofdet {
            get {
                return this.acsprofdetField;
            }
            set {
                this.acsprofdetField = value;
                base.RaisePropertyChanged("acsprofdet");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("authgrprqstr", Order=22)]
        public Authgrprqstr[] authgrprqstr {
            get {
                return this.authgrprqstrField;
            }
            set {
                this.authgrprqstrField = value;
                base.RaisePropertyChanged("authgrprqstr");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rqstracsprof", Order=23)]
        public Rqstracsprof[] rqstracsprof {
            get {
                return this.rqstracsprofField;
            }
            set {
                this.rqstracsprofField = value;
                base.RaisePropertyChanged("rqstracsprof");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("resources", Order=24)]
        public Resource[] resources {
            get {
                return this.resourcesField;
            }
            set {
                this.resourcesField = value;
                base.RaisePropertyChanged("resources");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billingBundles", Order=25)]
        public BillBundle[] billingBundles {
            get {
                return this.billingBundlesField;
            }
            set {
                this.billingBundlesField = value;
                base.RaisePropertyChanged("billingBundles");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public Rqstrlkout rqstrLkout {
            get {
                return this.rqstrLkoutField;
            }
            set {
                this.rqstrLkoutField = value;
                base.RaisePropertyChanged("rqstrLkout");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                base.RaisePropertyChanged("filter");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool routed {
            get {
                return this.routedField;
            }
            set {
                this.routedField = value;
                base.RaisePropertyChanged("routed");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool routedSpecified {
            get {
                return this.routedFieldSpecified;
            }
            set {
                this.routedFieldSpecified = value;
                base.RaisePropertyChanged("routedSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                base.RaisePropertyChanged("recEffDt");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                base.RaisePropertyChanged("recEffDtSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                base.RaisePropertyChanged("recEndDt");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                base.RaisePropertyChanged("recEndDtSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string ldvOverrideInd {
            get {
                return this.ldvOverrideIndField;
            }
            set {
                this.ldvOverrideIndField = value;
                base.RaisePropertyChanged("ldvOverrideInd");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool sendEmailNotify {
            get {
                return this.sendEmailNotifyField;
            }
            set {
                this.sendEmailNotifyField = value;
                base.RaisePropertyChanged("sendEmailNotify");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                base.RaisePropertyChanged("opInd");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                base.RaisePropertyChanged("opIndSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HOCCacheOwner", Order=34)]
        public Hoccache[] HOCCacheOwner {
            get {
                return this.hOCCacheOwnerField;
            }
            set {
                this.hOCCacheOwnerField = value;
                base.RaisePropertyChanged("HOCCacheOwner");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HOVCacheOwner", Order=35)]
        public Hovcache[] HOVCacheOwner {
            get {
                return this.hOVCacheOwnerField;
            }
            set {
                this.hOVCacheOwnerField = value;
                base.RaisePropertyChanged("HOVCacheOwner");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("comunmech", Order=36)]
        public Comunmech[] comunmech {
            get {
                return this.comunmechField;
            }
            set {
                this.comunmechField = value;
                base.RaisePropertyChanged("comunmech");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public SubscriberRequestorType[] subscriberRequestorTypes {
            get {
                return this.subscriberRequestorTypesField;
            }
            set {
                this.subscriberRequestorTypesField = value;
                base.RaisePropertyChanged("subscriberRequestorTypes");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LocSet", Order=38)]
        public LocSet[] LocSet {
            get {
                return this.locSetField;
            }
            set {
                this.locSetField = value;
                base.RaisePropertyChanged("LocSet");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Menu", Order=39)]
        public Menu[] Menu {
            get {
                return this.menuField;
            }
            set {
                this.menuField = value;
                base.RaisePropertyChanged("Menu");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PromotionMessage", Order=40)]
        public PromotionMessage[] PromotionMessage {
            get {
                return this.promotionMessageField;
            }
            set {
                this.promotionMessageField = value;
                base.RaisePropertyChanged("PromotionMessage");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Script", Order=41)]
        public Script[] Script {
            get {
                return this.scriptField;
            }
            set {
                this.scriptField = value;
                base.RaisePropertyChanged("Script");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StoredCommand", Order=42)]
        public StoredCommand[] StoredCommand {
            get {
                return this.storedCommandField;
            }
            set {
                this.storedCommandField = value;
                base.RaisePropertyChanged("StoredCommand");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SystemSetting", Order=43)]
        public SystemSetting[] SystemSetting {
            get {
                return this.systemSettingField;
            }
            set {
                this.systemSettingField = value;
                base.RaisePropertyChanged("SystemSetting");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Toolbar", Order=44)]
        public Toolbar[] Toolbar {
            get {
                return this.toolbarField;
            }
            set {
                this.toolbarField = value;
                base.RaisePropertyChanged("Toolbar");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public bool viewMessageFlag {
            get {
                return this.viewMessageFlagField;
            }
            set {
                this.viewMessageFlagField = value;
                base.RaisePropertyChanged("viewMessageFlag");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewMessageFlagSpecified {
            get {
                return this.viewMessageFlagFieldSpecified;
            }
            set {
                this.viewMessageFlagFieldSpecified = value;
                base.RaisePropertyChanged("viewMessageFlagSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public System.DateTime mntDate {
            get {
                return this.mntDateField;
            }
            set {
                this.mntDateField = value;
                base.RaisePropertyChanged("mntDate");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntDateSpecified {
            get {
                return this.mntDateFieldSpecified;
            }
            set {
                this.mntDateFieldSpecified = value;
                base.RaisePropertyChanged("mntDateSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public SecurityProfileTyp securityProfiletyp {
            get {
                return this.securityProfiletypField;
            }
            set {
                this.securityProfiletypField = value;
                base.RaisePropertyChanged("securityProfiletyp");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Properties")]
    public partial class Properties : BusinessModel {
        
        private Ftrset[] ftrsetField;
        
        private Menulayout menulayoutField;
        
        private Msg msgField;
        
        private Script1 scriptField;
        
        private Storcmd storcmdField;
        
        private Sysset syssetField;
        
        private Wrkflodef wrkflodefField;
        
        private long requestorField;
        
        private string crsCodeField;
        
        private string pseudoCodeField;
        
        private long propertySetNumberField;
        
        private string propertySetTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ftrset", Order=0)]
        public Ftrset[] ftrset {
            get {
                return this.ftrsetField;
            }
            set {
                this.ftrsetField = value;
                base.RaisePropertyChanged("ftrset");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Menulayout Menulayout {
            get {
                return this.menulayoutField;
            }
            set {
                this.menulayoutField = value;
                base.RaisePropertyChanged("Menulayout");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Msg Msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
                base.RaisePropertyChanged("Msg");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Script1 Script {
            get {
                return this.scriptField;
            }
            set {
                this.scriptField = value;
                base.RaisePropertyChanged("Script");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Storcmd Storcmd {
            get {
                return this.storcmdField;
            }
            set {
                this.storcmdField = value;
                base.RaisePropertyChanged("Storcmd");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Sysset Sysset {
            get {
                return this.syssetField;
            }
            set {
                this.syssetField = value;
                base.RaisePropertyChanged("Sysset");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Wrkflodef Wrkflodef {
            get {
                return this.wrkflodefField;
            }
            set {
                this.wrkflodefField = value;
                base.RaisePropertyChanged("Wrkflodef");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long requestor {
            get {
                return this.requestorField;
            }
            set {
                this.requestorField = value;
                base.RaisePropertyChanged("requestor");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string crsCode {
            get {
                return this.crsCodeField;
            }
            set {
                this.crsCodeField = value;
                base.RaisePropertyChanged("crsCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pseudoCode {
            get {
                return this.pseudoCodeField;
            }
            set {
                this.pseudoCodeField = value;
                base.RaisePropertyChanged("pseudoCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long propertySetNumber {
            get {
                return this.propertySetNumberField;
            }
            set {
                this.propertySetNumberField = value;
                base.RaisePropertyChanged("propertySetNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string propertySetType {
            get {
                return this.propertySetTypeField;
            }
            set {
                this.propertySetTypeField = value;
                base.RaisePropertyChanged("propertySetType");
            }
        }
    }
}
