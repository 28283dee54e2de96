/*
 * Declares the status codes, serial port configuration and two-byte holder that the serial driver
 * shares; the codes are grouped by numeric range, and the configuration uses the System.IO.Ports
 * enums directly.
 */
using System.IO.Ports;
using System.Runtime.CompilerServices;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.OPTATDriver
{
	/// <summary>
	/// Codes fall into ranges by stage: below 1000 general, 1000s port setup, 2000s writing, 3000s
	/// reading, 4000s thread waiting, so a new code belongs in the range of its stage.
	/// </summary>
	enum PortDerivedResponse
	{
		NO_SIGNIFICANT_ERROR = 0,			// No Significant Error
		SYSTEM_RESOURCES_EXHAUSTED = 5,			// System Resources Exhausted	
		INCORRECT_CALL_TO_ROUTINE = 40,			// Incorrect Call to Routine
		GLOBAL_ALLOC_FAIL = 1000,
		NO_STX = 1001,
		LOAD_TABLE_ERROR = 1002,
		DROP_TABLE_ERROR = 1003,
		CREATE_FILE_ERROR = 1004,
		SETUP_COMM_ERROR = 1005,
		SET_COMM_MASK_ERROR = 1006,
		WAIT_COMM_EVENT_ERROR = 1007,
		GET_COMM_STATE_ERROR = 1008,
		GET_COMM_TIMEOUTS_ERROR = 1009,
		BUILD_COMM_DCB_ERROR = 1010,
		SET_COMM_STATE_ERROR = 1011,
		SET_COMM_TIMEOUTS_ERROR = 1012,
		WAIT_PORT_ERROR = 1013,
		COMM_MODEM_STATUS_ERROR = 1014,
		PURGE_COMM_ERROR = 2000,
		WRITE_PORT_ERROR = 2001,
		WRITE_PORT_ON_DATA_ERROR = 2002,
		WRITE_PORT_DATA_TIMEOUT = 2003,
		WRITE_ACK_ERROR = 2004,
		WRITE_ACK_TIMEOUT = 2005,
		WRITE_ACK_CTS_LOW = 2006,
		WRITE_NAK_ERROR = 2007,
		WRITE_NAK_TIMEOUT = 2008,
		WRITE_NAK_CTS_LOW = 2009,
		READ_PORT_ERROR = 3000,
		READ_PORT_ON_DATA_ERROR = 3001,
		READ_PORT_SHORT_ON_DATA = 3002,
		READ_PORT_FOR_STX_ERROR = 3003,
		READ_PORT_FOR_STX_TIMEOUT = 3004,
		READ_PORT_NOT_STX = 3005,
		READ_PORT_FOR_DATA_ERROR = 3006,
		READ_PORT_FOR_ETB_ETX_TIMEOUT = 3007,
		READ_PORT_FOR_LRC_ERROR = 3008,
		READ_PORT_FOR_LRC_TIMEOUT = 3009,
		READ_PORT_BAD_LRC = 3010,
		READ_PORT_ACK_ONLY = 3011,
		READ_PORT_NAK_ONLY = 3012,
		BUFFER_TOO_SMALL = 3013,
		BUFFER_FULL_BEFORE_LRC = 3014,
		IO_OPERATION_ABORTED = 3015,
		READ_PORT_XOFF = 3016,
		READ_PORT_XON = 3017,
		PRT_SWITCHED_OFF = 3018,
		UNEXPECTED_ZERO_THREAD_ID = 4000,
		THREAD_NOT_RESPONDED_WITHIN_TIMEOUT = 4001,
	};

	/// <summary>
	/// Field types match the settings System.IO.Ports.SerialPort takes; as a struct it is copied on
	/// assignment, so changes to a copy leave the original unchanged.
	/// </summary>
	public struct PortSetting
	{
		public string		sPortName;
		public int			iBaudRate;
		public int			iDataBits;
		public StopBits		stopBits;
		public Parity		parity;
		public Handshake	handshake;
	};

	/// <summary>
	/// Both bytes default to zero when the struct is created without initialisation.
	/// </summary>
	struct LastBytes
	{
		public byte		bPenultimate;
		public byte		bLRC;
	}
}
