using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.OPTATDriver
{
    class SerialPortHandler : IDisposable
    {

        #region Private Fields

        private static readonly Fenvato.PrintManager.Logging.ILogger _logger = new Fenvato.PrintManager.Logging.Log4NetLoggingService().GetLogger("ATBDriverLog");
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte ETB = 0x17;
        private const int ATB_IER464_MAX = 2000;

        private SerialPort _comport;
        private bool _bError;


        // Block size in characters, derived from the write time-out.
        // This is based on allowing or a bit more time than the AT600 whilst 
        // reading and writing. Worse case AT600 is 0.5 of a second.
        private int SafeBlockSize
        {
            get
            {
                // Reduce the timeout by 50mSec for the last transmit wait.
                // As the Driver checks the DTR and CTS at 50mSec intervals
                int iTimeOut = _comport.WriteTimeout - 50;
                // The product is an int. With the 10000 ms WriteTimeout set in CreateSerialPort it
                // stays in range up to 115200 baud (9950 * 115200 = 1,146,240,000).
                iTimeOut *= _comport.BaudRate;
                // This is the block size in characters, recomputed on every read. At 9600 baud:
                // (10000 - 50) * 9600 / 10000 = 9552. A WriteTimeout of 50 ms or less gives zero
                // or less, and WriteData then sends nothing.
                return (iTimeOut / 10000);
            }
        }

        private long _iOutStandingBytes;
        private string _messagetoWrite;

        #endregion Private Fields

        #region Public Methods
        public bool CheckPortStatus()
        {
            _logger.Debug("Calling CheckPortStatus() method...");
            // All four must hold: port open, DSR and CTS raised by the printer, and our DTR
            // raised.
            bool result = _comport.IsOpen && _comport.DsrHolding && _comport.CtsHolding && _comport.DtrEnable;

            return result;
        }



        public void CreateSerialPort(string sPortName = "COM1", int iBaudRate = 9600, int iDataBits = 7, StopBits stopBits = StopBits.One, Parity parity = Parity.Odd, Handshake handshake = Handshake.RequestToSendXOnXOff)
        {
            _logger.Debug("Calling CreateSerialPort() method...");
            // Each single-byte read may wait up to 5 s. WriteTimeout also sets the block size
            // through SafeBlockSize.
            _comport = new SerialPort
            {
                PortName = sPortName,
                BaudRate = iBaudRate,
                DataBits = iDataBits,
                StopBits = stopBits,
                Parity = parity,
                ReadTimeout = 5000,
                WriteTimeout = 10000
            };
            _comport.Handshake = Handshake.RequestToSend;

            // Open the SerialPort object

            try
            {
                if (_comport.IsOpen)
                {
                    _comport.Close();
                }

                _comport.Open();
            }
            catch (Exception ex)
            {
                // A failed Open is only logged. The object is still built, and CheckPortStatus
                // then reports false because IsOpen is false.
                _logger.Error("Error CreateSerialPort() method... as ", ex);
            }

            // DtrEnable is part of CheckPortStatus, so writes need it set.
            _comport.DtrEnable = true;


            // Attach a method to be called when there 
            // is data waiting in the port's buffer.
            _comport.DataReceived += new SerialDataReceivedEventHandler(this.DataReceived);

            _comport.ErrorReceived += new SerialErrorReceivedEventHandler(this.SerialErrorReceivedHandler);
            _comport.PinChanged += new SerialPinChangedEventHandler(this.PinChanged);

        }

        //Event triggered when the state of the pin changes //
        private void PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            return;
        }

        // Event triggered when a received serial port error occurs.
        private void SerialErrorReceivedHandler(object sender, SerialErrorReceivedEventArgs e)
        {
            _logger.Debug("Calling SerialErrorReceivedHandler() method...");
            // The flag is set for every error type. The checks below only return.
            _bError = true;
            if (e.EventType == SerialError.Frame)
            {
                return;
            }

            if (e.EventType == SerialError.Overrun)
            {
                return;
            }

            if (e.EventType == SerialError.RXOver)
            {
                return;
            }

            if (e.EventType == SerialError.RXParity)
            {
                return;
            }

            // Ignore TXFULL - LACI recovery should be transparent to all.
            if (e.EventType == SerialError.TXFull)
            {
                return;
            }
        }

        ///////////////////////////////////////////////////////////////////////
        // Event Raised when data bytes are received
        ///////////////////////////////////////////////////////////////////////
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // We executed OnDataReceived 
            // Possibly someone has sent an ESC.
            if (!_comport.IsOpen)
            {
                return;
            }

            // SerialPort raises this on a secondary thread, so this read runs apart from the
            // caller's thread. The response is discarded here.
            ReadAtb();

        }

        public PortDerivedResponse ReadAtb()
        {
            _logger.Debug("Calling ReadAtb() method...");
            Byte[] bBuffer = new Byte[ATB_IER464_MAX];
            long lBuffer = bBuffer.Length;
            byte bLRC = 0x00;
            PortDerivedResponse response = PortDerivedResponse.NO_SIGNIFICANT_ERROR;
            if (lBuffer < 2)
            {
                return PortDerivedResponse.BUFFER_TOO_SMALL;
            }

            int iBytesRead = 0;
            try
            {
                // SerialPort.Read blocks up to ReadTimeout (5000 ms). A timeout throws and is
                // reported as READ_PORT_ERROR.
                iBytesRead = _comport.Read(bBuffer, 0, 1);
            }
            catch (Exception ex)
            {
                _logger.Error("Calling ReadAtb() method...", ex);
                return PortDerivedResponse.READ_PORT_ERROR;
            }

            // For ADB/ATB Logic, response of a byte that is not STX within the allocated timeout indicates
            // a serious communication error, which in the case of LACI MUST be logged as a hardware error 
            if (iBytesRead == 0)
            {
                return PortDerivedResponse.READ_PORT_FOR_STX_TIMEOUT;
            }

            // A lone ACK or NAK is a complete reply with no frame following.
            if (bBuffer[0] == ACK)
            {
                _logger.Debug("ACK received");
                return PortDerivedResponse.READ_PORT_ACK_ONLY;
            }
            else if (bBuffer[0] == NAK)
            {
                _logger.Debug("NAK received");
                return PortDerivedResponse.READ_PORT_NAK_ONLY;
            }
            else if (bBuffer[0] != STX)
            {
                return PortDerivedResponse.READ_PORT_NOT_STX; // Miss STX Err
            }


            // We are now Expecting the Good Block, with or without the ETB/ETX and BCC

            int i = 0;
            int iBytesReadthisTime;
            // A byte is read per pass into the same buffer from index 0, so the STX is overwritten
            // and the data starts at index 0. ETB does not end the loop; only ETX or the bound
            // does, which caps data at 1997 bytes.
            while (i < ATB_IER464_MAX - 3)    // Logic allows for max of 2000 bytes only - The LRC is added last, so we need another 2 bytes in the buffer for successful LRC check
            {
                iBytesReadthisTime = 0;
                try
                {
                    iBytesReadthisTime = _comport.Read(bBuffer, i, 1);
                }
                catch (Exception ex)
                {
                    _logger.Error("Error occured received as : ", ex);
                    // A failed read, including a read timeout, ends the frame read.
                    return PortDerivedResponse.READ_PORT_ERROR;
                }

                if (iBytesReadthisTime < 0)
                {
                    _logger.Error("No Bytes received. (READ_PORT_ERROR)");
                    response = PortDerivedResponse.READ_PORT_ERROR;

                }
                // For ADB/ATB Logic, response of a byte that is not ETB/ETX within the allocated timeout indicates
                // a serious communication error, which in the case of LACI MUST be logged as a hardware error 
                if (iBytesReadthisTime != 1)
                {
                    return PortDerivedResponse.READ_PORT_FOR_ETB_ETX_TIMEOUT;
                }

                // The XOR includes the terminating ETX.
                bLRC ^= bBuffer[i];
                // Test for ETX
                if (bBuffer[i] == ETX)
                {
                    break;
                }

                if (lBuffer == i)
                {
                    // Buffer full with no significant control byte
                    _logger.Debug("ReadAtb() method  PortDerivedResponse.BUFFER_FULL_BEFORE_LRC ");
                    return PortDerivedResponse.BUFFER_FULL_BEFORE_LRC;
                }
                i++;
            }

            // i excludes the ETX, so dataRead holds only the data bytes.
            byte[] dataRead = new byte[i];
            Array.Copy(bBuffer, 0, dataRead, 0, i);
            _logger.Debug("Read " + i + " bytes from "+ _comport.PortName +" at " + DateTime.Now.TimeOfDay);
            _logger.Debug(Common.Utilities.HexDump(dataRead));
            // An ACK goes back after every frame that ends in ETX or reaches the bound.
            SendAckAtb();

            return response;

        }

        private PortDerivedResponse SendAckAtb()
        {
            _logger.Debug("Calling SendAckAtb() method...");
            PortDerivedResponse retValue = PortDerivedResponse.NO_SIGNIFICANT_ERROR;
            byte[] bArray = new byte[1];
            bArray[0] = ACK;
            // The ACK is one bare byte with no STX/ETX framing. Write failures propagate to the
            // caller.
            _logger.Warn("Sending ACK to "+ _comport.PortName);

            _comport.Write(bArray, 0, bArray.Length);

            return retValue;
        }

        private PortDerivedResponse SendNakAtb()
        {
            _logger.Debug("Calling SendNakAtb() method...");
            PortDerivedResponse retValue = PortDerivedResponse.NO_SIGNIFICANT_ERROR;
            byte[] bArray = new byte[1];
            bArray[0] = NAK;
            _logger.Warn("Sending NAK to " + _comport.PortName);

            _comport.Write(bArray, 0, bArray.Length);

            return retValue;
        }

        public bool WriteData(string message, int length)
        {
            _logger.Debug("Calling WriteData() method...");
            _bError = false;
            _messagetoWrite = message; // here to enable reset
            // A length of zero means the whole message.
            _iOutStandingBytes = length == 0 ? message.Length : length;

            UTF8Encoding encoder = new UTF8Encoding();
            bool bAborted = false;
            if (SafeBlockSize != 0)
            {
                // The message is sent in blocks of SafeBlockSize chars
                int iString_array_Pos = 0;

                // Only text longer than one block goes through this loop. For example, 20000 chars
                // at 9600 baud go out as 9552 and 9552 here, then a final block of 896 after the
                // loop.
                while (_iOutStandingBytes > SafeBlockSize)
                {
                    // If DSR or CTS drops mid-message, the blocks already sent stay sent and the
                    // caller only gets false.
                    if (CheckPortStatus()) // Continue until An error occurs or DSR/CTS drop.
                    {
                        _iOutStandingBytes -= SafeBlockSize;
                        // The message must hold at least the outstanding number of characters, or
                        // Substring throws.
                        string sSafeMessage = _messagetoWrite.Substring(iString_array_Pos, SafeBlockSize);
                        byte[] bSafeBytes = encoder.GetBytes(sSafeMessage);
                        WriteAtb(bSafeBytes, bSafeBytes.Length, true);

                        iString_array_Pos += SafeBlockSize;


                        // Poll the ATB ready for send (CTS high) . give it 1 second for
                        // it to respond.
                        {
                            // Port Congestion Migitation
                            // Give Lower end 486/586 systems a fighting chance to
                            // Deal with the output.

                            int iTimeout = 0;
                            // This sleeps at least once, even when CTS is already high. After 20
                            // polls of 50 ms it gives up.
                            do
                            {
                                if (20 == iTimeout++)  // 20 iterations, about 1 Sec
                                {
                                    // Zeroing the count ends the block loop, so the final write
                                    // below sends an empty block framed as STX ETX; the caller
                                    // gets false.
                                    _iOutStandingBytes = 0; // Abort
                                    bAborted = true;
                                    _logger.Warn("Did not get Clear to Send" + Environment.NewLine);
                                    break;
                                }
                                Thread.Sleep(50); // For 50 milli-Second

                            } while (!_comport.CtsHolding);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // Send the final output. 
                byte[] bFinalBytes = encoder.GetBytes(_messagetoWrite.Substring(iString_array_Pos, (int)_iOutStandingBytes));
                WriteAtb(bFinalBytes, bFinalBytes.Length, false);


                return !bAborted;
            }
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // Routine to write bArray to the Com Port.   Protocol ADB +ve/ABE -VE
        // New Routine to Send CHARS.  Since we rely on a DataReceived event to 
        // digest the responses, we will RX in Bytes ...
        ///////////////////////////////////////////////////////////////////////
        private void WriteAtb(byte[] bArray, Int64 dwBytesToWrite, bool fMore)
        {
            _logger.Debug("Calling WriteAtb() method...");

            // Compute the LRC of the block
            byte bByte;
            LastBytes lastBytes;
            lastBytes.bPenultimate = ETX;
            lastBytes.bLRC = 0x00;
            if (fMore)
            {
                lastBytes.bPenultimate = ETB;
            }

            Int64 dwBlockCount;

            for (dwBlockCount = 0; dwBlockCount < dwBytesToWrite; dwBlockCount++)
            {
                bByte = bArray[dwBlockCount];
                // The XOR is built over exactly dwBytesToWrite bytes of bArray.
                lastBytes.bLRC = (byte)(lastBytes.bLRC ^ bByte);
            }

            // The frame is STX, the data, then ETB if more blocks follow or ETX for the last one.
            dwBytesToWrite += 2; // No of char in output plus STX and ETB/ETX

            byte[] bOutputBuffer = new byte[dwBytesToWrite];

            bOutputBuffer[0] = STX;
            Array.Copy(bArray, 0, bOutputBuffer, 1, dwBytesToWrite - 2);
            bOutputBuffer[dwBytesToWrite - 1] = lastBytes.bPenultimate;

            StringBuilder sbBytes = new StringBuilder();
            foreach (var item in bOutputBuffer)
            {
                sbBytes.Append(Convert.ToChar(item));
            }
            _logger.Debug("Writing " + bOutputBuffer.Length +" bytes of data to " + _comport.PortName +" at " + DateTime.Now.TimeOfDay);
            _logger.Debug(Common.Utilities.HexDump(bOutputBuffer));
            _comport.Write(bOutputBuffer, 0, bOutputBuffer.Length);

        }
        public bool TestAtb()
        {
            _logger.Debug("Calling TestAtb() method...");
            string testCommand = "PS";


            // "PS" fits in one block, so it is sent as a single ETX-terminated frame.
            if (_comport.CtsHolding && _comport.DsrHolding)
                return WriteData(testCommand, testCommand.Length);

            // DSR is checked first, so only one cause is logged even when both lines are low.
            if (!_comport.DsrHolding)
            {
                System.Diagnostics.Trace.Write("DSR low: Check ATB switched on and cable connected");
                _logger.Warn("DSR low: Check ATB switched on and cable connected");
            }
            else
            {
                System.Diagnostics.Trace.Write("CTS low: Check ATB not off-line or in ERROR state");
                _logger.Warn("CTS low: Check ATB not off-line or in ERROR state");
            }
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // Method :- CloseSerialPort 
        //
        // The installed Device Driver interface did not have a CLOSE method
        // In order to deal with other messages (specifically a Reset) 
        // we provde a close method
        ///////////////////////////////////////////////////////////////////////

        public void CloseSerialPort()
        {

            // This is the same teardown as Dispose but without SuppressFinalize.
            Dispose(true);
        }
        #endregion Public Methods

        #region IDisposable Members
        /// <summary>
        /// IDispose implementation. The second overload to this method does
        /// actual cleanup of application allocated resources, while the first
        /// overload handles general usage of the Dispose pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_comport != null)
                {
                    if (_comport.IsOpen && _comport.BaseStream != null)
                    {
                        // Pending output is flushed before Close so the last block is not dropped.
                        _comport.BaseStream.Flush();
                    }

                    _comport.Close();
                    _comport.Dispose();
                }
                // After this the port is gone, and CreateSerialPort must run again before further
                // use. A second Dispose or CloseSerialPort does nothing.
                _comport = null;
            }
        }
        // This code added by Visual C# to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Members

    }
}
