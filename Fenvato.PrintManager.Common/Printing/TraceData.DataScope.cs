using System.Runtime.Serialization;
using Fenvato.PrintManager.Common;

namespace Fenvato.Printing
{
    /// <summary>
    /// The members of the trace record the data scope shows.
    /// </summary>
    public partial class TraceData
    {
        [DataMember]
        public TraceType TraceType { get; set; }

        /// <summary>
        /// The traced data: text (string) or binary (byte[]).
        /// </summary>
        [DataMember]
        public object Data { get; set; }
    }
}
