using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Fenvato.Printing
{
    /// <summary>
    /// A configured host as the status window lists it.
    /// </summary>
    [DataContract]
    public class HostConnection : INotifyPropertyChanged
    {
        private string _connectionStatus;

        public HostConnection()
        {
            OrdinalToGtid = new Dictionary<int, string>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// "LCN" or "GPDS".
        /// </summary>
        [DataMember]
        public string HostType { get; set; }

        [DataMember]
        public string ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                _connectionStatus = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConnectionStatus"));
            }
        }

        /// <summary>
        /// The host's association (GTID or queue) for each device ordinal.
        /// </summary>
        [DataMember]
        public Dictionary<int, string> OrdinalToGtid { get; set; }
    }
}
