/*
 * Holds the settings of an OPTAT device driver for a property grid. These are a form-feed flag,
 * shown through a boolean converter under OPTAT Specific, and six serial-port strings under Port
 * Settings. Each setter stores the value and then calls RaisedPropertyChanged with the property
 * name and true. The full constructor sets AppendFormFeed first and then fills the port settings
 * from one comma-separated string. Every value therefore passes through its setter and raises the
 * same notification as a grid edit.
 */
using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;
using System;
using Fenvato.PrintManager;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.Drivers
{
	/// <summary>
	/// Defines a OPTATDriver class.
	/// </summary>
	public class OPTATDriver : DriverBase
	{
		/// <summary>
		/// Port values are stored as raw text; nothing here parses or range-checks them.
		/// </summary>
		private string _portName;
		private string _bitsPerSecond;
		private string _dataBits;
		private string _parity;
		private string _stopBits;
		private string _flowControl;
		/// <summary>
		/// This is kept as a string even though the grid shows it through a boolean converter; this
		/// class never parses it.
		/// </summary>
		private string _appendFormFeed;

		[Category("OPTAT Specific")]
		[DisplayName("Append Form Feed")]
		[TypeConverter(typeof(BooleanPropertyGridConverter))]
		public string AppendFormFeed
		{
			get { return _appendFormFeed; }
			set
			{
				_appendFormFeed = value;
                this.RaisedPropertyChanged("AppendFormFeed", true);
			}
		}

		[DisplayName("Port Name")]
		[TypeConverter(typeof(PortNamePropertyGridConverter))]
		[Category("Port Settings")]
		public string PortName
		{
			get { return _portName; }
			set
			{
				_portName = value;
                this.RaisedPropertyChanged("PortName", true);
			}
		}

		[TypeConverter(typeof(BaudRatePropertyGridConvertor))]
		[DisplayName("Bits Per Second")]
		[Category("Port Settings")]
		public string BitsPerSecond
		{
			get { return _bitsPerSecond; }
			set
			{
				_bitsPerSecond = value;
                this.RaisedPropertyChanged("BitsPerSecond", true);
			}
		}

		[Category("Port Settings")]
		[DisplayName("Data Bits")]
		[TypeConverter(typeof(DataBitsPropertyGridConvertor))]
		public string DataBits
		{
			get { return _dataBits; }
			set
			{
				_dataBits = value;
                this.RaisedPropertyChanged("DataBits", true);
			}
		}

		[DisplayName("Parity")]
		[TypeConverter(typeof(ParityPropertyGridConvertor))]
		[Category("Port Settings")]
		public string Parity
		{
			get { return _parity; }
			set
			{
				_parity = value;
                this.RaisedPropertyChanged("Parity", true);
			}
		}

		[Category("Port Settings")]
		[DisplayName("Stop Bits")]
		[TypeConverter(typeof(StopBitPropertyGridConvertor))]
		public string StopBits
		{
			get { return _stopBits; }
			set
			{
				_stopBits = value;
                this.RaisedPropertyChanged("StopBits", true);
			}
		}

		[TypeConverter(typeof(FlowControlPropertyGridConvertor))]
		[DisplayName("Flow Control")]
		[Category("Port Settings")]
		public string FlowControl
		{
			get { return _flowControl; }
			set
			{
				_flowControl = value;
                this.RaisedPropertyChanged("FlowControl", true);
			}
		}

		/// <summary>
		/// Constructor for OPTATDriver.
		/// </summary>
		public OPTATDriver() : base()
		{
		}

        /// <summary>
        /// Constructor for OPTATDriver, initializing executable
        /// </summary>
        /// <param name="executable">The executable path</param>
        public OPTATDriver(string executable) 
            : base(string.Empty, Fenvato.PrintManager.Drivers.DriverType.OPTAT, string.Empty, executable, false)
        {
        }

		/// <summary>
		/// Constructor for OPTATDriver having name, type, ordinal, executable
		/// ,port and appendFormFeed as parameters.
		/// </summary>
		/// <param name="name">Device driver name</param>
		/// <param name="type">Driver Type</param>
		/// <param name="ordinal">Ordinal</param>
		/// <param name="executable">Exe Path</param>
		/// <param name="port"></param>
		/// <param name="appendFormFeed">Append form feed</param>
		public OPTATDriver(string name, DriverType type, string ordinal, string executable,
			string port, string appendFormFeed)
			: base(name, type, ordinal, executable, false)
		{
			// This is assigned whatever the port is, so it is set even when port is null.
			AppendFormFeed = appendFormFeed;
			// A null port leaves the six port settings null. An empty string splits into one empty
			// field and sets PortName to an empty string.
			if (port != null)
			{
				char[] separator = { ',' };
				string[] portDetails = port.Split(separator);
				// Parts map by position after trimming: "COM2,19200,7,Even,2,Hardware" sets
				// PortName "COM2", BitsPerSecond "19200", DataBits "7", Parity "Even", StopBits
				// "2" and FlowControl "Hardware". Missing trailing parts leave those settings
				// null, and parts beyond the sixth fall through the switch unused.
				for (int i = 0; i < portDetails.Length; i++)
				{
					switch (i)
					{
						case 0:
							PortName = portDetails[i].Trim();
							break;
						case 1:
							BitsPerSecond = portDetails[i].Trim();
							break;
						case 2:
							DataBits = portDetails[i].Trim();
							break;
						case 3:
							Parity = portDetails[i].Trim();
							break;
						case 4:
							StopBits = portDetails[i].Trim();
							break;
						case 5:
							FlowControl = portDetails[i].Trim();
							break;
					}
				}
			}
		}
	}
}
