/*
 * Defines the action and status values of a registration operation as enums that XmlSerializer
 * reads and writes by member name, within the registration operation's XML namespace, so renaming
 * a member changes the text on the wire.
 */
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.GPDSRegistrationService {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.traveldocs.example/tds/serviceexchange/GPDSRegistrationService/GPDSRegistr" +
        "ationOperation")]
    public enum GPDSRegistrationOperationAction {
        
        /// <summary>
        /// Being first, this member has value 0, so an unset action field or
        /// default(GPDSRegistrationOperationAction) reads as REGISTER_CLIENT.
        /// </summary>
        REGISTER_CLIENT,
        
        REMOVE_REGISTRATION,
        
        GET_CLIENT,
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.traveldocs.example/tds/serviceexchange/GPDSRegistrationService/GPDSRegistr" +
        "ationOperation")]
    public enum GPDSRegistrationOperationStatus {
        
        /// <summary>
        /// As the zero value, NOTEXECUTED is what a status holds until some code assigns it.
        /// </summary>
        NOTEXECUTED,
        
        SUCCESS,
        
        DATA_NOT_FOUND,
        
        ERROR,
        
        INVALID_ACTION,
        
        INVALID_DATA,
        
        INVALID_KEY,
        
        INVALID_QUEUE_NUMBER,
    }
}
