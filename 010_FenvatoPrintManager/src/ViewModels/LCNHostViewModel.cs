using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Hosts;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of LCN Host handler.
    /// </summary>
    public class LCNHostViewModel : HostHandlerViewModel
    {
        #region ViewModel

        /// <summary>
        /// Gets the LCN host handler.
        /// </summary>
        /// <value>
        /// The LCN host handler.
        /// </value>
        public LCNHostHandler LCNHostHandler => this.HostHandler as LCNHostHandler;

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LCNHostViewModel"/> class.
        /// </summary>
        /// <param name="lcnHostHandler">The lcn host handler.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public LCNHostViewModel(LCNHostHandler lcnHostHandler, bool isNew = false)
            : base(lcnHostHandler, isNew)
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

            // "LCN" marks this section as an LCN host link.
            configurationElement.Key = "Type";
            configurationElement.Value = "LCN";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "ClientID";
            configurationElement.Value = this.LCNHostHandler.ClientID;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Assembly";
            configurationElement.Value = this.LCNHostHandler.Assembly;
            configurationElementCollection.Add(configurationElement);

            // The address list is always written empty here, and UpdateSection never touches it,
            // so any addresses later placed in it are kept on update.
            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Config Server Address List";
            configurationElement.Value = string.Empty;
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

            // Only "ClientID" follows the handler; "Type", "Assembly" and the address list keep
            // their stored values. The key must match exactly, including case.
            switch (collectionElement.Key)
            {
                case "ClientID":
                    collectionElement.Value = this.LCNHostHandler.ClientID;
                    break;

                default:
                    break;
            }
        }

        #endregion Methods
    }
}
