/*
 * Wraps an ITINDriver for the UI, adds the names of the installed Windows printers as a choice
 * list, and maps the driver's settings to and from configuration entries. AddSection writes a full
 * set of thirteen key/value entries for a new section, starting with a fixed Type marker.
 * UpdateSection refreshes one existing entry at a time, choosing the driver property by the
 * entry's key. Both methods read the driver through the ITINDriver cast, so the wrapped driver has
 * to be of that type.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Drivers;

namespace Fenvato.PrintManager.ViewModels
{
    /// <summary>
    /// ViewModel representation of ITIN device driver.
    /// </summary>
    public class ITINDeviceViewModel : DeviceDriverViewModel
    {
        #region Fields

        /// <summary>
        /// Printers in the system.
        /// </summary>
        private List<string> _Printers;

        #endregion Fields

        #region ViewModel

        /// <summary>
        /// Gets the ITIN driver.
        /// </summary>
        /// <value>
        /// The ITIN driver.
        /// </value>
        public ITINDriver ITINDriver => this.DeviceDriver as ITINDriver;

        /// <summary>
        /// Gets the printers.
        /// </summary>
        /// <value>
        /// The printers.
        /// </value>
        public List<string> Printers
        {
            // The list is built on the first read and cached in _Printers, and later reads return
            // the same list object. Printers added or removed in Windows after that first read are
            // not reflected until a new view model is created.
            get
            {
                // If no printers are installed, the list stays empty but non-null, so the printers
                // are not enumerated again on later reads.
                if (this._Printers == null)
                {
                    this._Printers = new List<string>();

                    // PrinterSettings.InstalledPrinters yields the name of each printer installed
                    // on the machine, and each name is copied into a List<string> for binding.
                    foreach (string printername in PrinterSettings.InstalledPrinters)
                    {
                        this._Printers.Add(printername);
                    }
                }
                return this._Printers;
            }
        }

        #endregion ViewModel

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ITINDeviceViewModel"/> class.
        /// </summary>
        /// <param name="itineraryDriver">The itinerary driver.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public ITINDeviceViewModel(ITINDriver itineraryDriver, bool isNew = false)
            : base(itineraryDriver, isNew)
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
            // A null collection is ignored without error, and nothing is written.
            if (configurationElementCollection == null)
            {
                return;
            }

            PrintManagerConfigurationElement configurationElement = new PrintManagerConfigurationElement();

            configurationElement.Key = "Type";
            // The Type value is a fixed literal, not read from the driver. UpdateSection has no
            // case for it, so it keeps the value written here.
            configurationElement.Value = "ITINERARY";
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Ordinal";
            // From here on every value comes from the ITINDriver cast. If the wrapped driver is
            // not an ITINDriver, the cast yields null and this read throws after the Type entry
            // has already been added.
            configurationElement.Value = this.ITINDriver.Ordinal;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Driver";
            // Driver is written only here. UpdateSection has no Driver case, so a later change to
            // DriverExecutable is not carried into an existing entry.
            configurationElement.Value = this.ITINDriver.DriverExecutable;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Windows Printer";
            configurationElement.Value = this.ITINDriver.WindowsPrinter;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "DefaultPrinter";
            configurationElement.Value = this.ITINDriver.UseDefaultPrinter;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "IgnoreLineFeeder";
            configurationElement.Value = this.ITINDriver.IgnoreLineFeeder;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Lines Per Page";
            // These settings are stored as text through ToString. UpdateSection repeats the same
            // conversion, so both paths produce the same strings for the same driver state.
            configurationElement.Value = this.ITINDriver.LinesPerPage.ToString();
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Top Margin";
            configurationElement.Value = this.ITINDriver.TopMargin.ToString();
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Left Margin";
            configurationElement.Value = this.ITINDriver.LeftMargin.ToString();
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Characters Per Line";
            configurationElement.Value = this.ITINDriver.CharactersPerLine.ToString();
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Font Name";
            configurationElement.Value = this.ITINDriver.FontName;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Font Size";
            configurationElement.Value = this.ITINDriver.FontSize;
            configurationElementCollection.Add(configurationElement);

            configurationElement = new PrintManagerConfigurationElement();
            configurationElement.Key = "Line Spacing";
            // Line Spacing is the last of thirteen entries. UpdateSection matches eleven of these
            // keys and leaves Type and Driver untouched.
            configurationElement.Value = this.ITINDriver.LineSpacing.ToString();
            configurationElementCollection.Add(configurationElement);
        }

        /// <summary>
        /// Updates the section.
        /// </summary>
        /// <param name="collectionElement">The collection element.</param>
        protected override void UpdateSection(PrintManagerConfigurationElement collectionElement)
        {
            // Rewrites the value of a single existing entry from the driver's current state. A
            // null element is ignored.
            if (collectionElement == null)
            {
                return;
            }

            // Keys are compared exactly, case and spaces included, so each case string must stay
            // identical to the key written in AddSection. For example, an entry keyed "Top Margin"
            // gets TopMargin.ToString(), while one keyed "TopMargin" would fall to default and
            // keep its old value.
            switch (collectionElement.Key)
            {
                case "Windows Printer":
                    collectionElement.Value = this.ITINDriver.WindowsPrinter;
                    break;

                case "Ordinal":
                    collectionElement.Value = this.ITINDriver.Ordinal;
                    break;

                case "DefaultPrinter":
                    collectionElement.Value = this.ITINDriver.UseDefaultPrinter;
                    break;

                case "IgnoreLineFeeder":
                    collectionElement.Value = this.ITINDriver.IgnoreLineFeeder;
                    break;

                case "Lines Per Page":
                    collectionElement.Value = this.ITINDriver.LinesPerPage.ToString();
                    break;

                case "Top Margin":
                    collectionElement.Value = this.ITINDriver.TopMargin.ToString();
                    break;

                case "Left Margin":
                    collectionElement.Value = this.ITINDriver.LeftMargin.ToString();
                    break;

                case "Characters Per Line":
                    collectionElement.Value = this.ITINDriver.CharactersPerLine.ToString();
                    break;

                case "Font Name":
                    collectionElement.Value = this.ITINDriver.FontName;
                    break;

                case "Font Size":
                    collectionElement.Value = this.ITINDriver.FontSize;
                    break;

                case "Line Spacing":
                    collectionElement.Value = this.ITINDriver.LineSpacing.ToString();
                    break;

                // Type, Driver and any unrecognised keys end up here and are left unchanged.
                default:
                    break;
            }
        }

        #endregion Methods
    }
}
