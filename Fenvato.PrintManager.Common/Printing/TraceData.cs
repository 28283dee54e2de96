using System.Runtime.Serialization;

namespace Fenvato.Printing
{
    /// <summary>
    /// One traced piece of data of a device. Partial, so the data scope's members can be added in
    /// a file of their own.
    /// </summary>
    [DataContract]
    public partial class TraceData
    {
        /// <summary>
        /// Ordinal of the device the data belongs to.
        /// </summary>
        [DataMember]
        public int DeviceOrdinal { get; set; }
    }
}
