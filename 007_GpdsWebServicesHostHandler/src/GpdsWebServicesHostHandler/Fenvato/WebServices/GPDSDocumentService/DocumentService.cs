using System;
using System.Xml.Serialization;


namespace GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public class DisplayInformation : BusinessModel {
        
        private string docClassDescField;
        
        private string docFormNoField;
        
        private string docTypeDescField;
        
        private string freetextField;
        
        private string ticketNoField;
        
        private string vendorDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string docClassDesc {
            get {
                return this.docClassDescField;
            }
            set {
                this.docClassDescField = value;
                this.RaisePropertyChanged("docClassDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string docFormNo {
            get {
                return this.docFormNoField;
            }
            set {
                this.docFormNoField = value;
                this.RaisePropertyChanged("docFormNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string docTypeDesc {
            get {
                return this.docTypeDescField;
            }
            set {
                this.docTypeDescField = value;
                this.RaisePropertyChanged("docTypeDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string freetext {
            get {
                return this.freetextField;
            }
            set {
                this.freetextField = value;
                this.RaisePropertyChanged("freetext");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ticketNo {
            get {
                return this.ticketNoField;
            }
            set {
                this.ticketNoField = value;
                this.RaisePropertyChanged("ticketNo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string vendorDesc {
            get {
                return this.vendorDescField;
            }
            set {
                this.vendorDescField = value;
                this.RaisePropertyChanged("vendorDesc");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GpdsDocument))]
    public class DeliveryDocument : BusinessModel {
        
        private DisplayInformation displayInformationField;
        
        private ContextInformation contextInformationField;
        
        private DeliveryDevice deliveryDeviceField;
        
        private WorkflowQueue[] workflowQueueField;
        
        private Payload[] payloadField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DisplayInformation displayInformation {
            get {
                return this.displayInformationField;
            }
            set {
                this.displayInformationField = value;
                this.RaisePropertyChanged("displayInformation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ContextInformation contextInformation {
            get {
                return this.contextInformationField;
            }
            set {
                this.contextInformationField = value;
                this.RaisePropertyChanged("contextInformation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DeliveryDevice deliveryDevice {
            get {
                return this.deliveryDeviceField;
            }
            set {
                this.deliveryDeviceField = value;
                this.RaisePropertyChanged("deliveryDevice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("workflowQueue", Order=3)]
        public WorkflowQueue[] workflowQueue {
            get {
                return this.workflowQueueField;
            }
            set {
                this.workflowQueueField = value;
                this.RaisePropertyChanged("workflowQueue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("payload", Order=4)]
        public Payload[] payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
                this.RaisePropertyChanged("payload");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public class GpdsDocument : DeliveryDocument {
        
        private Version gpmMinVersionField;
        
        private Version gpmActualVersionField;
        
        private string queueNameField;
        
        private string queueManagerNameField;
        
        private string correlationIdField;
        
        private string messageIdField;
        
        private SoaCorrelationArray soaCorrelationArrayField;
        
        private GpdsContextInfo gpdsContextInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Version gpmMinVersion {
            get {
                return this.gpmMinVersionField;
            }
            set {
                this.gpmMinVersionField = value;
                this.RaisePropertyChanged("gpmMinVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Version gpmActualVersion {
            get {
                return this.gpmActualVersionField;
            }
            set {
                this.gpmActualVersionField = value;
                this.RaisePropertyChanged("gpmActualVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string queueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
                this.RaisePropertyChanged("queueName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string queueManagerName {
            get {
                return this.queueManagerNameField;
            }
            set {
                this.queueManagerNameField = value;
                this.RaisePropertyChanged("queueManagerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string correlationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
                this.RaisePropertyChanged("correlationId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
                this.RaisePropertyChanged("messageId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public SoaCorrelationArray soaCorrelationArray {
            get {
                return this.soaCorrelationArrayField;
            }
            set {
                this.soaCorrelationArrayField = value;
                this.RaisePropertyChanged("soaCorrelationArray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public GpdsContextInfo gpdsContextInfo {
            get {
                return this.gpdsContextInfoField;
            }
            set {
                this.gpdsContextInfoField = value;
                this.RaisePropertyChanged("gpdsContextInfo");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public class SoaCorrelationArray : BusinessModel {
        
        private string[] soaCorrelationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("soaCorrelationId", Order=0)]
        public string[] soaCorrelationId {
            get {
                return this.soaCorrelationIdField;
            }
            set {
                this.soaCorrelationIdField = value;
                this.RaisePropertyChanged("soaCorrelationId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public class GpdsContextInfo : BusinessModel {
        
        private System.DateTime dateTimeQueuedField;
        
        private bool dateTimeQueuedFieldSpecified;
        
        private string dateQueuedField;
        
        private string timeQueuedField;
        
        private long deviceIdField;
        
        private int groupSeqNbrField;
        
        private int hostRouteField;
        
        private string opTypeField;
        
        private int ticketCountField;
        
        private string docClassField;
        
        private string docTypeField;
        
        private string stockTypeField;
        
        private string printerAliasField;
        
        private ResponseFlags responseFlagsField;
        
        private State stateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime dateTimeQueued {
            get {
                return this.dateTimeQueuedField;
            }
            set {
                this.dateTimeQueuedField = value;
                this.RaisePropertyChanged("dateTimeQueued");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTimeQueuedSpecified {
            get {
                return this.dateTimeQueuedFieldSpecified;
            }
            set {
                this.dateTimeQueuedFieldSpecified = value;
                this.RaisePropertyChanged("dateTimeQueuedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dateQueued {
            get {
                return this.dateQueuedField;
            }
            set {
                this.dateQueuedField = value;
                this.RaisePropertyChanged("dateQueued");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string timeQueued {
            get {
                return this.timeQueuedField;
            }
            set {
                this.timeQueuedField = value;
                this.RaisePropertyChanged("timeQueued");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long deviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
                this.RaisePropertyChanged("deviceId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int groupSeqNbr {
            get {
                return this.groupSeqNbrField;
            }
            set {
                this.groupSeqNbrField = value;
                this.RaisePropertyChanged("groupSeqNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int hostRoute {
            get {
                return this.hostRouteField;
            }
            set {
                this.hostRouteField = value;
                this.RaisePropertyChanged("hostRoute");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string opType {
            get {
                return this.opTypeField;
            }
            set {
                this.opTypeField = value;
                this.RaisePropertyChanged("opType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int ticketCount {
            get {
                return this.ticketCountField;
            }
            set {
                this.ticketCountField = value;
                this.RaisePropertyChanged("ticketCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string docClass {
            get {
                return this.docClassField;
            }
            set {
                this.docClassField = value;
                this.RaisePropertyChanged("docClass");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string docType {
            get {
                return this.docTypeField;
            }
            set {
                this.docTypeField = value;
                this.RaisePropertyChanged("docType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string stockType {
            get {
                return this.stockTypeField;
            }
            set {
                this.stockTypeField = value;
                this.RaisePropertyChanged("stockType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string printerAlias {
            get {
                return this.printerAliasField;
            }
            set {
                this.printerAliasField = value;
                this.RaisePropertyChanged("printerAlias");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public ResponseFlags responseFlags {
            get {
                return this.responseFlagsField;
            }
            set {
                this.responseFlagsField = value;
                this.RaisePropertyChanged("responseFlags");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public State state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
    }
}
