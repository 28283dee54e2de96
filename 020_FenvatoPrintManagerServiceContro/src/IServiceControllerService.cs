/*
 * Declares a WCF contract for starting, pausing, resuming, stopping and querying a Windows
 * service, whose failures can reach the client as typed faults.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceProcess;

namespace Fenvato.PrintManager.ServiceControllerWcfService
{
    /// <summary>
    /// Fault payload: a serializable data contract rather than an Exception, carried to clients
    /// inside FaultException&lt;ServiceFaultException&gt;.
    /// </summary>
    [DataContract]
    public class ServiceFaultException
    {
        [DataMember]
        public string ErrorDetails { get; set; }
    }

    [ServiceContract]
    public interface IServiceController
    {
        [OperationContract]
        [FaultContract(typeof(ServiceFaultException))]
        void Start(string serviceName);

        /// <summary>
        /// Only Start takes a service name; this and the later operations take none.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceFaultException))]
        void Pause();

        [OperationContract]
        [FaultContract(typeof(ServiceFaultException))]
        void Resume();

        [OperationContract]
        [FaultContract(typeof(ServiceFaultException))]
        void Stop();

        [OperationContract]
        [FaultContract(typeof(ServiceFaultException))]
        ServiceControllerStatus CheckServiceStatus();
    }
}
