/*
 * Drives an OPTAT ticket printer over a serial port. The constructor reads the port settings and
 * opens the port through SerialPortHandler. WriteDataAsync and TestDeviceAsync mark the driver
 * Idle under a lock, then run the job on a new thread that ends in Ready or Failed. Every status
 * change goes through ChangeDeviceStatusTo, which logs it and raises DeviceStatusResponse. When
 * the configuration has no Port value, the handler stays null: writes and tests then return
 * without an event, GetStatusAsync reports Failed and ReinitializeAsync does nothing.
 */
using System;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.OPTATDriver
{
    /// <summary>
    /// OPTAT ticket printer on a serial port, driven through SerialPortHandler. Reads the "Port"
    /// and "Append Form Feed" keys the configuration tools write.
    /// </summary>
    [DeviceDriverPlugin]
    public class OPTATDeviceDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        /// <summary>
        /// Static, so every driver instance writes to the same logger.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("OPTATDriverLog");
        private const char FF = '\f';

        /// <summary>
        /// Guards the check of InUse and the move to Idle, so two calls cannot both start a job.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Held by Pause and Resume around their read and change of the status.
        /// </summary>
        private readonly object _criticalSection = new object();
        private DeviceStatusType _status = DeviceStatusType.Ready;
        /// <summary>
        /// Filled field by field in the constructor; fields the Port text does not set keep their
        /// default values.
        /// </summary>
        private PortSetting _portData;
        private SerialPortHandler _serialPortHandler;
        private bool _appendFormFeed;
        /// <summary>
        /// The host passed to WriteDataAsync, named in the write events. It is empty until the
        /// first write.
        /// </summary>
        private string _whoWeAreBeingUsedBy = string.Empty;

        public string ShortName
        {
            get { return "OPTAT"; }
        }

        public string DetailedDescription
        {
            get { return "OPTAT Printer"; }
        }

        public string ConfiguredName { get; set; }

        /// <summary>
        /// Idle while a job or test runs, Paused while held.
        /// </summary>
        public bool InUse
        {
            // True while a job or test thread runs or the driver is paused. The write and test
            // entry points refuse to start when it is true.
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

        public string Targetting { get; set; }

        public event EventHandler AcquiredOk;

        public event EventHandler AcquisitionFailed;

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

        public event EventHandler ReleasedOk;

        public event EventHandler InitializeComplete;

        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var handler = TestComplete;
            if (handler != null) handler(this, e);
        }

        public OPTATDeviceDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling OPTAT(NameValueCollection) method...");

            if (configparams == null)
                return;
            string drivername = configparams["Driver"];

            // "True" or "False", as the configuration tools write it; anything else means no form feed.
            bool.TryParse(configparams["Append Form Feed"], out _appendFormFeed);

            // Port is "name,baud,databits,parity,stopbits,handshake", as for the ATB drivers.
            string portparams = configparams["Port"];
            if (!string.IsNullOrEmpty(portparams))
            {
                Logger.Info("COM PORT Settings : " + portparams);
                // There must be six comma-separated fields, or the indexing below throws out of
                // the constructor. A non-numeric baud rate or data bits value also throws, from
                // int.Parse. For example, "COM1,9600,8,None,1,None" gives COM1 at 9600 baud, 8
                // data bits, no parity, StopBits.One and no handshake.
                var port = portparams.Split(',');
                _portData.sPortName = port[0].Trim();
                _portData.iBaudRate = int.Parse(port[1].Trim());
                _portData.iDataBits = int.Parse(port[2].Trim());

                // Stop bits are parsed first. If they fail, parity is not parsed and keeps its
                // default; the failure is only logged, and the port still opens.
                if (!Enum.TryParse(port[4].Trim(), true, out _portData.stopBits) ||
                    !Enum.TryParse(port[3].Trim(), true, out _portData.parity))
                {
                    Logger.Error("TEST: Device Configuration Load Failed " + drivername);
                }

                // A handshake text not listed here leaves the handshake at its default.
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
                }
                // Gives the configured port name as the device's target.
                Targetting = _portData.sPortName;

                InitializeSerialPort();
            }
        }

        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientid = null)
        {
            Logger.Debug("Calling WriteDataAsync() method...");

            lock (_sync)
            {
                // When the driver is busy, paused or has no port, the job is dropped and no event
                // is raised.
                if (InUse || _serialPortHandler == null)
                    return;
                _status = DeviceStatusType.Idle;
            }

            _whoWeAreBeingUsedBy = hostname;

            // Only the first length bytes are decoded, as ASCII, so any byte above 127 reaches the
            // printer as '?'.
            new Thread(() => WriteToOptat(Encoding.ASCII.GetString(data, 0, length))).Start();
        }

        public void TestDeviceAsync()
        {
            Logger.Debug("Calling TestDeviceAsync() method...");

            lock (_sync)
            {
                if (InUse || _serialPortHandler == null)
                    return;
                _status = DeviceStatusType.Idle;
            }

            // The test runs off the caller's thread. A true result gives Ready and NO_ERROR, a
            // false one Failed and GENERAL_ERROR, and an exception Failed and DEVICE_FAULT.
            new Thread(() =>
            {
                try
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    var isTestSuccess = _serialPortHandler.TestAtb();
                    ChangeDeviceStatusTo(isTestSuccess ? DeviceStatusType.Ready : DeviceStatusType.Failed);
                    OnTestComplete(new DeviceTestCompleteEventArgs(isTestSuccess ? HostAnswerback.NO_ERROR : HostAnswerback.GENERAL_ERROR));
                }
                catch (Exception exc)
                {
                    Logger.Error("TestDeviceAsync() - ERROR: ", exc);
                    ChangeDeviceStatusTo(DeviceStatusType.Failed);
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.DEVICE_FAULT, exc.Message));
                }
            }).Start();
        }

        /// <summary>
        /// Reports Failed when the port is closed or the printer holds DSR or CTS low, otherwise
        /// re-announces the current status.
        /// </summary>
        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            // Raises DeviceStatusResponse even when the status is unchanged.
            ChangeDeviceStatusTo(_serialPortHandler != null && _serialPortHandler.CheckPortStatus() ? _status : DeviceStatusType.Failed);
        }

        /// <summary>
        /// Closes the port and opens it again with the configured settings.
        /// </summary>
        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");

            if (_serialPortHandler == null)
                return;

            try
            {
                _serialPortHandler.CloseSerialPort();
            }
            catch (Exception exc)
            {
                // A port that never opened has no stream to flush; it is replaced all the same.
                Logger.Error("Error occured in ReinitializeAsync(): ", exc);
            }
            // The new handler replaces the old one, and the status that results is Ready or
            // Failed.
            InitializeSerialPort();
        }

        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");

            lock (_criticalSection)
            {
                // Any status other than Failed becomes Paused, including Idle. A job already
                // running carries on, and its end sets Ready or Failed over Paused.
                if (_status != DeviceStatusType.Failed)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Paused);
                }
                return _status == DeviceStatusType.Paused;
            }
        }

        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");

            lock (_criticalSection)
            {
                if (_status == DeviceStatusType.Paused)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Ready);
                }
                // A Failed driver gives false here. So does a driver paused again by another
                // thread, even though it was resumed above.
                return _status == DeviceStatusType.Idle || _status == DeviceStatusType.Ready;
            }
        }

        /// <summary>
        /// Opens the port; a failure leaves the driver Failed rather than throwing.
        /// </summary>
        private void InitializeSerialPort()
        {
            try
            {
                _serialPortHandler = new SerialPortHandler();
                _serialPortHandler.CreateSerialPort(_portData.sPortName, _portData.iBaudRate, _portData.iDataBits,
                    _portData.stopBits, _portData.parity, _portData.handshake);
                // A port that is open but failing its status check leaves the driver Failed, not
                // Ready.
                ChangeDeviceStatusTo(_serialPortHandler.CheckPortStatus() ? DeviceStatusType.Ready : DeviceStatusType.Failed);
            }
            catch (Exception exc)
            {
                Logger.Error("OPTATDeviceDriver.InitializeSerialPort() - Exception :", exc);
                ChangeDeviceStatusTo(DeviceStatusType.Failed, ServiceStatus.Error, exc.Message);
            }
        }

        /// <summary>
        /// Sends the job, with a form feed after it when configured, as STX/ETX framed blocks.
        /// </summary>
        private void WriteToOptat(string message)
        {
            try
            {
                ChangeDeviceStatusTo(DeviceStatusType.Idle);

                if (_appendFormFeed)
                    message += FF;

                // A false result is reported as a communication error and an exception as a device
                // fault; both leave the driver Failed.
                if (_serialPortHandler.WriteData(message, message.Length))
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Ready);
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.NO_ERROR));
                }
                else
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Failed);
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.COMMUNICATION_ERROR, "DSR or CTS low"));
                }
            }
            catch (Exception exc)
            {
                Logger.Error("WriteToOptat() - ERROR: ", exc);
                ChangeDeviceStatusTo(DeviceStatusType.Failed);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, HostAnswerback.DEVICE_FAULT, exc.Message));
            }
        }

        private void ChangeDeviceStatusTo(DeviceStatusType status, ServiceStatus serviceStatus = ServiceStatus.None, string serviceStatusText = "")
        {
            // Logs and raises the event on every call, even when the status is the same.
            Logger.Info(ConfiguredName + " changed status to: " + status);
            _status = status;
            OnDeviceStatusResponse(new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // An error while releasing the port is logged and not rethrown, so Dispose does
                // not throw for it.
                try
                {
                    if (_serialPortHandler != null)
                        _serialPortHandler.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error(@"Error occured in Dispose(): ", ex);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
