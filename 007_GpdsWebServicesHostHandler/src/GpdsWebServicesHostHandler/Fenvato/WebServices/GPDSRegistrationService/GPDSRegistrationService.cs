/*
 * The caller fills a GPDSRegistrationRequest whose Task holds an Operation and a ClientInformation
 * registration. GPDSRegistrationServicePortTypeClient.processRequest wraps that request in
 * processRequestRequest, sends it over the WCF channel for GPDSRegistrationServicePortType, and
 * returns the GPDSRegistrationResponse taken from processRequestResponse. The response Task holds
 * only an Operation, whose action and status attributes report the outcome. Each message type
 * derives from this namespace's own BusinessModel, so every setter stores its value and raises
 * PropertyChanged. These types reuse names from the document service but belong to another CLR
 * namespace and map to other XML namespaces, so instances of the two sets cannot be swapped.
 */
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSRegistrationService {
    using System.Xml.Serialization;

    // The GPDS registration service contract, client and the message types the handler fills.
    // processRequest is SOAP document/literal bare with XmlSerializer types; the client's endpoint
    // comes from the host program's configuration.

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/BusinessModel")]
    public abstract partial class BusinessModel : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Raised by each setter below once the field holds the new value, including when the value
        /// did not change.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event into a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/SOAResponse")]
    public abstract partial class SOAResponse : BusinessModel {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService", IsNullable=false)]
    public partial class GPDSRegistrationRequest : BusinessModel {
        /// <summary>
        /// Backing fields for the request root; Task and errorSummary are child elements, while
        /// version and bdmVersion are attributes.
        /// </summary>
        private GPDSRegistrationRequestTask taskField;
        private string errorSummaryField;
        private string versionField;
        private string bdmVersionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSRegistrationRequestTask Task { get { return this.taskField; } set { this.taskField = value; this.RaisePropertyChanged("Task"); } }

        /// <summary>
        /// errorSummary is a plain string element placed after Task because of its Order of 1; when
        /// null it is not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorSummary { get { return this.errorSummaryField; } set { this.errorSummaryField = value; this.RaisePropertyChanged("errorSummary"); } }

        /// <summary>
        /// Written as attributes of the root element and left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get { return this.versionField; } set { this.versionField = value; this.RaisePropertyChanged("version"); } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bdmVersion { get { return this.bdmVersionField; } set { this.bdmVersionField = value; this.RaisePropertyChanged("bdmVersion"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService")]
    public partial class GPDSRegistrationRequestTask : BusinessModel {
        private GPDSRegistrationOperation operationField;
        private GpdsClientRegistration clientInformationField;

        /// <summary>
        /// Operation is written first, followed by ClientInformation, which carries the
        /// registration details of the client.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSRegistrationOperation Operation { get { return this.operationField; } set { this.operationField = value; this.RaisePropertyChanged("Operation"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GpdsClientRegistration ClientInformation { get { return this.clientInformationField; } set { this.clientInformationField = value; this.RaisePropertyChanged("ClientInformation"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService", IsNullable=false)]
    public partial class GPDSRegistrationResponse : SOAResponse {
        /// <summary>
        /// Unlike the request, this derives from SOAResponse, which adds no members of its own
        /// here; Task is its only content.
        /// </summary>
        private GPDSRegistrationResponseTask taskField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSRegistrationResponseTask Task { get { return this.taskField; } set { this.taskField = value; this.RaisePropertyChanged("Task"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService")]
    public partial class GPDSRegistrationResponseTask : BusinessModel {
        private GPDSRegistrationOperation operationField;

        /// <summary>
        /// Operation is the response's only element, and the caller reads action and status on it
        /// to learn the result.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GPDSRegistrationOperation Operation { get { return this.operationField; } set { this.operationField = value; this.RaisePropertyChanged("Operation"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService/GPDSRegistrationOperation")]
    public partial class GPDSRegistrationOperation : BusinessModel {
        private GPDSRegistrationOperationAction actionField;
        private GPDSRegistrationOperationStatus statusField;

        /// <summary>
        /// Both are enum attributes, so XmlSerializer writes the enum member names, and a reply
        /// value that maps to no member makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPDSRegistrationOperationAction action { get { return this.actionField; } set { this.actionField = value; this.RaisePropertyChanged("action"); } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPDSRegistrationOperationStatus status { get { return this.statusField; } set { this.statusField = value; this.RaisePropertyChanged("status"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/spnrcas/document/gpds/gpds")]
    public partial class GpdsClientRegistration : BusinessModel {
        /// <summary>
        /// Backing fields in the element order given by the Order values on the properties below,
        /// from clientId at 0 to lastReferenced at 7.
        /// </summary>
        private string clientIdField;
        private int queueOrdinalField;
        private string proxyAddressField;
        private string processIdField;
        private string clientIpAddressField;
        private string clientPortNumberField;
        private long lifetimeField;
        private long lastReferencedField;

        /// <summary>
        /// clientId is the first element of the registration; a null value leaves the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string clientId { get { return this.clientIdField; } set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); } }

        /// <summary>
        /// queueOrdinal is an int, so it is always written, as 0 when left unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int queueOrdinal { get { return this.queueOrdinalField; } set { this.queueOrdinalField = value; this.RaisePropertyChanged("queueOrdinal"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string proxyAddress { get { return this.proxyAddressField; } set { this.proxyAddressField = value; this.RaisePropertyChanged("proxyAddress"); } }

        /// <summary>
        /// processId, clientIpAddress and clientPortNumber are strings, so a port such as 8080 goes
        /// out as the text "8080" exactly as the caller formatted it, and nothing here checks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string processId { get { return this.processIdField; } set { this.processIdField = value; this.RaisePropertyChanged("processId"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string clientIpAddress { get { return this.clientIpAddressField; } set { this.clientIpAddressField = value; this.RaisePropertyChanged("clientIpAddress"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string clientPortNumber { get { return this.clientPortNumberField; } set { this.clientPortNumberField = value; this.RaisePropertyChanged("clientPortNumber"); } }

        /// <summary>
        /// lifetime and lastReferenced are 64-bit integers written as decimal text; an unset value
        /// serializes as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long lifetime { get { return this.lifetimeField; } set { this.lifetimeField = value; this.RaisePropertyChanged("lifetime"); } }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long lastReferenced { get { return this.lastReferencedField; } set { this.lastReferencedField = value; this.RaisePropertyChanged("lastReferenced"); } }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequestRequest {

        /// <summary>
        /// With the contract unwrapped, this member is the SOAP body element; the request root is
        /// written under this name in the registration service namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService", Order=0)]
        public GPDSRegistrationRequest GPDSRegistrationRequest;

        /// <summary>
        /// Lets WCF create the message when it needs a default instance.
        /// </summary>
        public processRequestRequest() {
        }

        /// <summary>
        /// Used by the client's body-level processRequest to wrap the request it was given.
        /// </summary>
        public processRequestRequest(GPDSRegistrationRequest GPDSRegistrationRequest) {
            this.GPDSRegistrationRequest = GPDSRegistrationRequest;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processRequestResponse {

        /// <summary>
        /// The reply body must arrive as an element with this name in this namespace for the member
        /// to be filled.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService", Order=0)]
        public GPDSRegistrationResponse GPDSRegistrationResponse;

        public processRequestResponse() {
        }

        public processRequestResponse(GPDSRegistrationResponse GPDSRegistrationResponse) {
            this.GPDSRegistrationResponse = GPDSRegistrationResponse;
        }
    }

    /// <summary>
    /// The host program's endpoint configuration must name this contract by its ConfigurationName
    /// for the parameterless client to find it.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/GPDSRegistrationService", ConfigurationName="GPDSRegistrationService.GPDSRegistrationServicePortType")]
    public interface GPDSRegistrationServicePortType {

        /// <summary>
        /// Each call carries the action processRequest; ReplyAction "*" accepts any reply action,
        /// and SupportFaults=true routes fault details through the XmlSerializer as well.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="processRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        processRequestResponse processRequest(processRequestRequest request);
    }

    public partial class GPDSRegistrationServicePortTypeClient : System.ServiceModel.ClientBase<GPDSRegistrationServicePortType>, GPDSRegistrationServicePortType {

        /// <summary>
        /// The endpoint comes from configuration, and construction fails if the configuration holds
        /// more than one endpoint for this contract.
        /// </summary>
        public GPDSRegistrationServicePortTypeClient() {
        }

        /// <summary>
        /// Explicit interface implementation that hands the message to base.Channel, which
        /// ClientBase creates on first use.
        /// </summary>
        processRequestResponse GPDSRegistrationServicePortType.processRequest(processRequestRequest request) {
            return base.Channel.processRequest(request);
        }

        /// <summary>
        /// Wraps the request, calls through the interface, and returns only the response body;
        /// faults and transport errors surface as exceptions from the channel.
        /// </summary>
        public GPDSRegistrationResponse processRequest(GPDSRegistrationRequest GPDSRegistrationRequest) {
            return ((GPDSRegistrationServicePortType)(this)).processRequest(new processRequestRequest(GPDSRegistrationRequest)).GPDSRegistrationResponse;
        }
    }
}
