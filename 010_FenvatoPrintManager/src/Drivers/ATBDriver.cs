/*
 * Holds the serial-port settings of an ATB device driver as six string properties that a property
 * grid edits, each tagged with a converter and grouped under Port Settings. Every setter stores
 * the value and then calls RaisedPropertyChanged with the property name and true. The full
 * constructor fills these properties from one comma-separated port string. Each parsed field
 * therefore passes through its setter and raises the same notification as a grid edit.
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
	/// Defines a ATBDriver class.
	/// </summary>
	public class ATBDriver : DriverBase
	{
		/// <summary>
		/// Values are kept as raw text; nothing in this class parses or range-checks them.
		/// </summary>
		private string _portName;
		private string _bitsPerSecond;
		private string _dataBits;
		private string _parity;
		private string _stopBits;
		private string _flowControl;

		[TypeConverter(typeof(PortNamePropertyGridConverter))]
		[Category("Port Settings")]
		[DisplayName("Port Name")]
		public string PortName
		{
			get { return _portName; }
			set
			{
				_portName = value;
                this.RaisedPropertyChanged("PortName", true);
			}
		}

		[DisplayName("Bits Per Second")]
		[TypeConverter(typeof(BaudRatePropertyGridConvertor))]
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
		[TypeConverter(typeof(StopBitPropertyGridConvertor))]
		[DisplayName("Stop Bits")]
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
		/// Constructor for ATBDriver.
		/// </summary>
		public ATBDriver() : base()
		{
		}

        /// <summary>
        /// Builds an ATB-typed driver with an empty name and ordinal, so only the executable path
        /// is known.
        /// </summary>
        public ATBDriver(string executable)
            : base(string.Empty, Fenvato.PrintManager.Drivers.DriverType.ATB, string.Empty, executable, false)
        {
        }

		/// <summary>
		/// Constructor for ATBDriver having name, type, ordinal, executable and port
		/// as parameters.
		/// </summary>
		/// <param name="name">Device driver name</param>
		/// <param name="type">Driver Type</param>
		/// <param name="ordinal">Ordinal</param>
		/// <param name="executable">Exe Path</param>
		/// <param name="port"></param>
		public ATBDriver(string name, DriverType type, string ordinal, string executable, string port)
			: base(name, type, ordinal, executable,false)
		{
			// A null port leaves all six settings at null. An empty string still splits into one
			// empty field, so PortName becomes an empty string.
			if (port != null)
			{
				char[] separator = { ',' };
				string[] portDetails = port.Split(separator);
				// Fields map by position after trimming: "COM1, 9600, 8, None, 1, None" sets
				// PortName "COM1", BitsPerSecond "9600", DataBits "8", Parity "None", StopBits "1"
				// and FlowControl "None". With fewer than six fields the later settings stay null,
				// and fields past the sixth match no case and are dropped.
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
