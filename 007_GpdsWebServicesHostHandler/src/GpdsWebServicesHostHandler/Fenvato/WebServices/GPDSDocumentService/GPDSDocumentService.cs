/*
 * A document call runs like this: the caller builds a GPDSDocumentRequest whose Task holds an
 * Operation and a Document, then passes it to GPDSDocumentServicePortTypeClient.processRequest.
 * That method wraps the request in a processRequestRequest message and sends it over the WCF
 * channel built from GPDSDocumentServicePortType. It then takes the GPDSDocumentResponse body out
 * of the returned processRequestResponse. Every message type with properties derives from
 * BusinessModel, so each setter stores its value and then raises PropertyChanged with the property
 * name. The Order values on the element attributes fix the order in which XmlSerializer writes and
 * reads child elements; members mapped to XML attributes have no order.
 */
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSDocumentService {
    using System.Xml.Serialization;

    // The GPDS document service contract, client and the message types the handler fills or reads
    // that the generated files above do not hold. processRequest is SOAP document/literal bare
    // with XmlSerializer types; the client's endpoint comes from the host program's configuration.

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/BusinessModel")]
    public abstract partial class BusinessModel : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Raised by the setters of the derived types after the new value is stored; no setter
        /// compares old and new values, so assigning the same value still raises it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter in this file passes its property name as a string literal, so renaming a
        /// property means changing that literal too, or listeners will keep seeing the old name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied into a local before the null test, so a handler removed on
            // another thread between the test and the call cannot leave a null to invoke; with no
            // subscribers nothing happens.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/SOAResponse")]
    public abstract partial class SOAResponse : BusinessModel {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService", IsNullable=false)]
    public partial class GPDSDocumentRequest : BusinessModel {
        /// <summary>
        /// Backing fields: each property below reads its field directly and writes it before
        /// raising the notification.
        /// </summary>
        private GPDSDocumentRequestTask taskField;
        private string versionField;
        private string bdmVersionField;

        /// <summary>
        /// Task is the one child element of the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSDocumentRequestTask Task { get { return this.taskField; } set { this.taskField = value; this.RaisePropertyChanged("Task"); } }

        /// <summary>
        /// version and bdmVersion are written as XML attributes on the request root, and
        /// XmlSerializer leaves out an attribute whose string is null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get { return this.versionField; } set { this.versionField = value; this.RaisePropertyChanged("version"); } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bdmVersion { get { return this.bdmVersionField; } set { this.bdmVersionField = value; this.RaisePropertyChanged("bdmVersion"); } }
    }

    // The response element sits in the service namespace (Mono's client reads it from XmlRoot).
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService", IsNullable=false)]
    public partial class GPDSDocumentResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService")]
    public partial class GPDSDocumentRequestTask : BusinessModel {
        private GPDSDocumentOperation operationField;
        private GpdsDocument documentField;

        /// <summary>
        /// The Order values make Operation come before Document on the wire; changing either number
        /// changes the element sequence the service receives.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSDocumentOperation Operation { get { return this.operationField; } set { this.operationField = value; this.RaisePropertyChanged("Operation"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GpdsDocument Document { get { return this.documentField; } set { this.documentField = value; this.RaisePropertyChanged("Document"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService")]
    public partial class GPDSDocumentResponseTask : BusinessModel {
        /// <summary>
        /// The response task has the same shape and element order as the request task and uses the
        /// same GPDSDocumentOperation and GpdsDocument types, so values read from a response can be
        /// assigned straight into a new request.
        /// </summary>
        private GPDSDocumentOperation operationField;
        private GpdsDocument documentField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSDocumentOperation Operation { get { return this.operationField; } set { this.operationField = value; this.RaisePropertyChanged("Operation"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GpdsDocument Document { get { return this.documentField; } set { this.documentField = value; this.RaisePropertyChanged("Document"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService/GPDSDocumentOperation")]
    public partial class GPDSDocumentOperation : BusinessModel {
        private string errorMessageField;
        private GPDSDocumentOperationAction actionField;
        private GPDSDocumentOperationStatus statusField;

        /// <summary>
        /// ErrorMessage is the only child element of an operation, and a null ErrorMessage is not
        /// written at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ErrorMessage { get { return this.errorMessageField; } set { this.errorMessageField = value; this.RaisePropertyChanged("ErrorMessage"); } }

        /// <summary>
        /// action and status are enum-typed attributes, so XmlSerializer writes the enum member
        /// names and throws while reading a value it cannot map to a member.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPDSDocumentOperationAction action { get { return this.actionField; } set { this.actionField = value; this.RaisePropertyChanged("action"); } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPDSDocumentOperationStatus status { get { return this.statusField; } set { this.statusField = value; this.RaisePropertyChanged("status"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class Version : BusinessModel {
        private int majorField;
        private int minorField;

        /// <summary>
        /// major and minor are int elements, so a Version left unset serializes as 0 and 0, and an
        /// empty or non-numeric element makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int major { get { return this.majorField; } set { this.majorField = value; this.RaisePropertyChanged("major"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int minor { get { return this.minorField; } set { this.minorField = value; this.RaisePropertyChanged("minor"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class ContextInformation : BusinessModel {
        private string tcnField;
        private string pseudoCityField;
        private string vendorIdField;

        /// <summary>
        /// The three context strings go out in the order tcn, pseudoCity, vendorId; any that is
        /// null is left out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string tcn { get { return this.tcnField; } set { this.tcnField = value; this.RaisePropertyChanged("tcn"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string pseudoCity { get { return this.pseudoCityField; } set { this.pseudoCityField = value; this.RaisePropertyChanged("pseudoCity"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string vendorId { get { return this.vendorIdField; } set { this.vendorIdField = value; this.RaisePropertyChanged("vendorId"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class Payload : BusinessModel {
        private DocumentImage documentImageField;
        private Response responseField;

        /// <summary>
        /// documentImage is written before response; a null member produces no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DocumentImage documentImage { get { return this.documentImageField; } set { this.documentImageField = value; this.RaisePropertyChanged("documentImage"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Response response { get { return this.responseField; } set { this.responseField = value; this.RaisePropertyChanged("response"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class DocumentImage : BusinessModel {
        private string formatField;
        private string imageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string format { get { return this.formatField; } set { this.formatField = value; this.RaisePropertyChanged("format"); } }

        /// <summary>
        /// image is carried as plain text, and nothing in this type converts or checks its content.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string image { get { return this.imageField; } set { this.imageField = value; this.RaisePropertyChanged("image"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class Response : BusinessModel {
        private string responseCodeField;
        private string responseTextField;

        /// <summary>
        /// responseCode comes before responseText, and both are kept as strings with no parsing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string responseCode { get { return this.responseCodeField; } set { this.responseCodeField = value; this.RaisePropertyChanged("responseCode"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string responseText { get { return this.responseTextField; } set { this.responseTextField = value; this.RaisePropertyChanged("responseText"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class DeliveryDevice : BusinessModel {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/delivery/DeliveryDocument")]
    public partial class WorkflowQueue : BusinessModel {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class GpdsDisplayDevice : BusinessModel {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequestResponse {

        /// <summary>
        /// With an unwrapped message contract this member is itself the SOAP body element, so its
        /// name and namespace must match what the reply carries for the member to be filled.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService", Order=0)]
        public GPDSDocumentResponse GPDSDocumentResponse;

        /// <summary>
        /// Lets the WCF formatter create the message before it fills the body member while reading
        /// a reply.
        /// </summary>
        public processRequestResponse() {
        }

        public processRequestResponse(GPDSDocumentResponse GPDSDocumentResponse) {
            this.GPDSDocumentResponse = GPDSDocumentResponse;
        }
    }

    /// <summary>
    /// ConfigurationName is the contract name that the host program's endpoint configuration must
    /// use, because ClientBase looks up the endpoint by this name.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSDocumentService", ConfigurationName="GPDSDocumentService.GPDSDocumentServicePortType")]
    public interface GPDSDocumentServicePortType {

        /// <summary>
        /// Every request is sent with the action processRequest; ReplyAction "*" accepts a reply
        /// whatever its action, and SupportFaults=true lets the XmlSerializer handle fault details
        /// as well.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="processRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        processRequestResponse processRequest(processRequestRequest request);
    }

    public partial class GPDSDocumentServicePortTypeClient : System.ServiceModel.ClientBase<GPDSDocumentServicePortType>, GPDSDocumentServicePortType {

        /// <summary>
        /// ClientBase's parameterless constructor takes the endpoint from configuration by the
        /// contract's ConfigurationName and fails if more than one endpoint for that contract is
        /// configured.
        /// </summary>
        public GPDSDocumentServicePortTypeClient() {
        }

        /// <summary>
        /// Explicit interface implementation: the message-level call can only be reached through
        /// the interface, which keeps the public surface to the body-level overload below.
        /// </summary>
        processRequestResponse GPDSDocumentServicePortType.processRequest(processRequestRequest request) {
            return base.Channel.processRequest(request);
        }

        /// <summary>
        /// Wraps the body in a processRequestRequest, calls through the interface so the message
        /// reaches base.Channel, and returns only the response body; transport errors and SOAP
        /// faults come out as exceptions from the channel.
        /// </summary>
        public GPDSDocumentResponse processRequest(GPDSDocumentRequest GPDSDocumentRequest) {
            return ((GPDSDocumentServicePortType)(this)).processRequest(new processRequestRequest(GPDSDocumentRequest)).GPDSDocumentResponse;
        }
    }
}
