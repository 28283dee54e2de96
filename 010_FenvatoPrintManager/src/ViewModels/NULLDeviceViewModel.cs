using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of Null device driver.
    /// </summary>
    public class NULLDeviceViewModel : DeviceDriverViewModel
    {
        #region ViewModel

        /// <summary>
        /// Gets the nul driver.
        /// </summary>
        /// <value>
        /// The nul driver.
        /// </value>
        public NULLDriver NULLDriver => this.DeviceDriver as NULLDriver;

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NULLDeviceViewModel"/> class.
        /// </summary>
        /// <param name="nullDriver">The nul driver.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public NULLDeviceViewModel(NULLDriver nullDriver, bool isNew = false)
            : base(nullDriver, isNew)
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

            // "NULL" marks this as the discard device section; besides its type it carries only an
            // ordinal and a driver.
            configurationElement.Key = "Type";
            configurationElement.Value = "NULL";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Ordinal";
            configurationElement.Value = this.NULLDriver.Ordinal;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Driver";
            configurationElement.Value = this.NULLDriver.DriverExecutable;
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

            // Only "Ordinal" is refreshed; the stored "Driver" value is kept even if
            // DriverExecutable changes.
            switch (collectionElement.Key)
            {
                case "Ordinal":
                    collectionElement.Value = this.NULLDriver.Ordinal;
                    break;
                default:
                    break;
            }
        }

    #endregion Methods
}
}
