using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using System.Threading;
using Microsoft.ApplicationInsights.DataContracts;
using Fenvato.PrintManager.Logging;
using Fenvato.Communications.Hosts;
using Fenvato.PrintManager.ApolloATBDriver;

namespace Fenvato.PrintManager.ATBDriver
{
    [DeviceDriverPlugin]
    public class ElsavanATB2DeviceDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        #region properties

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        /// <summary>
        /// Chained-block terminator. WriteToAtb2 always frames with ETX.
        /// </summary>
        private const byte ETB = 0x17;
        /// <summary>
        /// Seconds to wait for CTS after each byte, polled every 100 ms.
        /// </summary>
        private const int PRINTER_TIMEOUT = 60;

        private readonly object _sync = new object();
        private readonly int _dumpData;
        private DeviceStatusType _status = DeviceStatusType.Ready;
        private PortSetting _portData;

        private static readonly ILogger Logger =
            new Log4NetLoggingService().GetLogger("ElsavanATBDriverLog");

        private SerialPort _serialPort;
        private readonly object _criticalSection = new object();
        private bool _isTestPrint;
        private bool _jobRunning;
        private string _whoWeAreBeingUsedBy = string.Empty;
        private string _ElsavanAtbClientId = string.Empty;

        public string ShortName
        {
            get { return "ATB2"; }
        }

        public string DetailedDescription
        {
            get { return "Elsavan ATB Printer"; }
        }

        /// <summary>
        /// This comes from the general application config and is the name
        /// we will advertise on the bus as our name so "routing cards" may
        /// address us.
        /// </summary>
        public string ConfiguredName { get; set; }

        /// <summary>
        /// Idle means a job is running and Paused means held; both count as in use. Ready and
        /// Failed do not, so a failed device still accepts a new write, which resets it to Idle.
        /// </summary>
        public bool InUse
        {
            get
            {
                lock (_sync)
                {
                    return _status == DeviceStatusType.Idle || _status == DeviceStatusType.Paused;
                }
            }
        }

        public DeviceStatusType Status
        {
            get { return _status; }
        }

        /// <summary>
        /// A hint such as com port, hcp mapping, etc.
        /// </summary>
        public string Targetting { get; set; }

        public event EventHandler AcquiredOk;

        protected virtual void OnAcquiredOk(EventArgs e)
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot leave a null delegate. Handlers run on the raising thread.
            var handler = AcquiredOk;
            if (handler != null) handler(this, e);
        }

        public event EventHandler AcquisitionFailed;

        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            var handler = AcquisitionFailed;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            var handler = WriteCompleted;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            var handler = WriteFailed;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        protected virtual void OnDeviceStatusResponse(DeviceStatus e)
        {
            var handler = DeviceStatusResponse;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DeviceData> AsyncDataFromDevice;

        protected virtual void OnAsyncDataFromDevice(DeviceData e)
        {
            var handler = AsyncDataFromDevice;
            if (handler != null) handler(this, e);
        }

        public event EventHandler ReleasedOk;

        protected virtual void OnReleasedOk(EventArgs e)
        {
            var handler = ReleasedOk;
            if (handler != null) handler(this, e);
        }

        public event EventHandler InitializeComplete;

        protected virtual void OnInitializeComplete(EventArgs e)
        {
            var handler = InitializeComplete;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var handler = TestComplete;
            if (handler != null) handler(this, e);
        }

        #endregion properties

        #region constructors

        public ElsavanATB2DeviceDriver()
        {
        }

        /// <summary>
        /// Initialize the driver using values found in a collection
        /// </summary>
        /// <param name="configparams">name value pair collection ofconfiguration settings</param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to initialize com port settings</Description>
        public ElsavanATB2DeviceDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling ATB(NameValueCollection) method...");

            // With no configuration the port is never created, so every later write or test
            // returns at the null-port check.
            if (configparams == null)
                return;
            ApplicationInsights.Instance.LogEvent("Driver Type",
                    new Dictionary<string, string>
                    {
                        {"Driver Type", ShortName},
                        {"Detailed Description", DetailedDescription}
                    });
            string drivername = configparams["Driver"];

            //dump data flag if key found
            if (!Int32.TryParse(configparams["Dump Data"], out _dumpData))
            {
                _dumpData = 0;
            }

            // Port is a comma list: name, baud, data bits, parity, stop bits, handshake, for
            // example "COM1,9600,8,None,One,Hardware". Fewer than six fields or a non-numeric baud
            // or data bits throws out of the constructor.
            string portparams = configparams["Port"];
            if (!string.IsNullOrEmpty(portparams))
            {
                Logger.Info("COM PORT Settings : " + portparams);
                var port = portparams.Split(',');
                _portData.sPortName = port[0].Trim();
                _portData.iBaudRate = int.Parse(port[1].Trim());
                _portData.iDataBits = int.Parse(port[2].Trim());

                // Load from the configuration
                if (!Enum.TryParse(port[4].Trim(), true, out _portData.stopBits) ||
                    !Enum.TryParse(port[3].Trim(), true, out _portData.parity))
                {
                    Logger.Error("TEST: Device Configuration Load Failed " + drivername);
                }

                // "Hardware" selects RTS and XOn/XOff together. Any other text leaves the
                // handshake as it was.
                switch (port[5].Trim())
                {
                    case "Xon/Xoff":
                        _portData.handshake = Handshake.XOnXOff;
                        break;
                    case "Hardware":
                        _portData.handshake = Handshake.RequestToSendXOnXOff;
                        break;
                    case "None":
                        _portData.handshake = Handshake.None;
                        break;
                    default:
                        break;
                }
                Targetting = _portData.sPortName;
            }

            // Open failures are caught inside and leave the driver in Failed rather than throwing
            // out of the constructor.
            InitializeSerialPort();
        }

        /// <summary>
        /// Event handler for Serial port pin changed event. This function describes the
        /// pin that changed on the serial port.
        /// </summary>
        /// <param name="sender">Serial port where the pin changed</param>
        /// <param name="e">Serial port pin changed event data</param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        private void OnSerialPortPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            string s = string.Empty;

            SerialPort port = (sender as SerialPort);
            if (port == null)
                return;

            switch (e.EventType)
            {
                case SerialPinChange.Break:
                    s += "<BREAK went " + (port.BreakState
                                                        ? "HIGH>"
                                                        : "LOW>");
                    break;

                case SerialPinChange.CDChanged:
                    s += "<CD went " + (port.CDHolding
                                                       ? "HIGH>"
                                                       : "LOW>");
                    break;

                case SerialPinChange.CtsChanged:
                    s += "<CTS went " + (port.CtsHolding
                                                        ? "HIGH>"
                                                        : "LOW>");
                    break;

                case SerialPinChange.DsrChanged:
                    s += "<DSR went " + (port.DsrHolding
                                                        ? "HIGH>"
                                                        : "LOW>");
                    break;

                case SerialPinChange.Ring:
                    s += "<RING changed>";
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Event handler for Serial port error received event. This function logs the different
        /// events associated with the serial port errors.
        /// </summary>
        /// <param name="sender">Serial port where error occured</param>
        /// <param name="e">Serial port error received event data</param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to log serial port error events since this
        /// driver is using windows default serial port </Description>
        private void OnSerialPortErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            switch (e.EventType)
            {
                case SerialError.Frame:
                    Logger.Warn("OnSerialPortErrorReceived : Frame");
                    break;

                case SerialError.Overrun:
                    Logger.Warn("OnSerialPortErrorReceived : Overrun");
                    break;

                case SerialError.RXOver:
                    Logger.Warn("OnSerialPortErrorReceived : RXOver");
                    break;

                case SerialError.RXParity:
                    Logger.Warn("OnSerialPortErrorReceived : RXParity");
                    break;

                case SerialError.TXFull:
                    Logger.Warn("OnSerialPortErrorReceived : TXFull");
                    break;
            }
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Asynchronously write the specified data to the device
        /// </summary>
        /// <param name="hostname">Name of the host originating the API call</param>
        /// <param name="data">byte array to send to device</param>
        /// <param name="length">number of bytes of data to send</param>
        /// <param name="documentid">document ID of the data sent</param>
        /// <param name="dataIsIncomplete">
        /// flag for if further writes are necessary to completely
        /// finish the job (true) or does this completely finish the job (false)
        /// </param>
        /// <param name="tcnreference">TCN reference of the document</param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to initiate serial port write operation 
        /// after preparing ATB2 message format</Description>
        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientid = null)
        {
            try
            {
                // Forcing Ready here makes InUse false, so the write goes ahead even if the device
                // is paused, failed or busy. It skips the _sync lock.
                if (Fenvato.Communications.Hosts.GpdsWebServicesHostHandler.InvertInhibited)
                    _status = DeviceStatusType.Ready;

                Logger.Debug("TCN Number entering WriteDataAsync() method is: " + tcnreference + " with the Thread ID is: " + Thread.CurrentThread.ManagedThreadId);
                // Dump data?
                if (_dumpData != 0)
                {
                    // The dump runs on its own thread, reading the caller's array while the print
                    // thread uses it too.
                    new Thread(() => Utilities.DataDump(data, ShortName)).Start();
                }

                // A busy device or a port that was never created drops the job silently. No
                // WriteFailed or status event is raised.
                lock (_sync)
                {
                    if (InUse || _serialPort == null)
                        return;
                    _jobRunning = true;
                    _status = DeviceStatusType.Idle;
                }

                _whoWeAreBeingUsedBy = hostname;

                new Thread(() =>
                {
                    // _isTestPrint is one flag for the whole instance, set on the worker thread.
                    // WriteToAtb2 and its exception handlers read it to decide whether
                    // TestComplete is raised.
                    _isTestPrint = false;
                    WriteToAtb2(data, tcnreference);
                }).Start();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(@"Exception occured in WriteDataAsync() in ElsavanATB2DeviceDriver.cs: ", ex);
                // Only a failure to start the print thread reaches here. Print errors are reported
                // from WriteToAtb2.
                ApplicationInsights.Instance.LogEvent("Elsavan ATB Ticket Status",
                    new Dictionary<string, string>
                    {
                        {"Is Elsavan ATB Ticket Printed?", "NO"},
                        { "Client ID", _ElsavanAtbClientId }
                    });
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, ex.Message);
            }
        }

        /// <summary>
        /// Asynchronously test the device
        /// </summary>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to initiate a serial port write operation to execute test command on ATB 
        /// </Description>
        public void TestDeviceAsync()
        {
            try
            {
                Logger.Debug("Calling TestDeviceAsync() method...");
                // The test command is framed and sent the same way as a ticket; only the reply
                // check differs.
                var data = Encoding.ASCII.GetBytes("PS");

                // Dump data?
                if (_dumpData != 0)
                {
                    new Thread(() => Utilities.DataDump(data, ShortName)).Start();
                }

                lock (_sync)
                {
                    if (InUse || _serialPort == null)
                        return;
                    _jobRunning = true;
                    _status = DeviceStatusType.Idle;
                }

                new Thread(() =>
                {
                    _isTestPrint = true;
                    WriteToAtb2(data, null);
                }).Start();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Error occured while ATB operation : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, ex.Message);
            }
        }

        /// <summary>
        /// First byte: Start of text (SOT) 0x02 
        /// Next bytes: Data Block
        /// Then: End of text (EOT) 0x03
        /// Then: Longitudinal Redundancy Check (LRC)
        /// This function calculates LRC byte and pre -appends STX and post-appends ETX and LRC on data bytes.
        /// </summary>
        /// <param name="datatowrite">raw hex data block</param>
        /// <param name="fMore">set if the datatowrite is chained to another message. If this is false ETX will be added 
        /// otherwise ETB will be added</param>
        /// <returns>Array of bytes formatted for ATB2 </returns>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to format hex datablock </Description>
        private IEnumerable<byte> GenerateAtb2Stream(byte[] datatowrite, bool fMore)
        {
            Logger.Debug("Calling GenerateAtb2Stream() method...");
            // The check byte is the XOR of every data byte and then the terminator; STX is left
            // out. For the test command "PS": 0x50 ^ 0x53 = 0x03, then 0x03 ^ ETX (0x03) = 0x00,
            // so the frame sent is 02 50 53 03 00.
            byte calculatedLrc = datatowrite.Aggregate((byte)0, (current, databyte) => (byte)(current ^ databyte));

            calculatedLrc = (byte)(calculatedLrc ^ ((fMore ? ETB : ETX)));

            var atb2bytes = new List<byte> { STX };
            atb2bytes.AddRange(datatowrite);
            atb2bytes.Add((fMore ? ETB : ETX));
            atb2bytes.Add(calculatedLrc);

            // The frame is always 1 + data length + 2 bytes: STX, the data, the terminator, then
            // the check byte.
            return atb2bytes.ToArray();
        }

        /// <summary>
        /// Get the device's current status
        /// </summary>
        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            // This re-announces the current status through DeviceStatusResponse without changing
            // it.
            ChangeDeviceStatusTo(_status, ServiceStatus.None);
        }

        /// <summary>
        /// Reinitialize the device
        /// </summary>
        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");

            try
            {
                if (_serialPort != null)
                {
                    // Buffers are discarded before Close so that pending bytes are not sent or
                    // read after reinitialising.
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.DiscardInBuffer();
                        _serialPort.DiscardOutBuffer();
                        _serialPort.Close();
                    }
                    // Handlers are unhooked before Dispose so that late port events do not reach
                    // this instance.
                    _serialPort.ErrorReceived -= OnSerialPortErrorReceived;
                    _serialPort.PinChanged -= OnSerialPortPinChanged;
                    _serialPort.Dispose();
                    _serialPort = null;
                }

                InitializeSerialPort();
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error(@"Error occured in ReinitializeAsync(): ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, ex.Message);
            }
        }

        /// <summary>
        /// Pauses the device.  This method is for cleanup of system
        /// resources when the device is going to be unused.
        /// </summary>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to pause device operation if it is not in fail state</Description>
        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            Logger.Debug(ConfiguredName + " is Pausing.");

            lock (_criticalSection)
            {
                // A Failed device stays Failed, and Pause then returns false.
                if (_status != DeviceStatusType.Failed)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Paused, ServiceStatus.None);
                }
                return _status == DeviceStatusType.Paused;
            }
        }

        /// <summary>
        /// Resumes the device it if was paused
        /// </summary>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to resume operation if device is paused</Description>
        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");
            lock (_criticalSection)
            {
                // Only a paused device changes state. Resume on Ready or Idle just reports
                // success.
                if (_status == DeviceStatusType.Paused)
                {
                    ChangeDeviceStatusTo(_jobRunning ? DeviceStatusType.Idle : DeviceStatusType.Ready, ServiceStatus.None);
                }
                return (_status == DeviceStatusType.Idle || _status == DeviceStatusType.Ready);
            }
        }

        /// <summary>
        /// This function updated the operational status of the driver. Triggers DeviceStatusResponse event.
        /// </summary>
        /// <param name="status">New operational status to set</param>
        /// <param name="serviceStatus">New service status to set</param>
        /// <param name="serviceStatusText">New service status text to set</param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to change current operational state of the driver and fire DeviceStatusResponse event </Description>
        private void ChangeDeviceStatusTo(DeviceStatusType status, ServiceStatus serviceStatus = ServiceStatus.None, string serviceStatusText = "")
        {
            Logger.Info(ConfiguredName + " changed status to: " + status);
            // The event is raised on the caller's thread, which for print jobs is the worker
            // thread.
            lock (_sync)
            {
                _status = status;
                // Ready and Failed end a job; a job started from a handler of the events that
                // follow sets the flag again.
                if (status == DeviceStatusType.Ready || status == DeviceStatusType.Failed)
                    _jobRunning = false;
            }
            OnDeviceStatusResponse(new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Initialize the serial port ,add error event and pin change event to serial port and open the port.If the port instance exists a warning is logged.
        /// This function calls ChangeDeviceStatus function  in case of IOException and exception.
        /// </summary>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function is used to initialize serial port settings and add corresponding event delegates
        /// </Description>
        private void InitializeSerialPort()
        {
            try
            {
                if (_serialPort == null)
                {
                    _serialPort = new SerialPort
                    {
                        PortName = _portData.sPortName,
                        BaudRate = _portData.iBaudRate,
                        Parity = _portData.parity,
                        DataBits = _portData.iDataBits,
                        StopBits = _portData.stopBits,
                        Handshake = _portData.handshake,
                        ReadTimeout = PRINTER_TIMEOUT * 1000
                    };

                    // In the combined hardware mode DTR and RTS are also raised.
                    if (_portData.handshake == Handshake.RequestToSendXOnXOff)
                    {
                        _serialPort.DtrEnable = true;
                        _serialPort.RtsEnable = true;
                    }

                    _serialPort.ErrorReceived += OnSerialPortErrorReceived;
                    _serialPort.PinChanged += OnSerialPortPinChanged;
                    _serialPort.Open();
                }
                else
                {
                    Logger.Warn("Attempted to call InitializeSerialPort() when port instance exists!");
                }
            }
            catch (IOException exc)
            {
                Logger.Error("ATB2DeviceDriver.InitializeSerialPort() - IOException during SerialPort.Open() :", exc);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, exc.Message);
            }
            catch (Exception exc)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exc));
                Logger.Error("ATB2DeviceDriver.InitializeSerialPort() - Exception :", exc);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, exc.Message);
            }
        }

        /// <summary>
        /// In case of ide operational state formats input using atb2 formatter and writes to serial port
        /// In case of test operation sends test command to the printer and logs output
        /// </summary>
        /// <param name="data">data block to be printed</param>
        /// <param name="tcn">unique TCN for tracking </param>
        /// <LastModifiedDate>Mar 30, 2017</LastModifiedDate>
        /// <Description>This function writes data to ATB2 after formatting, reads character input stream
        /// and logs accordingly.</Description>
        private void WriteToAtb2(byte[] data, string tcn)
        {
            try
            {
                Logger.Debug("TCN Number entering WriteToAtb2() method is: " + tcn + " with the Thread ID is: " + Thread.CurrentThread.ManagedThreadId);

                var frame = GenerateAtb2Stream(data, false);

                // Idle is set before the port is touched, so InUse reports busy for the rest of
                // this job.
                ChangeDeviceStatusTo(DeviceStatusType.Idle, ServiceStatus.None);

                // The port is reopened if something closed it since construction.
                if (!_serialPort.IsOpen)
                    _serialPort.Open();
                Logger.Debug("WriteToAtb2: Serial port is open");

                // Bytes go out one at a time, and the next byte waits until the printer raises
                // CTS. The 60 second limit counts from when each byte was written, so a slow but
                // steady printer never times out on the job as a whole.
                foreach (var currByte in frame)
                {
                    _serialPort.Write(new[] { currByte }, 0, 1);
                    DateTime dtRequestTime = DateTime.Now;
                    while (!_serialPort.CtsHolding)
                    {
                        Thread.Sleep(100);

                        TimeSpan dTimeSpan = DateTime.Now - dtRequestTime;
                        Logger.Debug(@"Time Span in seconds is: " + dTimeSpan.TotalSeconds);

                        // If CTS stays low, the device is marked Failed, WriteFailed is raised and
                        // the method returns before any reply is read or any ACK is sent.
                        if (dTimeSpan.TotalSeconds >= PRINTER_TIMEOUT)
                        {
                            ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.None);
                            OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                                HostAnswerback.ErrorCMDEIO, "Data Write: CtsHolding Timeout"));
                            return;
                        }
                    }
                }
                Logger.Debug("WriteToAtb2: bytes written");
                {
                    bool readStx = false; //Have read STX or ETB?
                    {
                        bool stopReading = false;
                        {
                            List<byte> replyBytes = new List<byte>();
                            {
                                // ReadByte blocks until a byte arrives or the port's read timeout
                                // ends; a timeout lands in the TimeoutException handler below.
                                // Bytes before the first STX are dropped, STX itself is never
                                // stored, and only ETX ends the loop. ETB is kept as data.
                                while (!stopReading)
                                {
                                    int intCurrByte = _serialPort.ReadByte();

                                    // Received the ETX character?  This is a normal
                                    // response terminator.
                                    if (intCurrByte == ETX)
                                    {
                                        // If ETX comes before any STX, reading stops with an empty
                                        // answer and the job is still treated as done.
                                        stopReading = true;
                                    }
                                    else if (intCurrByte == STX)
                                    {
                                        // Received the starting character
                                        readStx = true;
                                    }
                                    // Between STX and ETX characters?
                                    else if (readStx)
                                    {
                                        // Save this response character
                                        replyBytes.Add(Convert.ToByte(intCurrByte));
                                    }
                                }
                                Logger.Debug("WriteToAtb2: bytes read in");

                                // Acknowledge the printer response block..
                                _serialPort.Write(new[] { ACK }, 0, 1);
                                Logger.Debug("WriteToAtb2: Sent ACK to ATB");
                                // ..and encode it, thereby clearing data buffer, and
                                // send response to device connector as done..
                                string strCurrAnswer = Encoding.ASCII.GetString(replyBytes.ToArray());

                                // Let printer process command FIRST before processing response.
                                // NOTE: Must sleep some otherwise resp returns too fast.
                                Logger.Info("WriteToAtb2 : <CHARS> = " + strCurrAnswer);
                                // The pause followed by clearing both buffers drops any bytes that
                                // arrive after ETX, such as a trailing check byte, so they cannot
                                // show up at the start of the next job's reply.
                                Thread.Sleep(100);

                                _serialPort.DiscardInBuffer();
                                _serialPort.DiscardOutBuffer();
                                Logger.Debug("WriteToAtb2: Serial port buffers cleared");

                                if (_isTestPrint)
                                {
                                    // A test counts as passed only when both "TATB" and "OK"
                                    // appear somewhere in the reply, ignoring case. Order and
                                    // position do not matter.
                                    var isTestCompletedNoError = strCurrAnswer.ToUpper().Contains("TATB")
                                        && strCurrAnswer.ToUpper().Contains("OK");
                                    ChangeDeviceStatusTo(isTestCompletedNoError ? DeviceStatusType.Ready : DeviceStatusType.Failed,
                                        ServiceStatus.None);
                                    OnTestComplete(new DeviceTestCompleteEventArgs(isTestCompletedNoError
                                        ? HostAnswerback.NoErrorCMDEIO
                                        : HostAnswerback.ErrorCMDEIO));
                                }
                                else
                                {
                                    ChangeDeviceStatusTo(DeviceStatusType.Ready, ServiceStatus.None);
                                    ApplicationInsights.Instance.LogEvent("Elsavan ATB Ticket Status",
                                        new Dictionary<string, string> { { "Is Elsavan ATB Ticket Printed?", "YES" }, { "Client ID", _ElsavanAtbClientId } });
                                    // The reply bytes go through ASCII twice, so any byte above
                                    // 0x7F reaches the host as '?'.
                                    OnAsyncDataFromDevice(new DeviceData(_whoWeAreBeingUsedBy, Encoding.ASCII.GetBytes(strCurrAnswer), tcn));
                                    Logger.Debug("EXTRA LOGS - Exiting from WriteToAtb2() method in ElsavanATB2DeviceDriver.cs");
                                }
                            }
                        }
                    }
                }
            }
            catch (TimeoutException)
            {
                // A TimeoutException from Write or ReadByte is reported to the host with the
                // NoLicense answerback, and to the test caller too when this was a test print.
                Logger.Warn("WriteToAtb2() - Write timeout!");
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.None);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                    HostAnswerback.NoLicense, "Data Write Timeout"));
                if (_isTestPrint) OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.NoLicense, "Data Write Timeout"));
                ApplicationInsights.Instance.LogEvent("Elsavan ATB Ticket Status",
                   new Dictionary<string, string> { { "Is Elsavan ATB Ticket Printed?", "NO" }, { "Client ID", _ElsavanAtbClientId } });
            }
            catch (Exception exc)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exc));
                Logger.Error("WriteToAtb2() - ERROR: ", exc);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.None);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                    HostAnswerback.ErrorCMDEIO, exc.Message));
                if (_isTestPrint) OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.ErrorCMDEIO, exc.Message));
                ApplicationInsights.Instance.LogEvent("Elsavan ATB Ticket Status",
                    new Dictionary<string, string> { { "Is Elsavan ATB Ticket Printed?", "NO" }, { "Client ID", _ElsavanAtbClientId } });
            }
        }

        /// <summary>
        /// Disposes serial port object.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Only the port is released here; its event handlers stay attached.
                    if (_serialPort != null)
                        _serialPort.Dispose();
                }
                catch (Exception ex)
                {
                    ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                    Logger.Error(@"Error occured in Dispose(): ", ex);
                }
            }
        }

        /// <summary>
        /// Releases all managed resources and suppresses the finalizer
        /// </summary>
        public void Dispose()
        {
            // Dispose of our managed resources
            Dispose(true);
            // And ask the GC not to run our finalizer since we've already
            // done cleanup.
            GC.SuppressFinalize(this);
        }

        #endregion private methods
    }
}
