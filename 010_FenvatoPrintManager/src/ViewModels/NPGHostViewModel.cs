/*
 * Wraps an NPGHostHandler for the UI and maps it to configuration entries. AddSection writes five
 * entries for a new host section, and UpdateSection refreshes one existing entry in place. Only
 * ClientID is kept in step with the handler on update; the other entries keep whatever values they
 * already hold.
 */
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Hosts;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of NPG Host handler.
    /// </summary>
    public class NPGHostViewModel : HostHandlerViewModel
    {
        #region ViewModel

        /// <summary>
        /// Gets the NPG host handler.
        /// </summary>
        /// <value>
        /// The NPG host handler.
        /// </value>
        public NPGHostHandler NPGHostHandler => this.HostHandler as NPGHostHandler;

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NPGHostViewModel"/> class.
        /// </summary>
        /// <param name="npgHostHandler">The npg host handler.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public NPGHostViewModel(NPGHostHandler npgHostHandler, bool isNew = false)
            : base(npgHostHandler, isNew)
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
            // A null collection is ignored, and nothing is added.
            if (configurationElementCollection == null)
            {
                return;
            }

            PrintManagerConfigurationElement configurationElement = new PrintManagerConfigurationElement();

            configurationElement.Key = "Type";
            // The first entry is the fixed Type marker "NPG", which is not taken from the handler.
            configurationElement.Value = "NPG";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "ClientID";
            // ClientID and Assembly are read through the NPGHostHandler cast. If the wrapped
            // handler is of another type, the cast gives null and this read throws after the Type
            // entry has already been added.
            configurationElement.Value = this.NPGHostHandler.ClientID;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Assembly";
            configurationElement.Value = this.NPGHostHandler.Assembly;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Service Address";
            // The two service address entries are created with empty values and are not read from
            // the handler. UpdateSection has no case for them, so they keep whatever value they
            // are later given.
            configurationElement.Value = string.Empty;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Alternate Service Address";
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

            // Keys are matched exactly, so "ClientID" must stay spelled as in AddSection. Every
            // other key, including Type, Assembly and both addresses, goes to default and is left
            // unchanged.
            switch (collectionElement.Key)
            {
                case "ClientID":
                    collectionElement.Value = this.NPGHostHandler.ClientID;
                    break;

                default:
                    break;
            }
        }

        #endregion Methods
    }
}
