using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;

namespace Fenvato.PrintManager.Drivers
{
    /// <summary>
    /// Defines a MIRDriver class.
    /// </summary>
    public class MIRDriver : DriverBase
	{
		private string _uRI;

		[Category("MIR Specific")]
		[DisplayName("URI")]
		public string Uri
		{
			get { return _uRI; }
			set
			{
				_uRI = value;
                // Raised as dirty so that edits to the URI count as unsaved changes.
                this.RaisedPropertyChanged("Uri", true);
			}
		}

        /// <summary>
		/// Constructor for MIRDriver.
		/// </summary>
		public MIRDriver() : base()
		{
		}

        /// <summary>
        /// Constructor for MIRDriver having name, type, ordinal and executable
        /// as parameters
        /// </summary>
        /// <param name="executable">Exe Path</param>
        public MIRDriver(string executable) : base(string.Empty, Fenvato.PrintManager.Drivers.DriverType.MIR, string.Empty, executable, false)
        {
        }

        /// <summary>
        /// Constructor for MIRDriver having name, type, ordinal, executable
        /// and uri as parameters.
        /// </summary>
        /// <param name="name">Device driver name</param>
        /// <param name="type">Driver Type</param>
        /// <param name="ordinal">Ordinal</param>
        /// <param name="executable">Exe Path</param>
        /// <param name="uri">Base Uri</param>
        public MIRDriver(string name, DriverType type, string ordinal, string executable, string uri)
			: base(name, type, ordinal, executable, false)
		{
			// The backing field is set directly, so building from the configuration raises no
			// change notification and does not mark the driver dirty.
			_uRI = uri;
		}
	}
}
