/*
 * PasswordMaintenanceServicePortTypeClient.processRequest takes a
 * PasswordMaintenanceServiceRequest, wraps it in processRequestRequest, and sends it over the WCF
 * channel for PasswordMaintenanceServicePortType. It then returns the
 * PasswordMaintenanceServiceResponse taken from processRequestResponse. A request carries a
 * requests array, where each item pairs a requestor with an array of passwordOperations;
 * PasswordMaintenanceResultItem carries a success flag. The message types with properties derive
 * from BusinessModel, so each setter raises PropertyChanged after storing its value.
 */
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    // The password maintenance service contract, client and the message types the handler fills or
    // reads that the generated files beside this one do not hold, and the types those files name
    // without defining (empty: nothing here reads or writes them). processRequest is SOAP
    // document/literal bare with XmlSerializer types; the client's endpoint comes from the host
    // program's configuration.

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/SOAResponse")]
    public abstract partial class SOAResponse : BusinessModel {
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService", IsNullable=false)]
    public partial class PasswordMaintenanceServiceRequest : BusinessModel {
        /// <summary>
        /// Backing array for the request items; the property below exposes this same array with no
        /// copy.
        /// </summary>
        private PasswordMaintenanceRequestItem[] requestsField;

        /// <summary>
        /// Because the element is named directly on an array property, each item is written as its
        /// own requests element under the root, with no wrapping element, and a null array writes
        /// nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("requests", Order=0)]
        public PasswordMaintenanceRequestItem[] requests { get { return this.requestsField; } set { this.requestsField = value; this.RaisePropertyChanged("requests"); } }
    }

    // The response element sits in the service namespace (Mono's client reads it from XmlRoot).
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService", IsNullable=false)]
    public partial class PasswordMaintenanceServiceResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService")]
    public partial class PasswordMaintenanceRequestItem : BusinessModel {
        /// <summary>
        /// Fields behind the requestor element and the list of operations for one request item.
        /// </summary>
        private Requestor requestorField;
        private PasswordMaintenanceRequestItemPasswordOperations[] passwordOperationsField;

        /// <summary>
        /// requestor is written before the operations of the same item because of the Order values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Requestor requestor { get { return this.requestorField; } set { this.requestorField = value; this.RaisePropertyChanged("requestor"); } }

        /// <summary>
        /// Each array entry becomes a separate passwordOperations element inside the item, with no
        /// wrapper, in the array's order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("passwordOperations", Order=1)]
        public PasswordMaintenanceRequestItemPasswordOperations[] passwordOperations { get { return this.passwordOperationsField; } set { this.passwordOperationsField = value; this.RaisePropertyChanged("passwordOperations"); } }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService")]
    public partial class PasswordMaintenanceResultItem : BusinessModel {
        private bool successField;

        /// <summary>
        /// success is a bool element, so it is always written and reads as false when left unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool success { get { return this.successField; } set { this.successField = value; this.RaisePropertyChanged("success"); } }
    }

    /// <summary>
    /// ConfigurationName is the contract name the host program's endpoint configuration must use
    /// for the parameterless client.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/PasswordMaintenanceService", ConfigurationName="PasswordMaintenanceService.PasswordMaintenanceServicePortType")]
    public interface PasswordMaintenanceServicePortType {

        /// <summary>
        /// Requests carry the action processRequest; ReplyAction "*" accepts any reply action, and
        /// SupportFaults=true has fault details read by the XmlSerializer too.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="processRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        processRequestResponse processRequest(processRequestRequest request);
    }

    public partial class PasswordMaintenanceServicePortTypeClient : System.ServiceModel.ClientBase<PasswordMaintenanceServicePortType>, PasswordMaintenanceServicePortType {

        /// <summary>
        /// Reads the endpoint from configuration by the contract's ConfigurationName and fails if
        /// more than one endpoint for the contract is configured.
        /// </summary>
        public PasswordMaintenanceServicePortTypeClient() {
        }

        /// <summary>
        /// Explicit interface implementation that passes the message to base.Channel, so callers
        /// use the body-level overload below.
        /// </summary>
        processRequestResponse PasswordMaintenanceServicePortType.processRequest(processRequestRequest request) {
            return base.Channel.processRequest(request);
        }

        /// <summary>
        /// Wraps the request body, calls through the interface, and returns only the response body;
        /// faults and transport errors come out as exceptions from the channel.
        /// </summary>
        public PasswordMaintenanceServiceResponse processRequest(PasswordMaintenanceServiceRequest PasswordMaintenanceServiceRequest) {
            return ((PasswordMaintenanceServicePortType)(this)).processRequest(new processRequestRequest(PasswordMaintenanceServiceRequest)).PasswordMaintenanceServiceResponse;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/ErrorDetail")]
    public partial class ErrorDetail : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/ErrorSummary")]
    public partial class ErrorSummary : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/SupplementaryInfo")]
    public partial class SupplementaryInfo : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/StatusDetail")]
    public partial class StatusDetail : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/StatusSummary")]
    public partial class StatusSummary : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/Status")]
    public partial class Status : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/Result")]
    public partial class Result : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/serviceexchange/Context")]
    public partial class Context : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/browser/Ftrset")]
    public partial class Ftrset : BusinessModel { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Menu")]
    public partial class MenuContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Toolbar")]
    public partial class ToolbarContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Script")]
    public partial class ScriptCategory { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/Script")]
    public partial class ScriptContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessage")]
    public partial class MessageContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessage")]
    public partial class RequesterContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/properties/PromotionMessage")]
    public partial class SubscriberCategoryTransContent { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Resource")]
    public partial class ResourceType { }
}
