/*
 * Implements a device driver that accepts print data and tests without sending them anywhere, and
 * reports success through events. Each write or test call moves the shared status field to InUse
 * and then straight back to Available, raising DeviceStatusResponse for each change. It then
 * raises WriteCompleted or TestComplete with an OK answerback. When the Dump Data setting parses
 * to a nonzero number, the received bytes are handed to a data-dump utility on a new thread.
 * Pause, Resume and the InUse property read or change the same status field under one lock object.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Text;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;

namespace Fenvato.PrintManager.NullDriver
{
    [DeviceDriverPluginAttribute]
    public class NULLDeviceDriver :
        Fenvato.PrintManager.DeviceDrivers.Interfaces.IFenvatoDeviceDriverInterface,
        IDisposable
    {
        /// <summary>
        /// One logger, shared by every instance, writes under the NullDriverLog name.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("NullDriverLog");
        /// <summary>
        /// Guards reads and changes of _status in InUse, Pause and Resume; ChangeDeviceStatusTo
        /// itself takes no lock.
        /// </summary>
        private object _sync = new object();
        private DeviceStatusType _status = DeviceStatusType.Available;
        /// <summary>
        /// Holds the hostname from the latest WriteDataAsync call, so the success events name that
        /// host; it starts empty.
        /// </summary>
        private string _whoWeAreBeingUsedBy = string.Empty;
        private string _ordinal;
        /// <summary>
        /// Nonzero turns on dumping of written and test data; it stays 0 with the parameterless
        /// constructor, a null collection, or a missing or non-integer setting.
        /// </summary>
        private readonly int _dumpData;

        #region IFenvatoDeviceDriverInterface

        public string ShortName
        {
            get { return "NULL"; }
        }

        public string DetailedDescription
        {
            get { return "NULL Printer"; }
        }

        public string ConfiguredName { get; set; }

        public bool InUse
        {
            get
            {
                var interfaceInUse = false;
                lock (_sync) ///Turning away from driver level sync. Only interface level now
                {
                    interfaceInUse = (_status == DeviceStatusType.InUse);
                }
                return (interfaceInUse);
            }
        }

        /// <summary>
        /// Read without taking the lock, unlike InUse.
        /// </summary>
        public DeviceStatusType Status
        {
            get { return (_status); }
        }

        public string Targetting { get; set; }

        public event EventHandler AcquiredOk;

        protected virtual void OnAcquiredOk(EventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation; every On method below uses
            // the same pattern.
            var handler = AcquiredOk;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler AcquisitionFailed;

        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            var handler = AcquisitionFailed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            var handler = WriteCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            var handler = WriteFailed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        protected virtual void OnDeviceStatusResponse(DeviceStatus e)
        {
            var handler = DeviceStatusResponse;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DeviceData> AsyncDataFromDevice;

        protected virtual void OnAsyncDataFromDevice(DeviceData e)
        {
            var handler = AsyncDataFromDevice;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler ReleasedOk;

        protected virtual void OnReleasedOk(EventArgs e)
        {
            var handler = ReleasedOk;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler InitializeComplete;

        protected virtual void OnInitializeComplete(EventArgs e)
        {
            var handler = InitializeComplete;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var handler = TestComplete;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion IFenvatoDeviceDriverInterface

        /// <summary>
        /// Leaves _ordinal null, _dumpData at 0 and Targetting unset.
        /// </summary>
        public NULLDeviceDriver()
        {
        }

        public NULLDeviceDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling Null(NameValueCollection) method...");
            // A null collection leaves the driver unconfigured, the same as the parameterless
            // constructor.
            if (configparams == null)
            {
                return;
            }
            // Used only in the log message below.
            var driver = configparams["Driver"];
            // Use safe parsing to default to 0 instead of throwing on invalid values
            if (!int.TryParse(configparams["Dump Data"], out _dumpData))
            {
                // TryParse already outputs 0 on failure, so this restates the default; for example
                // "2" enables dumping, while "yes" or a missing key leaves it off.
                _dumpData = 0;
            }
            // The ordinal is only logged here.
            _ordinal = configparams["Ordinal"];
            Logger.Debug("Null Ordinal = " + _ordinal);
            Logger.Debug("TEST: Loaded and configured " + driver);

            //Used to identify the targeted platform
            Targetting = Resources.MESSAGE_NOT_APPLICABLE;
        }

        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientid = null)
        {
            Logger.Debug("Calling WriteDataAsync() method...");
            // Recorded first so WriteCompleted reports the calling host; length, documentid and
            // the remaining parameters are not used.
            _whoWeAreBeingUsedBy = hostname;
            if (_dumpData != 0)
            {
                // The dump runs on a separate thread, so WriteCompleted may be raised before
                // dumping finishes.
                new Thread(() => Common.Utilities.DataDump(data, ShortName)).Start();
            }

            // Both transitions run synchronously, so listeners see InUse then Available before
            // WriteCompleted, and the driver is Available again when the method returns.
            ChangeDeviceStatusTo(DeviceStatusType.InUse);

            ChangeDeviceStatusTo(DeviceStatusType.Available);

            OnWriteCompleted(
                new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, Common.HostAnswerback.OK));
        }

        public void TestDeviceAsync()
        {
            Logger.Debug("Calling TestDeviceAsync() method...");
            var encoding = new UTF8Encoding();
            // A fixed message is the only data a test uses; it is dumped under the same condition
            // as real writes.
            var byteArray = encoding.GetBytes("Dummy Data for NULL Driver Test");
            if (_dumpData != 0)
            {
                new Thread(() => Common.Utilities.DataDump(byteArray, ShortName)).Start();
            }

            ChangeDeviceStatusTo(DeviceStatusType.InUse);

            ChangeDeviceStatusTo(DeviceStatusType.Available);

            OnTestComplete(
                new DeviceTestCompleteEventArgs(Common.HostAnswerback.OK));
        }

        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            // Sets the status to its current value, which changes nothing but raises
            // DeviceStatusResponse so the caller gets the status through the event.
            ChangeDeviceStatusTo(_status);
        }

        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");

            // Only an Offline driver moves to Available; nothing here sets Offline, so for this
            // driver the call normally just logs.
            if (_status == DeviceStatusType.Offline)
            {
                Logger.Debug("Calling ReinitializeAsync() method....");
                ChangeDeviceStatusTo(DeviceStatusType.Available);
            }
        }

        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            var interfaceInPaused = false;
            lock (_sync) ///Turning away from driver level sync. Only interface level now
            {
                // An Offline driver stays Offline, and any other status, including InUse, becomes
                // Paused. The result is true when the status ends as Paused, so calling Pause
                // twice returns true both times.
                if (_status != DeviceStatusType.Offline)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Paused);
                }
                interfaceInPaused = (_status == DeviceStatusType.Paused);
            }
            return (interfaceInPaused);
        }

        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");
            var interfaceNotPaused = false;
            lock (_sync) ///Turning away from driver level sync. Only interface level now
            {
                // The status is Paused here, so InUse reads false and the driver goes to
                // Available. The lock inside InUse is on the same object and taken by the same
                // thread, so it does not block.
                if (_status == DeviceStatusType.Paused)
                {
                    ChangeDeviceStatusTo((InUse ? DeviceStatusType.InUse : DeviceStatusType.Available));
                }
                // Also true when the driver was not paused but already InUse or Available; false
                // for Offline.
                interfaceNotPaused = (_status == DeviceStatusType.InUse || _status == DeviceStatusType.Available);
            }
            return (interfaceNotPaused);
        }

        /// <summary>
        /// Every status change passes through here, so each one is logged and announced; the
        /// service status defaults to not provided.
        /// </summary>
        private void ChangeDeviceStatusTo(DeviceStatusType status, Common.ServiceStatus serviceStatus = Common.ServiceStatus.SERVICE_STATUS_NOT_PROVIDED, string serviceStatusText = "")
        {
            Logger.Info(ConfiguredName + " changed status to: " + status);
            _status = status;

            OnDeviceStatusResponse(
                new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

        /// <summary>
        /// Sets Available and raises WriteCompleted for the last recorded host, with no InUse step
        /// first; exceptions thrown by event handlers are logged instead of reaching the caller.
        /// </summary>
        public void WriteDataCompleted(IAsyncResult asyncResult)
        {
            try
            {
                ChangeDeviceStatusTo(DeviceStatusType.Available);

                OnWriteCompleted(
                    new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, Common.HostAnswerback.OK));
            }
            catch (Exception e)
            {
                Logger.Error("WriteDataCompleted() - Exception : ", e);
            }
        }

        /// <summary>
        /// Holds no unmanaged resources, so disposing only logs.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                Logger.Debug("Calling Dispose() method...");
            }
        }

        /// <summary>
        /// Public implementation of IDisposable pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
