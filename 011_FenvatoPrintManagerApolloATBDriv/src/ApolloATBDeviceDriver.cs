/*
 * Drives a ticket printer on a serial port for the print manager host. The configuration
 * constructor parses a comma-separated port setting, then builds and opens the port with its event
 * handlers attached. Jobs reach WriteDataAsync, possibly split over several calls; once a job is
 * complete, a background thread appends a terminator byte, writes it, and reports the result
 * through WriteCompleted, WriteFailed or TestComplete. Bytes read back are gathered between STX
 * and ETX and raised either as a test result or as async data for the host that last wrote.
 * _status is shared by callers, writer threads and the port's receive thread, and
 * ChangeDeviceStatusTo raises DeviceStatusResponse on whichever thread calls it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Microsoft.ApplicationInsights.DataContracts;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.ApolloATBDriver
{
    [DeviceDriverPlugin]
    public class ApolloATBDeviceDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        /// <summary>
        /// One logger is shared by every instance of the driver.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("ApolloATBDriverLog");
        /// <summary>
        /// ASCII control codes: STX and ETX bound each reply frame read from the printer, ETX or
        /// ETB ends each outgoing job, and ACK is the single byte sent back when the port reports
        /// an end-of-file character.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte FF = 0x0C;
        private const byte NAK = 0x15;
        private const byte ETB = 0x17;

        /// <summary>
        /// Nonzero means each job's bytes are also passed to Utilities.DataDump on a separate
        /// thread; a missing or non-numeric "Dump Data" setting gives 0.
        /// </summary>
        private readonly int _dumpData;

        /// <summary>
        /// Guards the check-and-set of _status to WRITING in WriteDataAsync and TestDeviceAsync,
        /// and the read in InUse, so two callers cannot both see a free port in the same check.
        /// </summary>
        private readonly object _sync = new object();
        private DeviceStatusType _status = DeviceStatusType.READY;
        /// <summary>
        /// Used only by Pause and Resume, so it orders those two against each other and not against
        /// the write paths.
        /// </summary>
        private readonly object _criticalSection = new object();

        /// <summary>
        /// Filled by the configuration constructor; when the Port setting is empty it is left as
        /// is, yet InitializeSerialPort still builds a port from it.
        /// </summary>
        private PortSetting _portData;
        private SerialPort _serialPort;
        private bool _isDisposing;
        /// <summary>
        /// Set by the writer thread just before writing; the receive handler reads it to decide
        /// whether a closing ETX ends a test answer or async data, and WriteToApolloAtb reads it to
        /// pick TestComplete over WriteFailed.
        /// </summary>
        private bool _isTestPrint;
        /// <summary>
        /// True between an STX and the next ETX; it persists across DataReceived calls, so a frame
        /// split over several reads is still assembled in _localReadBuffer.
        /// </summary>
        private bool _insideFrame;
        private string _localReadBuffer = string.Empty;
        /// <summary>
        /// Created on first use and grows with each incomplete block until a final block completes
        /// the job.
        /// </summary>
        private List<byte> _multipleBlockData;
        /// <summary>
        /// Client id of the most recent WriteDataAsync call, attached to the printed/not printed
        /// telemetry events.
        /// </summary>
        private string _apolloAtbClientId = string.Empty;
        /// <summary>
        /// Host name of the job that last claimed the port; named in write completion and failure
        /// events and given as the source of unsolicited device data.
        /// </summary>
        private string _whoWeAreBeingUsedBy = string.Empty;



        /// <summary>
        /// Creates no port, so write and test calls return early until a port exists; a usable
        /// driver needs the configuration constructor.
        /// </summary>
        public ApolloATBDeviceDriver()
        {
        }

        /// <summary>
        /// The "Port" value holds name, baud, data bits, parity, stop bits and handshake in that
        /// order; e.g. "COM3, 9600, 8, None, One, None" yields COM3 at 9600 baud, 8 data bits,
        /// Parity.None, StopBits.One, Handshake.None. With null parameters nothing is set up and no
        /// port is created.
        /// </summary>
        public ApolloATBDeviceDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling ATB(NameValueCollection) method...");

            if (configparams != null)
            {
                ApplicationInsights.Instance.LogEvent("Driver Type", new Dictionary<string, string> { { "Driver Type", ShortName }, { "Detailed Description", DetailedDescription } });
                var driver = configparams["Driver"];

                // TryParse already writes 0 on failure; the explicit assignment keeps that rule
                // visible.
                if (!int.TryParse(configparams["Dump Data"], out _dumpData))
                {
                    _dumpData = 0;
                }

                var port = configparams["Port"];

                if (!string.IsNullOrEmpty(port))
                {
                    Logger.Info("ApolloATBDeviceDriver() - COM PORT Settings : " + port);
                    var settings = port.Split(',');
                    _portData.sPortName = settings[0].Trim();
                    _portData.iBaudRate = int.Parse(settings[1].Trim());
                    _portData.iDataBits = int.Parse(settings[2].Trim());
                    // Both parses ignore case. Because of ||, a failed stop-bits parse skips the
                    // parity parse, and a failed parse leaves the enum's default value; either way
                    // the error is only logged and setup continues.
                    if (!Enum.TryParse(settings[4].Trim(), true, out _portData.stopBits) || !Enum.TryParse(settings[3].Trim(), true, out _portData.parity))
                    {
                        Logger.Error("TEST: Device Configuration Load Failed " + driver);
                    }

                    // "Hardware" maps to RTS/CTS flow control; any other text leaves the handshake
                    // at its existing value.
                    switch (settings[5].Trim())
                    {
                        case "Xon/Xoff":
                            _portData.handshake = Handshake.XOnXOff;
                            break;
                        case "Hardware":
                            _portData.handshake = Handshake.RequestToSend;
                            break;
                        case "None":
                            _portData.handshake = Handshake.None;
                            break;
                    }
                    // The port name doubles as the target reported to the host.
                    Targetting = _portData.sPortName;
                }


                // Runs even when no Port setting was given, using whatever _portData holds.
                InitializeSerialPort();
            }
        }

        #region ===== IFenvatoDeviceDriverInterface IMPLEMENTATION =========================================

        #region ===== PROPERTIES =============================================================================

        public string ShortName => "ATB1";

        public string DetailedDescription => "Apollo ATB Printer";

        public string ConfiguredName { get; set; }

        /// <summary>
        /// True only while a job or test print holds the port; BUSY, READY and NOT_AVAILABLE all
        /// read as false.
        /// </summary>
        public bool InUse
        {
            get
            {
                bool result;

                lock (_sync)
                    result = _status == DeviceStatusType.WRITING;

                return result;
            }
        }

        public DeviceStatusType Status
        {
            // Read without _sync, so a caller may see a value that a writer thread is about to
            // change.
            get { return _status; }
        }

        public string Targetting { get; set; }


        #endregion ===== PROPERTIES ==========================================================================

        #region ===== EVENTS =================================================================================

        #region ===== OK TO ACQUIRE STATUS EVENT =============================================================

        /// <summary>
        /// Every event below is raised on the thread that triggers it: the caller, a writer thread,
        /// or the serial port's event thread.
        /// </summary>
        public event EventHandler AcquiredOk;

        protected virtual void OnAcquiredOk(EventArgs e)
        {
            // Copying the delegate to a local first means an unsubscribe on another thread between
            // the null check and the call cannot leave a null to invoke.
            var handler = AcquiredOk;
            handler?.Invoke(this, e);
        }

        #endregion ===== OK TO ACQUIRE STATUS EVENT ==========================================================

        #region ===== FAILED ACQUISITION STATUS EVENT ========================================================

        public event EventHandler AcquisitionFailed;

        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            var handler = AcquisitionFailed;
            handler?.Invoke(this, e);
        }

        #endregion ===== FAILED ACQUISITION STATUS EVENT =====================================================

        #region ===== WRITE COMPLETED STATUS EVENT ============================================================

        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            var handler = WriteCompleted;
            handler?.Invoke(this, e);
        }

        #endregion ===== WRITE COMPLETED STATUS EVENT ========================================================

        #region ===== WRITE FAILED STATUS EVENT ===============================================================

        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            var handler = WriteFailed;
            handler?.Invoke(this, e);
        }

        #endregion ===== WRITE FAILED STATUS EVENT ===========================================================


        #region ===== DEVICE STATUS RESPONSE ==================================================================

        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        protected virtual void OnDeviceStatusResponse(DeviceStatus e)
        {
            var handler = DeviceStatusResponse;
            handler?.Invoke(this, e);
        }

        #endregion ===== DEVICE STATUS RESPONSE ===============================================================

        #region ===== ASYNC DATA FROM DEVICE ==================================================================

        public event EventHandler<DeviceData> AsyncDataFromDevice;

        protected virtual void OnAsyncDataFromDevice(DeviceData e)
        {
            var handler = AsyncDataFromDevice;
            handler?.Invoke(this, e);
        }

        #endregion ===== ASYNC DATA FROM DEVICE ==============================================================

        #region ===== RELEASED OK STATUS EVENT ============================================================

        public event EventHandler ReleasedOk;

        protected virtual void OnReleasedOk(EventArgs e)
        {
            var handler = ReleasedOk;
            handler?.Invoke(this, e);
        }

        #endregion ===== RELEASED OK STATUS EVENT ========================================================

        #region ===== INITIALIZATION COMPLETE EVENT ==========================================================

        public event EventHandler InitializeComplete;

        protected virtual void OnInitializeComplete(EventArgs e)
        {
            var handler = InitializeComplete;
            handler?.Invoke(this, e);
        }

        #endregion ===== INITIALIZATION COMPLETE EVENT =======================================================

        #region ===== TEST COMPLETE EVENT =====================================================================


        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var handler = TestComplete;
            handler?.Invoke(this, e);
        }

        #endregion ===== TEST COMPLETE EVENT ==================================================================

        #endregion ===== EVENTS =============================================================================

        #region ===== PUBLIC METHODS =========================================================================
        /// <summary>
        /// Reading pin state after the port has closed throws InvalidOperationException, which is
        /// caught and logged at debug level.
        /// </summary>
        private void OnSerialPortPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            var pinChanged = string.Empty;

            try
            {
                switch (e.EventType)
                {
                    case SerialPinChange.Break:
                        pinChanged += "<BREAK went " + (_serialPort.BreakState ? "HIGH>" : "LOW>");
                        break;

                    case SerialPinChange.CDChanged:
                        pinChanged += "<CD went " + (_serialPort.CDHolding ? "HIGH>" : "LOW>");
                        break;

                    case SerialPinChange.CtsChanged:
                        pinChanged += "<CTS went " + (_serialPort.CtsHolding ? "HIGH>" : "LOW>");
                        break;

                    case SerialPinChange.DsrChanged:
                        pinChanged += "<DSR went " + (_serialPort.DsrHolding ? "HIGH>" : "LOW>");
                        break;

                    case SerialPinChange.Ring:
                        pinChanged += "<RING changed>";
                        break;
                }
            }
            catch (InvalidOperationException ex)
            {
                Logger.Debug("OnSerialPortPinChanged() threw exception", ex);
            }
        }

        /// <summary>
        /// Runs on the serial port's event thread. ReadExisting returns whatever has arrived so
        /// far, decoded with the port's Encoding. E.g. the characters STX, "TATB OK", ETX give a
        /// buffer of "TATB OK", which on a test print sets READY and reports NO_ERROR. Characters
        /// outside a frame are dropped, and a second STX inside a frame keeps the text gathered so
        /// far.
        /// </summary>
        private void OnSerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            switch (e.EventType)
            {
                case SerialData.Chars:
                    var sp = (SerialPort)sender;
                    var indata = sp.ReadExisting();
                    foreach (char k in indata)
                    {
                        switch (k)
                        {
                            case (char)STX:
                                _insideFrame = true;
                                continue;
                            case (char)ETX:
                                _insideFrame = false;

                                if (_isTestPrint)
                                {
                                    // Upper-casing makes the match case-insensitive; both
                                    // substrings must appear somewhere in the frame, in any order.
                                    var isTestSuccess = _localReadBuffer.ToUpper().Contains("TATB") && _localReadBuffer.ToUpper().Contains("OK");

                                    ChangeDeviceStatusTo(isTestSuccess ? DeviceStatusType.READY : DeviceStatusType.NOT_AVAILABLE);
                                    OnTestComplete(new DeviceTestCompleteEventArgs(isTestSuccess ? HostAnswerback.NO_ERROR : HostAnswerback.GENERAL_ERROR, _localReadBuffer));
                                }
                                else
                                {
                                    // The frame text is turned back into ASCII bytes and credited
                                    // to the host that last claimed the port, even if its job has
                                    // already finished.
                                    OnAsyncDataFromDevice(new DeviceData(_whoWeAreBeingUsedBy, Encoding.ASCII.GetBytes(_localReadBuffer)));
                                }
                                // Cleared after every frame so the next STX starts from an empty
                                // buffer.
                                _localReadBuffer = string.Empty;

                                continue;
                            default:
                                if (_insideFrame)
                                {
                                    _localReadBuffer += k;
                                }
                                break;
                        }
                    }
                    break;
                // SerialData.Eof means the port saw its end-of-file character; the driver answers
                // with one ACK byte.
                case SerialData.Eof:
                    var eof = new byte[1];
                    eof[0] = ACK;
                    _serialPort.Write(eof, 0, 1);
                    break;
            }
        }

        private void OnSerialPortErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            switch (e.EventType)
            {
                case SerialError.RXOver:
                    break;

                case SerialError.Overrun:
                    break;

                case SerialError.RXParity:
                    break;

                case SerialError.Frame:
                    break;
            }
        }

        private void OnSerialPortDisposed(object sender, EventArgs e)
        {
            if (_isDisposing)
            { }
        }


        /// <summary>
        /// Blocks marked incomplete are appended and acknowledged at once with NO_ERROR so the host
        /// sends the next one. E.g. a 100-byte block with dataIsIncomplete true, then a 50-byte
        /// block with false, gives one 150-byte job handed to a writer thread.
        /// </summary>
        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientid = null)
        {
            Logger.Debug("Calling WriteDataAsync() method...");

            try
            {
                _apolloAtbClientId = clientid;
                // Blocks build up across calls until one arrives with dataIsIncomplete false. The
                // list is cleared once the job is handed to the write thread or rejected as busy,
                // so a missing port below leaves the gathered blocks in place for the next job.
                if (_multipleBlockData == null)
                {
                    Logger.Debug("WriteDataAsync - Create _multipleBlockData");
                    _multipleBlockData = new List<byte>();
                }
                _multipleBlockData.AddRange(data);
                if (dataIsIncomplete)
                {
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(hostname, HostAnswerback.NO_ERROR));
                }
                else
                {
                    #region ===== DEBUG ONLY: DATA TO BE PRINTED =====
                    // The snapshot is taken before the list is cleared, so the dump thread and the
                    // writer thread each work on a job array that later blocks cannot change.
                    var jobData = _multipleBlockData.ToArray();
                    if (_dumpData != 0)
                        new Thread(delegate () { Utilities.DataDump(jobData, this.ShortName); }).Start();
                    #endregion ===== DEBUG ONLY: DATA TO BE PRINTED =====

                    if (_serialPort == null)
                    {
                        Logger.Error("Serial Port NULL during ATB operation!");
                        // Returns without raising WriteCompleted or WriteFailed, so the caller
                        // gets no answer for this job.
                        return;
                    }

                    bool busy;
                    // Status goes to WRITING silently here; the event for it is raised once the
                    // writer thread starts.
                    lock (_sync)
                    {
                        busy = _status == DeviceStatusType.WRITING;
                        if (!busy)
                            _status = DeviceStatusType.WRITING;
                    }

                    if (busy)
                    {
                        Logger.Warn("Serial Port " + _serialPort.PortName + " already in use during ATB operation!");
                        // A rejected job is dropped, not queued; the host must resend every block.
                        _multipleBlockData.Clear();
                        OnWriteFailed(new DeviceWriteErrorEventArgs(hostname, HostAnswerback.GENERAL_ERROR, "Device in use"));
                        return;
                    }
                    // Set only after the claim succeeds, so a rejected call never replaces the
                    // host of the job in progress.
                    _whoWeAreBeingUsedBy = hostname;

                    _multipleBlockData.Clear();
                    new Thread(delegate ()
                    {
                        // The flag is set on the writer thread itself, right before the write, so
                        // receive-side handling of a reply follows this job's kind.
                        _isTestPrint = false;
                        WriteToApolloAtb(jobData);
                    }).Start();
                }
            }
            catch (Exception exception)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                Logger.Error("Error occured while ATB operation : ", exception);
                // Any failure while gathering or dispatching marks the device NOT_AVAILABLE and
                // reports the request as rejected with the exception text.
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE, ServiceStatus.REQUEST_REJECTED, exception.Message);

                return;
            }
        }

        /// <summary>
        /// Writes a fixed test pattern through the same path as a job, but with _isTestPrint set,
        /// so the outcome arrives through TestComplete: from a write failure, or from the printer's
        /// framed reply.
        /// </summary>
        public void TestDeviceAsync()
        {
            try
            {
                Logger.Debug("Calling TestDeviceAsync() method...");

                // In a regular string literal "\\n" is a backslash followed by the letter n, not a
                // newline byte, so those characters go to the printer as written.
                const string txt = "[012345678901234567890123456789012345678901234567890123456789012345678901]\\n" + 
                                   "[abcdefghijklmnopqrstuvwxyz ABCDEFGHIJKLMNOPQRSTUVWXYZ\\n" + 
                                   "[!\\%&'()*+,-/0123456789:;<=>?@\\n" + 
                                   "[\\n" + 
                                   "[\\n" + 
                                   "[\\n" + 
                                   "[\\n" + 
                                   "[\\n" + 
                                   "[\\n" + 
                                   "[\\n" +
                                   "[\\n" +
                                   "[                                                                       0]\\n" + 
                                   "[                                                                      01]\\" +
                                   "[                                                                     012]\\n" +
                                   "[                                                                    0123]\\n" +
                                   "[                                                                   01234]\\n" +
                                   "[                                                                  012345]\\n" +
                                   "[012345678901234567890123456789012345678901234567890123456789012345678901]\\n" +
                                   "$G]]\\f";
                var encoding = new UTF8Encoding();
                var buf = encoding.GetBytes(txt);

                #region ===== DEBUG ONLY: DATA TO BE PRINTED =====
                if (_dumpData != 0)
                    new Thread(delegate () { Utilities.DataDump(buf, this.ShortName); }).Start();
                #endregion ===== DEBUG ONLY: DATA TO BE PRINTED =====

                if (_serialPort == null)
                {
                    // With no port, and below when a write already holds the port, the call
                    // returns without raising TestComplete.
                    return;
                }

                lock (_sync)
                {
                    if (_status == DeviceStatusType.WRITING)
                        return;
                    _status = DeviceStatusType.WRITING;
                }

                new Thread(delegate ()
                {
                    _isTestPrint = true;
                    WriteToApolloAtb(buf);
                }).Start();
            }
            catch (Exception exception)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                Logger.Error("Error occured while ATB operation : ", exception);
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE, ServiceStatus.REQUEST_REJECTED, exception.Message);
                return;
            }
        }

        /// <summary>
        /// The timeout is in milliseconds: about 9 bits per byte times 1000, divided by the baud
        /// rate, plus 10 s, then 5 s more below. E.g. 1200 bytes at 9600 baud gives 1125 + 10000 =
        /// 11125 ms, then 16125 ms. The product uses int arithmetic, so data.Length * 9000 fits
        /// only while the length stays at or below 238,609.
        /// </summary>
        private void WriteToApolloAtb(byte[] data)
        {
            try
            {
                const bool fMore = false;

                var buffer = GenerateApolloAtbStream(data, fMore);
                var timeout = ((data.Length * 9000) / _serialPort.BaudRate) + 10000;

                _serialPort.WriteTimeout = timeout;

                // _status is already WRITING from the caller's check; this call logs it and raises
                // DeviceStatusResponse so listeners learn the write has begun.
                ChangeDeviceStatusTo(DeviceStatusType.WRITING);
                _serialPort.WriteTimeout += 5000;

                // Covers a port that failed to open at setup or was closed since; if Open throws,
                // the general catch reports DEVICE_FAULT.
                if (_serialPort.IsOpen == false)
                {
                    _serialPort.Open();
                }

                // Blocks this thread until every byte is handed to the driver or WriteTimeout
                // expires, which throws TimeoutException.
                _serialPort.Write(buffer, 0, buffer.Length);
                // "YES" records that the write call returned, not that the printer confirmed the
                // ticket.
                ApplicationInsights.Instance.LogEvent("Apollo ATB Ticket Status", new Dictionary<string, string> { { "Is Apollo ATB Ticket Printed?", "YES" }, { "Client ID", _apolloAtbClientId } });
                ChangeDeviceStatusTo(DeviceStatusType.READY);

                // A test print raises no event on success; its TestComplete comes from the
                // printer's reply in OnSerialPortDataReceived.
                if (_isTestPrint == false)
                {
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.NO_ERROR));
                }
            }
            catch (TimeoutException)
            {
                Logger.Warn("ApolloATB.WriteDataAsync() - Write timeout!");
                ApplicationInsights.Instance.LogEvent("Apollo ATB Ticket Status", new Dictionary<string, string> { { "Is Apollo ATB Ticket Printed?", "NO" }, { "Client ID", _apolloAtbClientId } });
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE);

                if (_isTestPrint)
                {
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.COMMUNICATION_ERROR, "Data Write Timeout"));
                }
                else
                {
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.COMMUNICATION_ERROR, "Data Write Timeout"));
                }
            }
            catch (Exception exception)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                Logger.Error("ApolloATB.WriteDataAsync() - ERROR: ", exception);
                ApplicationInsights.Instance.LogEvent("Apollo ATB Ticket Status", new Dictionary<string, string> { { "Is Apollo ATB Ticket Printed?", "NO" }, { "Client ID", _apolloAtbClientId } });              
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE);

                if (_isTestPrint)
                {
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.DEVICE_FAULT, exception.Message));
                }
                else
                {
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.DEVICE_FAULT, exception.Message));
                }
            }
        }

        /// <summary>
        /// Text variant of the write: it uses the same timeout rule on the string length, but
        /// WriteLine ends the text with the port's NewLine instead of an ETX byte, and no ticket
        /// telemetry is logged.
        /// </summary>
        private void WriteToApolloAtb(string data)
        {
            try
            {
                var timeout = ((data.Length * 9000) / _serialPort.BaudRate) + 10000;

                _serialPort.WriteTimeout = timeout;

                ChangeDeviceStatusTo(DeviceStatusType.WRITING);
                _serialPort.WriteTimeout += 5000;

                if (_serialPort.IsOpen == false)
                {
                    _serialPort.Open();
                }

                _serialPort.WriteLine(data);

                if (_isTestPrint == false)
                {
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.NO_ERROR));
                }
            }
            catch (TimeoutException)
            {
                Logger.Warn("ApolloATB.WriteDataAsync() - Write timeout!");
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE);

                if (_isTestPrint)
                {
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.COMMUNICATION_ERROR, "Data Write Timeout"));
                }
                else
                {
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.COMMUNICATION_ERROR, "Data Write Timeout"));
                }
            }
            catch (Exception exception)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                Logger.Error("ApolloATB.WriteDataAsync() - ERROR: ", exception);
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE);

                if (_isTestPrint)
                {
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.DEVICE_FAULT, exception.Message));
                }
                else
                {
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.DEVICE_FAULT, exception.Message));
                }
            }
        }

        /// <summary>
        /// Returns a copy of the data with one terminator byte added: ETB when more data follows,
        /// ETX otherwise. E.g. 3 bytes become 4, the last being 0x03. No STX is prepended.
        /// </summary>
        private byte[] GenerateApolloAtbStream(byte[] datatowrite, bool fMore)
        {
            Logger.Debug("Calling WriteAtb() method...");

            var buffer = new List<byte>();

            buffer.AddRange(datatowrite);

            buffer.Add(fMore ? ETB : ETX);

            return buffer.ToArray();
        }

        /// <summary>
        /// Changes nothing; it re-raises DeviceStatusResponse with the current status and
        /// REQUEST_ACCEPTED.
        /// </summary>
        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            ChangeDeviceStatusTo(_status);
        }

        /// <summary>
        /// Handlers are detached before Dispose so the old port can raise nothing into this driver,
        /// then a new port is built from the same settings. The status is left unchanged on
        /// success.
        /// </summary>
        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");

            try
            {
                if (_serialPort != null)
                {
                    if (_serialPort.IsOpen)
                    {
                        // Discarding both buffers drops unsent output and unread input before
                        // Close, so neither carries over to the new port.
                        _serialPort.DiscardInBuffer();
                        _serialPort.DiscardOutBuffer();

                        _serialPort.Close();
                    }

                    _serialPort.Disposed -= OnSerialPortDisposed;
                    _serialPort.ErrorReceived -= OnSerialPortErrorReceived;
                    _serialPort.DataReceived -= OnSerialPortDataReceived;
                    _serialPort.PinChanged -= OnSerialPortPinChanged;
                    _serialPort.Dispose();
                    _serialPort = null;
                }

                InitializeSerialPort();
            }
            catch (Exception exception)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                Logger.Error("Error occured while ATB operation : ", exception);
                ChangeDeviceStatusTo(DeviceStatusType.NOT_AVAILABLE, ServiceStatus.REQUEST_REJECTED, exception.Message);

                return;
            }
        }

        /// <summary>
        /// Any status other than NOT_AVAILABLE becomes BUSY, WRITING included; a writer thread
        /// already running continues and later sets its own status. WriteDataAsync and
        /// TestDeviceAsync reject only WRITING, so BUSY alone does not turn new jobs away.
        /// </summary>
        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            Logger.Debug(ConfiguredName + " is Pausing.");

            var bPaused = false;
           
            lock (_criticalSection)
            {
                if (_status != DeviceStatusType.NOT_AVAILABLE)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.BUSY);
                }

                // Returns true exactly when the status is BUSY after the change, so pausing a
                // device that is NOT_AVAILABLE returns false.
                bPaused = (_status == DeviceStatusType.BUSY);
            }

            return bPaused;
        }

        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");

            var bResumed = false;

            lock (_criticalSection)
            {
                // InUse is read while _status is BUSY, so on this path it yields false and the
                // status becomes READY.
                if (_status == DeviceStatusType.BUSY)
                {
                    ChangeDeviceStatusTo(InUse
                        ? DeviceStatusType.WRITING
                        : DeviceStatusType.READY);
                }

                // True for any usable state, so Resume on a device that was never paused but is
                // READY also returns true; NOT_AVAILABLE returns false.
                bResumed = (_status == DeviceStatusType.WRITING) || (_status == DeviceStatusType.READY);
            }

            return bResumed;
        }

        #endregion ===== PUBLIC METHODS ======================================================================
        #endregion ===== IFenvatoDeviceDriverInterface IMPLEMENTATION =====================================

        #region ===== PRIVATE METHODS ========================================================================

        /// <summary>
        /// Writes _status without taking _sync and raises DeviceStatusResponse on the calling
        /// thread; unless told otherwise it reports REQUEST_ACCEPTED with empty text.
        /// </summary>
        private void ChangeDeviceStatusTo(DeviceStatusType status, ServiceStatus serviceStatus = ServiceStatus.REQUEST_ACCEPTED, string serviceStatusText = "")
        {
            Logger.Info(ConfiguredName + " changed status to: " + status);
            _status = status;
            OnDeviceStatusResponse(new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

        private void InitializeSerialPort()
        {
            // Does nothing while a port object exists, so ReinitializeAsync must null the old port
            // first for settings to be applied again.
            if (_serialPort == null)
            {
                try
                {
                    _serialPort = new SerialPort
                    {
                        PortName = _portData.sPortName,
                        BaudRate = _portData.iBaudRate,
                        Parity = _portData.parity,
                        DataBits = _portData.iDataBits,
                        StopBits = _portData.stopBits,
                        Handshake = _portData.handshake
                    };

                    // Handlers are attached before Open so no data or pin change arriving on
                    // opening is missed.
                    _serialPort.Disposed += OnSerialPortDisposed;
                    _serialPort.ErrorReceived += OnSerialPortErrorReceived;
                    _serialPort.DataReceived += OnSerialPortDataReceived;
                    _serialPort.PinChanged += OnSerialPortPinChanged;

                    _serialPort.Open();
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied usually means another process holds the port. The SerialPort
                    // object stays assigned but closed, and WriteToApolloAtb tries to open it
                    // again on the next job.
                    Logger.Error("ApolloATBDeviceDriver.InitializeSerialPort() - " + _serialPort.PortName + " is unavailable!");
                }
                catch (Exception exception)
                {
                    ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                    Logger.Error("ApolloATBDeviceDriver.InitializeSerialPort() - Exception occurred", exception);
                }
            }
        }
        #endregion ===== PRIVATE METHODS =====================================================================
        #region ===== DISPOSE PATTERN ========================================================================

        /// <summary>
        /// Only the managed path does work: it flags disposal and disposes the port, which also
        /// closes it. There is no finalizer, so false does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            {
                if (disposing)
                {
                    _isDisposing = true;
                    if (_serialPort != null)
                    {
                        _serialPort.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            // Tells the runtime no finalizer needs to run for this object.
            GC.SuppressFinalize(this);
        }
        #endregion ===== DISPOSE PATTERN =====================================================================
    }
}
