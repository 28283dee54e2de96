using System.Windows.Forms;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of MIR device driver.
    /// </summary>
    public class MIRDeviceViewModel : DeviceDriverViewModel
    {
        #region Fields

        /// <summary>
        /// The browse command.
        /// </summary>
        private RelayCommand _browseCommand;

        #endregion Fields

        #region ViewModel

        /// <summary>
        /// Gets the MIR driver.
        /// </summary>
        /// <value>
        /// The MIR driver.
        /// </value>
        public MIRDriver MIRDriver => this.DeviceDriver as MIRDriver;

        /// <summary>
        /// Gets the browse command.
        /// </summary>
        /// <value>
        /// The browse command.
        /// </value>
        public RelayCommand BrowseCommand => this._browseCommand ?? (this._browseCommand = new RelayCommand(this.ExecuteBrowseCommand));

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MIRDeviceViewModel"/> class.
        /// </summary>
        /// <param name="mirDriver">The mir driver.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public MIRDeviceViewModel(MIRDriver mirDriver, bool isNew = false)
            : base(mirDriver, isNew)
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
            configurationElement.Value = "MIR";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Ordinal";
            configurationElement.Value = this.MIRDriver.Ordinal;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Driver";
            configurationElement.Value = this.MIRDriver.DriverExecutable;
            configurationElementCollection.Add(configurationElement);

            // "URI" holds the folder path, normally the one picked through BrowseCommand.
            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "URI";
            configurationElement.Value = this.MIRDriver.Uri;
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

            // Only "URI" and "Ordinal" are refreshed; "Type" and "Driver" keep their stored values
            // even if the driver's DriverExecutable changes.
            switch (collectionElement.Key)
            {
                case "URI":
                    collectionElement.Value = this.MIRDriver.Uri;
                    break;

                case "Ordinal":
                    collectionElement.Value = this.MIRDriver.Ordinal;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Executes the browse command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void ExecuteBrowseCommand(object parameter)
        {
            // Lets the user pick the MIR folder, starting from the folder currently configured.
            FolderBrowserDialog browserDialog = new FolderBrowserDialog();

            browserDialog.Description = Common.Common.Resources.Languages.Resources.INFO_MIR_DIRECTORY;
            // Seeding SelectedPath opens the dialog at the current Uri; an empty Uri gives the
            // dialog no starting folder.
            browserDialog.SelectedPath = this.MIRDriver.Uri;

            // Only OK changes Uri; cancelling or closing the dialog leaves the configured folder
            // as it was.
            if (browserDialog.ShowDialog() == DialogResult.OK)
            {
                this.MIRDriver.Uri = browserDialog.SelectedPath;
            }
        }

        #endregion Methods
    }
}
