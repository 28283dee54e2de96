using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessage")]
    public class SubscriberContent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string subscriberCategoryField;
        
        private SubscriberCategoryTransContent[] subscriberTransCategoryField;
        
        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public string subscriberCategory {
            get {
                return this.subscriberCategoryField;
            }
            set {
                this.subscriberCategoryField = value;
                this.RaisePropertyChanged("subscriberCategory");
            }
        }
        
        [XmlElementAttribute("subscriberTransCategory", Order=1)]
        public SubscriberCategoryTransContent[] subscriberTransCategory {
            get {
                return this.subscriberTransCategoryField;
            }
            set {
                this.subscriberTransCategoryField = value;
                this.RaisePropertyChanged("subscriberTransCategory");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Property")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NodeChoice : object, System.ComponentModel.INotifyPropertyChanged {
        
        private BusinessModel itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("rqstrpropset", typeof(Rqstrpropset), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("crspccpropset", typeof(Crspccpropset), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("prodpropset", typeof(Prodpropset), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("partyrolepropset", typeof(Partyrolepropset), Order=0)]
        public BusinessModel Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Crspccpropset")]
    public class Crspccpropset : BusinessModel {
        
        private string pccIdField;
        
        private string crsIdField;
        
        private decimal propertyIdField;

        private bool propertyIdFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public string pccId {
            get {
                return this.pccIdField;
            }
            set {
                this.pccIdField = value;
                this.RaisePropertyChanged("pccId");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string crsId {
            get {
                return this.crsIdField;
            }
            set {
                this.crsIdField = value;
                this.RaisePropertyChanged("crsId");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public decimal propertyId {
            get {
                return this.propertyIdField;
            }
            set {
                this.propertyIdField = value;
                this.RaisePropertyChanged("propertyId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool propertyIdSpecified {
            get {
                return this.propertyIdFieldSpecified;
            }
            set {
                this.propertyIdFieldSpecified = value;
                this.RaisePropertyChanged("propertyIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Partyrolepropset")]
    public class Partyrolepropset : BusinessModel {
        
        private decimal partyIdField;

        private bool partyIdFieldSpecified;

        private string roleTypeField;
        
        private string partyTypeField;
        
        private decimal propertyIdField;

        private bool propertyIdFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public decimal partyId {
            get {
                return this.partyIdField;
            }
            set {
                this.partyIdField = value;
                this.RaisePropertyChanged("partyId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool partyIdSpecified {
            get {
                return this.partyIdFieldSpecified;
            }
            set {
                this.partyIdFieldSpecified = value;
                this.RaisePropertyChanged("partyIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string roleType {
            get {
                return this.roleTypeField;
            }
            set {
                this.roleTypeField = value;
                this.RaisePropertyChanged("roleType");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string partyType {
            get {
                return this.partyTypeField;
            }
            set {
                this.partyTypeField = value;
                this.RaisePropertyChanged("partyType");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public decimal propertyId {
            get {
                return this.propertyIdField;
            }
            set {
                this.propertyIdField = value;
                this.RaisePropertyChanged("propertyId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool propertyIdSpecified {
            get {
                return this.propertyIdFieldSpecified;
            }
            set {
                this.propertyIdFieldSpecified = value;
                this.RaisePropertyChanged("propertyIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Prodpropset")]
    public class Prodpropset : BusinessModel {
        
        private decimal productIdField;

        private bool productIdFieldSpecified;

        private decimal propertyIdField;

        private bool propertyIdFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public decimal productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool productIdSpecified {
            get {
                return this.productIdFieldSpecified;
            }
            set {
                this.productIdFieldSpecified = value;
                this.RaisePropertyChanged("productIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal propertyId {
            get {
                return this.propertyIdField;
            }
            set {
                this.propertyIdField = value;
                this.RaisePropertyChanged("propertyId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool propertyIdSpecified {
            get {
                return this.propertyIdFieldSpecified;
            }
            set {
                this.propertyIdFieldSpecified = value;
                this.RaisePropertyChanged("propertyIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Rqstrpropset")]
    public class Rqstrpropset : BusinessModel {
        
        private decimal requestorIdField;

        private bool requestorIdFieldSpecified;

        private decimal propertyIdField;

        private bool propertyIdFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public decimal requestorId {
            get {
                return this.requestorIdField;
            }
            set {
                this.requestorIdField = value;
                this.RaisePropertyChanged("requestorId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool requestorIdSpecified {
            get {
                return this.requestorIdFieldSpecified;
            }
            set {
                this.requestorIdFieldSpecified = value;
                this.RaisePropertyChanged("requestorIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal propertyId {
            get {
                return this.propertyIdField;
            }
            set {
                this.propertyIdField = value;
                this.RaisePropertyChanged("propertyId");
            }
        }

        [XmlIgnoreAttribute()]
        public bool propertyIdSpecified {
            get {
                return this.propertyIdFieldSpecified;
            }
            set {
                this.propertyIdFieldSpecified = value;
                this.RaisePropertyChanged("propertyIdSpecified");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Sdidinfo")]
    public class MoreIndicatorBlock : BusinessModel {
        
        private int firstRecordIDField;
        
        private int lastRecordIDField;
        
        private int totalRecordsField;

        [XmlElementAttribute(Order=0)]
        public int firstRecordID {
            get {
                return this.firstRecordIDField;
            }
            set {
                this.firstRecordIDField = value;
                this.RaisePropertyChanged("firstRecordID");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int lastRecordID {
            get {
                return this.lastRecordIDField;
            }
            set {
                this.lastRecordIDField = value;
                this.RaisePropertyChanged("lastRecordID");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int totalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
                this.RaisePropertyChanged("totalRecords");
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/SecurityProfileTyp")]
    public class SecurityProfileTyp : BusinessModel {
        
        private int identityField;

        private bool identityFieldSpecified;

        private string nameField;
        
        private System.DateTime effectiveDateField;

        private bool effectiveDateFieldSpecified;

        private System.DateTime endDateField;

        private bool endDateFieldSpecified;

        private decimal maintenaceRequesterField;

        private bool maintenaceRequesterFieldSpecified;

        private System.DateTime maintenaceTimestampField;

        private bool maintenaceTimestampFieldSpecified;

        public SecurityProfileTyp() {
            this.nameField = "default";
        }
        
        [XmlElementAttribute(Order=0)]
        public int identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
                this.RaisePropertyChanged("identity");
            }
        }

        [XmlIgnoreAttribute()]
        public bool identitySpecified {
            get {
                return this.identityFieldSpecified;
            }
            set {
                this.identityFieldSpecified = value;
                this.RaisePropertyChanged("identitySpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        [DefaultValueAttribute("default")]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public System.DateTime effectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
                this.RaisePropertyChanged("effectiveDate");
            }
        }

        [XmlIgnoreAttribute()]
        public bool effectiveDateSpecified {
            get {
                return this.effectiveDateFieldSpecified;
            }
            set {
                this.effectiveDateFieldSpecified = value;
                this.RaisePropertyChanged("effectiveDateSpecified");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
                this.RaisePropertyChanged("endDate");
            }
        }

        [XmlIgnoreAttribute()]
        public bool endDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
                this.RaisePropertyChanged("endDateSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public decimal maintenaceRequester {
            get {
                return this.maintenaceRequesterField;
            }
            set {
                this.maintenaceRequesterField = value;
                this.RaisePropertyChanged("maintenaceRequester");
            }
        }

        [XmlIgnoreAttribute()]
        public bool maintenaceRequesterSpecified {
            get {
                return this.maintenaceRequesterFieldSpecified;
            }
            set {
                this.maintenaceRequesterFieldSpecified = value;
                this.RaisePropertyChanged("maintenaceRequesterSpecified");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime maintenaceTimestamp {
            get {
                return this.maintenaceTimestampField;
            }
            set {
                this.maintenaceTimestampField = value;
                this.RaisePropertyChanged("maintenaceTimestamp");
            }
        }

        [XmlIgnoreAttribute()]
        public bool maintenaceTimestampSpecified {
            get {
                return this.maintenaceTimestampFieldSpecified;
            }
            set {
                this.maintenaceTimestampFieldSpecified = value;
                this.RaisePropertyChanged("maintenaceTimestampSpecified");
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/SubscriberRequestorType")]
    public class SubscriberRequestorType : BusinessModel {
        
        private string typeCodeField;
        
        private string typeDescriptionField;
        
        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private System.DateTime recEndDtField;

        private bool recEndDtFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public string TypeCode {
            get {
                return this.typeCodeField;
            }
            set {
                this.typeCodeField = value;
                this.RaisePropertyChanged("TypeCode");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string TypeDescription {
            get {
                return this.typeDescriptionField;
            }
            set {
                this.typeDescriptionField = value;
                this.RaisePropertyChanged("TypeDescription");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/RqstrLkout")]
    public class Rqstrlkout : BusinessModel {
        
        private decimal acslkoutrsnNbrField;

        private bool acslkoutrsnNbrFieldSpecified;

        private string reasonDescriptionField;
        
        private decimal rqstrNbrField;

        private bool rqstrNbrFieldSpecified;

        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private System.DateTime recEndDtField;

        private bool recEndDtFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public decimal acslkoutrsnNbr {
            get {
                return this.acslkoutrsnNbrField;
            }
            set {
                this.acslkoutrsnNbrField = value;
                this.RaisePropertyChanged("acslkoutrsnNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool acslkoutrsnNbrSpecified {
            get {
                return this.acslkoutrsnNbrFieldSpecified;
            }
            set {
                this.acslkoutrsnNbrFieldSpecified = value;
                this.RaisePropertyChanged("acslkoutrsnNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string reasonDescription {
            get {
                return this.reasonDescriptionField;
            }
            set {
                this.reasonDescriptionField = value;
                this.RaisePropertyChanged("reasonDescription");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool rqstrNbrSpecified {
            get {
                return this.rqstrNbrFieldSpecified;
            }
            set {
                this.rqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("rqstrNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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

    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Authgrprqstr")]
    public class Authgrprqstr : BusinessModel {
        
        private decimal authgrpNbrField;

        private bool authgrpNbrFieldSpecified;

        private decimal rqstrNbrField;

        private bool rqstrNbrFieldSpecified;

        private string groupNameField;
        
        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private System.DateTime recEndDtField;

        private bool recEndDtFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public decimal authgrpNbr {
            get {
                return this.authgrpNbrField;
            }
            set {
                this.authgrpNbrField = value;
                this.RaisePropertyChanged("authgrpNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool authgrpNbrSpecified {
            get {
                return this.authgrpNbrFieldSpecified;
            }
            set {
                this.authgrpNbrFieldSpecified = value;
                this.RaisePropertyChanged("authgrpNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool rqstrNbrSpecified {
            get {
                return this.rqstrNbrFieldSpecified;
            }
            set {
                this.rqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("rqstrNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
                this.RaisePropertyChanged("groupName");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }

        [XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }

        [XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }

        [XmlIgnoreAttribute()]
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
