/*
 * Lists the password operations a maintenance request item can name; XmlSerializer writes each as
 * its member name.
 */
namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.traveldocs.example/tds/serviceexchange/PasswordMaintenanceService")]
    public enum PasswordMaintenanceRequestItemPasswordOperations {
        
        /// <summary>
        /// Value 0, so an unset operation reads as UPDATE_REQUESTOR_CREDENTIALS.
        /// </summary>
        UPDATE_REQUESTOR_CREDENTIALS,
        
        UPDATE_PROFILE_PASSWORDS,
        
        UPDATE_HOST_PASSWORDS,
        
        UPDATE_REQUESTOR_CREDENTIALS_NEW,
        
        CREATE_REQUESTOR_TEMP_CREDENTIALS,
    }
}
