using System.ServiceModel;

namespace Fenvato.Printing
{
    /// <summary>
    /// Trace data the print manager service sends to a data scope.
    /// </summary>
    [ServiceContract]
    public interface IDatascopeNotifyService
    {
        [OperationContract(IsOneWay = true)]
        void NotifyToDataScope(TraceData e);
    }
}
