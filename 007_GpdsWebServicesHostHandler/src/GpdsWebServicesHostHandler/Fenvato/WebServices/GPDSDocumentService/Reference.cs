namespace GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class ResponseFlags : BusinessModel {
        
        private bool agcyValidatorCodeRequiredField;
        
        private bool countryCodeRequiredField;
        
        private bool stockControlField;
        
        private bool testAgencyField;
        
        private bool ticketingImageToDiskField;
        
        private bool xmlMirGenerationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool agcyValidatorCodeRequired {
            get {
                return this.agcyValidatorCodeRequiredField;
            }
            set {
                this.agcyValidatorCodeRequiredField = value;
                this.RaisePropertyChanged("agcyValidatorCodeRequired");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool countryCodeRequired {
            get {
                return this.countryCodeRequiredField;
            }
            set {
                this.countryCodeRequiredField = value;
                this.RaisePropertyChanged("countryCodeRequired");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool stockControl {
            get {
                return this.stockControlField;
            }
            set {
                this.stockControlField = value;
                this.RaisePropertyChanged("stockControl");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool testAgency {
            get {
                return this.testAgencyField;
            }
            set {
                this.testAgencyField = value;
                this.RaisePropertyChanged("testAgency");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool ticketingImageToDisk {
            get {
                return this.ticketingImageToDiskField;
            }
            set {
                this.ticketingImageToDiskField = value;
                this.RaisePropertyChanged("ticketingImageToDisk");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool xmlMirGeneration {
            get {
                return this.xmlMirGenerationField;
            }
            set {
                this.xmlMirGenerationField = value;
                this.RaisePropertyChanged("xmlMirGeneration");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class State : BusinessModel {
        
        private bool groupMsgField;
        
        private bool guaranteedPrintField;
        
        private bool lastinGroupMsgField;
        
        private bool misprintHandlingField;
        
        private bool msgRequestedField;
        
        private bool nonAccountableDocField;
        
        private bool queuedForExpirationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool groupMsg {
            get {
                return this.groupMsgField;
            }
            set {
                this.groupMsgField = value;
                this.RaisePropertyChanged("groupMsg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool guaranteedPrint {
            get {
                return this.guaranteedPrintField;
            }
            set {
                this.guaranteedPrintField = value;
                this.RaisePropertyChanged("guaranteedPrint");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool lastinGroupMsg {
            get {
                return this.lastinGroupMsgField;
            }
            set {
                this.lastinGroupMsgField = value;
                this.RaisePropertyChanged("lastinGroupMsg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool misprintHandling {
            get {
                return this.misprintHandlingField;
            }
            set {
                this.misprintHandlingField = value;
                this.RaisePropertyChanged("misprintHandling");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool msgRequested {
            get {
                return this.msgRequestedField;
            }
            set {
                this.msgRequestedField = value;
                this.RaisePropertyChanged("msgRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool nonAccountableDoc {
            get {
                return this.nonAccountableDocField;
            }
            set {
                this.nonAccountableDocField = value;
                this.RaisePropertyChanged("nonAccountableDoc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool queuedForExpiration {
            get {
                return this.queuedForExpirationField;
            }
            set {
                this.queuedForExpirationField = value;
                this.RaisePropertyChanged("queuedForExpiration");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class GpdsBrowserDocument : BusinessModel {
        
        private string ticketNumberField;
        
        private string docTypeDescField;
        
        private string imageFreeTextField;

        private System.DateTime queuedDateTimeField;

        private bool queuedDateTimeFieldSpecified;
        
        private string crsField;
        
        private string psuedoCityField;
        
        private string agentIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string docTypeDesc {
            get {
                return this.docTypeDescField;
            }
            set {
                this.docTypeDescField = value;
                this.RaisePropertyChanged("docTypeDesc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string imageFreeText {
            get {
                return this.imageFreeTextField;
            }
            set {
                this.imageFreeTextField = value;
                this.RaisePropertyChanged("imageFreeText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime queuedDateTime {
            get {
                return this.queuedDateTimeField;
            }
            set {
                this.queuedDateTimeField = value;
                this.RaisePropertyChanged("queuedDateTime");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool queuedDateTimeSpecified {
            get {
                return this.queuedDateTimeFieldSpecified;
            }
            set {
                this.queuedDateTimeFieldSpecified = value;
                this.RaisePropertyChanged("queuedDateTimeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string crs {
            get {
                return this.crsField;
            }
            set {
                this.crsField = value;
                this.RaisePropertyChanged("crs");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string psuedoCity {
            get {
                return this.psuedoCityField;
            }
            set {
                this.psuedoCityField = value;
                this.RaisePropertyChanged("psuedoCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string agentId {
            get {
                return this.agentIdField;
            }
            set {
                this.agentIdField = value;
                this.RaisePropertyChanged("agentId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class GpdsUserDocTypeCollection : BusinessModel {
        
        private string crsField;
        
        private string pseudoCityField;
        
        private string agentIdField;
        
        private string pccAgentLinkField;
        
        private string pccTerminalLinkField;
        
        private GpdsUserDocType[] docTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string crs {
            get {
                return this.crsField;
            }
            set {
                this.crsField = value;
                this.RaisePropertyChanged("crs");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string pseudoCity {
            get {
                return this.pseudoCityField;
            }
            set {
                this.pseudoCityField = value;
                this.RaisePropertyChanged("pseudoCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string agentId {
            get {
                return this.agentIdField;
            }
            set {
                this.agentIdField = value;
                this.RaisePropertyChanged("agentId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string pccAgentLink {
            get {
                return this.pccAgentLinkField;
            }
            set {
                this.pccAgentLinkField = value;
                this.RaisePropertyChanged("pccAgentLink");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string pccTerminalLink {
            get {
                return this.pccTerminalLinkField;
            }
            set {
                this.pccTerminalLinkField = value;
                this.RaisePropertyChanged("pccTerminalLink");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocType", Order=5)]
        public GpdsUserDocType[] DocType {
            get {
                return this.docTypeField;
            }
            set {
                this.docTypeField = value;
                this.RaisePropertyChanged("DocType");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GpdsUserDocType))]
    public partial class GpdsDocType : BusinessModel {
        
        private string docTypeField;
        
        private string docClassField;
        
        private string stockTypeField;
        
        private string vendorCodeField;
        
        private string browserDescField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string docType {
            get {
                return this.docTypeField;
            }
            set {
                this.docTypeField = value;
                this.RaisePropertyChanged("docType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string docClass {
            get {
                return this.docClassField;
            }
            set {
                this.docClassField = value;
                this.RaisePropertyChanged("docClass");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string stockType {
            get {
                return this.stockTypeField;
            }
            set {
                this.stockTypeField = value;
                this.RaisePropertyChanged("stockType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string vendorCode {
            get {
                return this.vendorCodeField;
            }
            set {
                this.vendorCodeField = value;
                this.RaisePropertyChanged("vendorCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string browserDesc {
            get {
                return this.browserDescField;
            }
            set {
                this.browserDescField = value;
                this.RaisePropertyChanged("browserDesc");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class GpdsUserDocType : GpdsDocType {
        
        private GpdsDisplayDevice linkSelectedField;
        
        private GpdsDisplayDevice[] linkOptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GpdsDisplayDevice linkSelected {
            get {
                return this.linkSelectedField;
            }
            set {
                this.linkSelectedField = value;
                this.RaisePropertyChanged("linkSelected");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("linkOption", Order=1)]
        public GpdsDisplayDevice[] linkOption {
            get {
                return this.linkOptionField;
            }
            set {
                this.linkOptionField = value;
                this.RaisePropertyChanged("linkOption");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/Locale")]
    public partial class locale : BusinessModel {
        
        private string languageField;
        
        private string countryField;
        
        private string dialectField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("language");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string dialect {
            get {
                return this.dialectField;
            }
            set {
                this.dialectField = value;
                this.RaisePropertyChanged("dialect");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService")]
    public partial class GPDSDocumentResponse : SOAResponse {
        
        private GPDSDocumentResponseTask taskField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSDocumentResponseTask Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
                this.RaisePropertyChanged("Task");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequestRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService", Order=0)]
        public GPDSDocumentRequest GPDSDocumentRequest;
        
        public processRequestRequest() {
        }
        
        public processRequestRequest(GPDSDocumentRequest GPDSDocumentRequest) {
            this.GPDSDocumentRequest = GPDSDocumentRequest;
        }
    }
}
