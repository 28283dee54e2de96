/*
 * Holds serial-port settings, using System.IO.Ports enums for stop bits, parity and handshake.
 */
using System;
using System.IO.Ports;

namespace Fenvato.PrintManager.ApolloATBDriver {

	#region PortSetting

	public struct PortSetting {
		public String sPortName;
		public int iBaudRate;
		public int iDataBits;
		public StopBits stopBits;
		public Parity parity;
		public Handshake handshake;
	}

	#endregion
}
