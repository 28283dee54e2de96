using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Fenvato.Printing
{
    /// <summary>
    /// A configured device as the status window lists it.
    /// </summary>
    [DataContract]
    public class ConfiguredDevices : INotifyPropertyChanged
    {
        private string _status;
        private int _processCount;
        private string _selectedHostAssociation;

        public ConfiguredDevices()
        {
            HostAssociation = new Dictionary<string, string>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public int Ordinal { get; set; }

        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Jobs handled since the list was loaded.
        /// </summary>
        [DataMember]
        public int ProcessCount
        {
            get { return _processCount; }
            set
            {
                _processCount = value;
                OnPropertyChanged("ProcessCount");
            }
        }

        /// <summary>
        /// The device's association on each host, keyed by host name.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> HostAssociation { get; set; }

        /// <summary>
        /// The association on the host selected in the window.
        /// </summary>
        [DataMember]
        public string SelectedHostAssociation
        {
            get { return _selectedHostAssociation; }
            set
            {
                _selectedHostAssociation = value;
                OnPropertyChanged("SelectedHostAssociation");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
