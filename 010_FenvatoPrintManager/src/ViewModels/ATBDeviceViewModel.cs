/*
 * Exposes an ATB driver to the print-manager UI and writes its settings into configuration
 * elements. The driver comes from the base class's DeviceDriver, and both configuration overrides
 * read every value from it at the moment they run. Serial port names are read from the system once
 * and then reused. The port command is enabled only while the driver has a port name.
 */
using System;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.ViewModels
{
    public class ATBDeviceViewModel : DeviceDriverViewModel
    {
        #region Public properties

        public ATBDriver ATBDriver
        {
            get
            {
                // `as` yields null when the base driver is not an ATBDriver, and the members below
                // that dereference this property would then throw NullReferenceException.
                return this.DeviceDriver as ATBDriver;
            }
        }

        private string[] _ports;
        public string[] Ports
        {

            get
            {
                // Port names are queried on the first read only, so ports added or removed later
                // are not listed by this instance.
                return _ports ?? (_ports = System.IO.Ports.SerialPort.GetPortNames());
            }
        }

        private RelayCommand _configurePortCommand;
        public RelayCommand ConfigurePortCommand
        {
            get
            {
                // Created once on first access, so every binding gets the same command instance.
                return _configurePortCommand ??
                    (_configurePortCommand = new RelayCommand(ExecuteConfigurePortCommand, CanExecuteConfigurePortCommand));
            }
        }

        #endregion

        #region Constructor

        public ATBDeviceViewModel(ATBDriver atbDriver, bool isNew = false)
            : base(atbDriver, isNew)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Add section into the configuration file
        /// </summary>
        /// <param name="configurationElementCollection"></param>
        protected override void AddSection(PrintManagerConfigurationElementCollection configurationElementCollection)
        {
            // A null collection is ignored and nothing is written.
            if (configurationElementCollection == null) return;

            // Create a new Configuration Element
            var newConfElement = new PrintManagerConfigurationElement();
            // Set type
            newConfElement.Key = "Type";
            newConfElement.Value = "ATB";
            // Add to collection
            configurationElementCollection.Add(newConfElement);

            // A fresh element is created for each key, so each key/value pair is added as its own
            // entry.
            newConfElement = new PrintManagerConfigurationElement();
            newConfElement.Key = "Ordinal";
            newConfElement.Value = this.ATBDriver.Ordinal;
            configurationElementCollection.Add(newConfElement);

            newConfElement = new PrintManagerConfigurationElement();
            newConfElement.Key = "Driver";
            newConfElement.Value = this.ATBDriver.DriverExecutable;
            configurationElementCollection.Add(newConfElement);

            newConfElement = new PrintManagerConfigurationElement();
            newConfElement.Key = "Port";
            // Joins six serial settings with a comma and a space. For example, COM1 at 9600 bps
            // with 8 data bits starts "COM1, 9600, 8, ", followed by parity, stop bits and flow
            // control.
            newConfElement.Value = this.ATBDriver.PortName + ", " + this.ATBDriver.BitsPerSecond + ", " + this.ATBDriver.DataBits + ", " + this.ATBDriver.Parity + ", "
                                   + this.ATBDriver.StopBits + ", " + this.ATBDriver.FlowControl;
            configurationElementCollection.Add(newConfElement);
        }

        /// <summary>
        /// Update section into the configuration file
        /// </summary>
        /// <param name="collectionElement"></param>
        protected override void UpdateSection(PrintManagerConfigurationElement collectionElement)
        {
            if (collectionElement == null) return;
            // Only the Port and Ordinal keys are refreshed; Type, Driver and any other key keep
            // their stored value.
            switch (collectionElement.Key)
            {
                case "Port":
                    // Same six fields as in AddSection, joined with a bare comma and no space.
                    collectionElement.Value = this.ATBDriver.PortName + ","
                                              + this.ATBDriver.BitsPerSecond + ","
                                              + this.ATBDriver.DataBits + ","
                                              + this.ATBDriver.Parity + ","
                                              + this.ATBDriver.StopBits + ","
                                              + this.ATBDriver.FlowControl;
                    break;
                case "Ordinal":
                    collectionElement.Value = this.ATBDriver.Ordinal;
                    break;

            }
        }
        #endregion

        #region Private methods

        private void ExecuteConfigurePortCommand(object parameter)
        {
        }

        private bool CanExecuteConfigurePortCommand(object parameter)
        {
            // The command is enabled only when the driver's port name is neither null nor empty.
            return !String.IsNullOrEmpty(this.ATBDriver.PortName);
        }
        #endregion
    }
}
