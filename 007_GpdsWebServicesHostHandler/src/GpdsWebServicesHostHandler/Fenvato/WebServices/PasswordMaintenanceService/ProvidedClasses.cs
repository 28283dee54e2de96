namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Script")]
    public class Script : Property {
        
        private ScriptCategory categoryTreeField;
        
        private ScriptContent[] scriptContentField;
        
        private string levelField;
        
        private bool scriptDspIndField;

        public Script() {
            this.scriptDspIndField = true;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ScriptCategory categoryTree {
            get {
                return this.categoryTreeField;
            }
            set {
                this.categoryTreeField = value;
                this.RaisePropertyChanged("categoryTree");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScriptContent", Order=1)]
        public ScriptContent[] ScriptContent {
            get {
                return this.scriptContentField;
            }
            set {
                this.scriptContentField = value;
                this.RaisePropertyChanged("ScriptContent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool ScriptDspInd {
            get {
                return this.scriptDspIndField;
            }
            set {
                this.scriptDspIndField = value;
                this.RaisePropertyChanged("ScriptDspInd");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessage")]
    public class PromotionMessage : Property {
        
        private string messageTypeField;
        
        private int messageLocField;
        
        private bool messageLocFieldSpecified;
        
        private System.DateTime displayStartDateField;
        
        private bool displayStartDateFieldSpecified;
        
        private System.DateTime displayEndDateField;
        
        private bool displayEndDateFieldSpecified;
        
        private SubscriberContent[] subscriberContentField;
        
        private RequesterContent[] requesterContentField;
        
        private MessageContent[] messageContentField;
        
        private PromotionMessageView[] promotionMessageViewField;
        
        private string levelField;
        
        private string messageTypeTranslationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string messageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
                this.RaisePropertyChanged("messageType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int messageLoc {
            get {
                return this.messageLocField;
            }
            set {
                this.messageLocField = value;
                this.RaisePropertyChanged("messageLoc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageLocSpecified {
            get {
                return this.messageLocFieldSpecified;
            }
            set {
                this.messageLocFieldSpecified = value;
                this.RaisePropertyChanged("messageLocSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime displayStartDate {
            get {
                return this.displayStartDateField;
            }
            set {
                this.displayStartDateField = value;
                this.RaisePropertyChanged("displayStartDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayStartDateSpecified {
            get {
                return this.displayStartDateFieldSpecified;
            }
            set {
                this.displayStartDateFieldSpecified = value;
                this.RaisePropertyChanged("displayStartDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime displayEndDate {
            get {
                return this.displayEndDateField;
            }
            set {
                this.displayEndDateField = value;
                this.RaisePropertyChanged("displayEndDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayEndDateSpecified {
            get {
                return this.displayEndDateFieldSpecified;
            }
            set {
                this.displayEndDateFieldSpecified = value;
                this.RaisePropertyChanged("displayEndDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SubscriberContent", Order=4)]
        public SubscriberContent[] SubscriberContent {
            get {
                return this.subscriberContentField;
            }
            set {
                this.subscriberContentField = value;
                this.RaisePropertyChanged("SubscriberContent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RequesterContent", Order=5)]
        public RequesterContent[] RequesterContent {
            get {
                return this.requesterContentField;
            }
            set {
                this.requesterContentField = value;
                this.RaisePropertyChanged("RequesterContent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MessageContent", Order=6)]
        public MessageContent[] MessageContent {
            get {
                return this.messageContentField;
            }
            set {
                this.messageContentField = value;
                this.RaisePropertyChanged("MessageContent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PromotionMessageView", Order=7)]
        public PromotionMessageView[] PromotionMessageView {
            get {
                return this.promotionMessageViewField;
            }
            set {
                this.promotionMessageViewField = value;
                this.RaisePropertyChanged("PromotionMessageView");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }        

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string messageTypeTranslation {
            get {
                return this.messageTypeTranslationField;
            }
            set {
                this.messageTypeTranslationField = value;
                this.RaisePropertyChanged("messageTypeTranslation");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/StoredCommand")]
    public class StoredCommand : Property {
        
        private string referenceField;
        
        private string textField;
        
        private string levelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
                this.RaisePropertyChanged("reference");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.RaisePropertyChanged("text");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Pers")]
    public class Pers : BusinessModel {
        
        private decimal partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private string prefNmField;
        
        private string prefNmUprField;
        
        private string givenNmField;
        
        private string givenNmUprField;
        
        private string midNmField;
        
        private string midNmUprField;
        
        private string othNmField;
        
        private string othNmUprField;
        
        private string surNmField;
        
        private string surNmUprField;
        
        private string sufxNmField;
        
        private string sufxNmUprField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private int opIndField;

        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string prefNm {
            get {
                return this.prefNmField;
            }
            set {
                this.prefNmField = value;
                this.RaisePropertyChanged("prefNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string prefNmUpr {
            get {
                return this.prefNmUprField;
            }
            set {
                this.prefNmUprField = value;
                this.RaisePropertyChanged("prefNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string givenNm {
            get {
                return this.givenNmField;
            }
            set {
                this.givenNmField = value;
                this.RaisePropertyChanged("givenNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string givenNmUpr {
            get {
                return this.givenNmUprField;
            }
            set {
                this.givenNmUprField = value;
                this.RaisePropertyChanged("givenNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string midNm {
            get {
                return this.midNmField;
            }
            set {
                this.midNmField = value;
                this.RaisePropertyChanged("midNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string midNmUpr {
            get {
                return this.midNmUprField;
            }
            set {
                this.midNmUprField = value;
                this.RaisePropertyChanged("midNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string othNm {
            get {
                return this.othNmField;
            }
            set {
                this.othNmField = value;
                this.RaisePropertyChanged("othNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string othNmUpr {
            get {
                return this.othNmUprField;
            }
            set {
                this.othNmUprField = value;
                this.RaisePropertyChanged("othNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string surNm {
            get {
                return this.surNmField;
            }
            set {
                this.surNmField = value;
                this.RaisePropertyChanged("surNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string surNmUpr {
            get {
                return this.surNmUprField;
            }
            set {
                this.surNmUprField = value;
                this.RaisePropertyChanged("surNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string sufxNm {
            get {
                return this.sufxNmField;
            }
            set {
                this.sufxNmField = value;
                this.RaisePropertyChanged("sufxNm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string sufxNmUpr {
            get {
                return this.sufxNmUprField;
            }
            set {
                this.sufxNmUprField = value;
                this.RaisePropertyChanged("sufxNmUpr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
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
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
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
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
    }
}
