using System.IO.Ports;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of OPTAT device driver.
    /// </summary>
    public class OPTATDeviceViewModel : DeviceDriverViewModel
    {
        #region Fields

        /// <summary>
        /// List of ports.
        /// </summary>
        private string[] _ports;

        /// <summary>
        /// The configure port command.
        /// </summary>
        private RelayCommand _configurePortCommand;

        #endregion Fields

        #region ViewModel

        /// <summary>
        /// Gets the optat driver.
        /// </summary>
        /// <value>
        /// The optat driver.
        /// </value>
        public OPTATDriver OPTATDriver => this.DeviceDriver as OPTATDriver;

        /// <summary>
        /// Gets the ports.
        /// </summary>
        /// <value>
        /// The ports.
        /// </value>
        public string[] Ports => this._ports ?? (this._ports = SerialPort.GetPortNames());

        /// <summary>
        /// Gets the configure port command.
        /// </summary>
        /// <value>
        /// The configure port command.
        /// </value>
        public RelayCommand ConfigurePortCommand => this._configurePortCommand ?? (this._configurePortCommand = new RelayCommand(this.ExecuteConfigurePortCommand, this.CanExecuteConfigurePortCommand));

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OPTATDeviceViewModel"/> class.
        /// </summary>
        /// <param name="optatDriver">The optat driver.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public OPTATDeviceViewModel(OPTATDriver optatDriver, bool isNew = false)
            : base(optatDriver, isNew)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Adds the section.
        /// </summary>
        /// <param name="configurationElementCollection">The configuration element collection.</param>
        protected override void AddSection(PrintManagerConfigurationElementCollection configurationElementCollection)
        {
            // A null collection gives nowhere to write, so the method returns without adding
            // entries or raising an error.
            if (configurationElementCollection == null)
            {
                return;
            }

            PrintManagerConfigurationElement configurationElement = new PrintManagerConfigurationElement();

            configurationElement.Key = "Type";
            configurationElement.Value = "OPTAT";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Ordinal";
            configurationElement.Value = this.OPTATDriver.Ordinal;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Driver";
            configurationElement.Value = this.OPTATDriver.DriverExecutable;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Port";
            // The six serial settings are packed into one entry in the order port name, bits per
            // second, data bits, parity, stop bits, flow control, separated by a comma and a
            // space. For port COM1 at 9600 bps with 8 data bits, the value begins "COM1, 9600, 8,
            // ".
            configurationElement.Value = string.Format("{0}, {1}, {2}, {3}, {4}, {5}", this.OPTATDriver.PortName, this.OPTATDriver.BitsPerSecond, this.OPTATDriver.DataBits, this.OPTATDriver.Parity, this.OPTATDriver.StopBits, this.OPTATDriver.FlowControl);
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Append Form Feed";
            configurationElement.Value = this.OPTATDriver.AppendFormFeed;
            configurationElementCollection.Add(configurationElement);
        }

        /// <summary>
        /// Updates the section.
        /// </summary>
        /// <param name="collectionElement">The collection element.</param>
        protected override void UpdateSection(PrintManagerConfigurationElement collectionElement)
        {
            if (collectionElement == null)
            {
                return;
            }

            // Only "Port", "Append Form Feed" and "Ordinal" follow the driver; "Type" and "Driver"
            // keep their stored values.
            switch (collectionElement.Key)
            {
                case "Port":
                    // Rewrites the same six settings in the same order, separated by bare commas.
                    // For COM1 at 9600 bps with 8 data bits, the value begins "COM1,9600,8,".
                    collectionElement.Value = $"{this.OPTATDriver.PortName},{this.OPTATDriver.BitsPerSecond},{this.OPTATDriver.DataBits},{this.OPTATDriver.Parity},{this.OPTATDriver.StopBits},{this.OPTATDriver.FlowControl}";
                    break;

                case "Append Form Feed":
                    collectionElement.Value = this.OPTATDriver.AppendFormFeed;
                    break;

                case "Ordinal":
                    collectionElement.Value = this.OPTATDriver.Ordinal;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Executes the configure port command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void ExecuteConfigurePortCommand(object parameter)
        {
        }

        /// <summary>
        /// Determines whether this instance [can execute configure port command] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        private bool CanExecuteConfigurePortCommand(object parameter)
        {
            // The command counts as runnable only once a port name is set; a null or empty
            // PortName returns false.
            return !string.IsNullOrEmpty(this.OPTATDriver.PortName);
        }

        #endregion Methods
    }
}
