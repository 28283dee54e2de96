using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.Logging;
using System.Management;
using System.Text;
using Microsoft.ApplicationInsights.DataContracts;

namespace Fenvato.PrintManager.MIR2SFTPDriver
{
#pragma warning restore 1591
    /// <summary>
    /// The MIR Driver writes data to MIR files in a directory.  No data is ever expected back.
    /// </summary>
    [DeviceDriverPlugin]
    public class MIRDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        // Hardware retry settings
        private const int MIR_RETRIES = 50;
        /// <summary>
        /// With 50 retries this allows about 15 seconds of waiting for one file open.
        /// </summary>
        private const int MIR_RETRY_DELAY = 300;       // milliseconds

        /// <summary>
        /// Only this many leading characters of a MIR name form the counter; the rest stays fixed.
        /// </summary>
        private const int MirDiskFieldLength = 5; 
        private const string MIRCONTROLFILE = "mirfile.txt";
        private const string MIRSTART = "AAAAAGAL.MIR";              // First MIR File to use.  Always Uppercase!
        private const int FilenameMax = 260;
        // References
        private static readonly Logging.ILogger Logger = new Log4NetLoggingService().GetLogger("MIRDriverLog");

        // Variables
        private readonly object _sync = new object();
        private readonly string _ordinal;
        private readonly string _mirDirectory = string.Empty;
        private readonly int _dumpData;

        // Properties
        /// <summary>
        /// Device Driver Short name
        /// </summary>
        public string ShortName
        {
            get { return "MIR"; }
        }

        /// <summary>
        /// Device Driver Detailed Description
        /// </summary>
        public string DetailedDescription
        {
            get { return "MIR Driver"; }
        }

        /// <summary>
        /// User configured name of this device
        /// </summary>
        public string ConfiguredName { get; set; }

        /// <summary>
        /// Little logic to determine if resource is available
        /// </summary>
        public bool InUse
        {
            get { return _status == DeviceStatusType.Paused; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public DeviceStatusType Status { get { return _status; } }
        #region Targetting
        /// <summary>
        /// README!  This method is designed to add a default value that will be used to associate a driver with a target
        /// </summary>
        public string Targetting { get; set; }
        #endregion Targetting

        private DeviceStatusType _status = DeviceStatusType.Idle;
        private string _whoWeAreBeingUsedBy = string.Empty;
        private string _mirClientId = string.Empty;
        private List<byte> _multipleBlockData;
        #region IDeviceDriver Implementation

        /// <summary>
        /// Surface event to inform interested parties that device driver 
        /// acquired resource
        /// </summary>
        public event EventHandler AcquiredOk;

        /// <summary>
        /// Expose internal method to trigger AcquiredOk event
        /// </summary>
        protected virtual void OnAcquiredOk(EventArgs e)
        {
            // Copying to a local means an unsubscribe on another thread between the null check and
            // the call cannot cause a NullReferenceException.
            var handler = AcquiredOk;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties the device driver failed
        /// to acquire resource
        /// </summary>
        public event EventHandler AcquisitionFailed;

        /// <summary>
        /// Expose internal method to trigger AcquisitionFailed event
        /// </summary>
        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            // Sets the status directly, so no DeviceStatusResponse is raised for this change.
            _status = DeviceStatusType.Error;
            var handler = AcquisitionFailed;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties of write completing successfully
        /// </summary>
        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        /// <summary>
        /// Expose internal method to trigger WriteCompleted event
        /// </summary>
        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            var handler = WriteCompleted;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties of write failure
        /// </summary>
        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        /// <summary>
        /// Expose internal method to trigger WriteFailure event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            _status = DeviceStatusType.Error;
            var handler = WriteFailed;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties of  test completion.
        /// </summary>
        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        /// <summary>
        /// Expose internal methold to trigger TestComplete event
        /// </summary>
        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var handler = TestComplete;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties of device's status
        /// </summary>
        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        /// <summary>
        /// Expose internal method to trigger DeviceStatusResponse event
        /// </summary>
        protected virtual void OnDeviceStatusResponse(EventArgs e)
        {
            var handler = DeviceStatusResponse;
            // An argument that is not a DeviceStatus reaches subscribers as null.
            if (handler != null) handler(this, e as DeviceStatus);
        }

        /// <summary>
        /// Indicates driver is receiving unexpected data from device
        /// </summary>
        public event EventHandler<DeviceData> AsyncDataFromDevice;

        /// <summary>
        /// Expose internal method to trigger AsyncDataFromDevice event
        /// </summary>
        protected virtual void OnAsyncDataFromDevice(EventArgs e)
        {
            var handler = AsyncDataFromDevice;
            if (handler != null) handler(this, e as DeviceData);
        }

        /// <summary>
        /// Surface event to inform interested parties driver released resource.
        /// Free to move on and utilize another driver.
        /// </summary>
        public event EventHandler ReleasedOk;

        /// <summary>
        /// Expose internal method to trigger ReleasedOk event
        /// </summary>
        protected virtual void OnReleasedOk(EventArgs e)
        {
            var handler = ReleasedOk;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Surface event to inform interested parties that drive is currently initializing
        /// </summary>
        public event EventHandler InitializeComplete;


        /// <summary>
        /// Expose internal method to trigger InitializeComplete
        /// </summary>
        protected virtual void OnInitializeComplete(EventArgs e)
        {
            var handler = InitializeComplete;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Contstructor
        /// </summary>
        public MIRDriver()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configparams">Name value collection of config values</param>
        public MIRDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling MIR(NameValueCollection) method...");
            // With no configuration the driver stays Idle with an empty directory.
            if (configparams is null)
                return;
            ApplicationInsights.Instance.LogEvent("Driver Type", new Dictionary<string, string> { { "Driver Type", ShortName }, { "Detailed Description", DetailedDescription } });
            var driverName = configparams["Driver"];
            _ordinal = configparams["Ordinal"];
            // A missing or non-numeric value turns dumping off.
            if (!int.TryParse(configparams["Dump Data"], out _dumpData))
                _dumpData = 0;
            Logger.Debug("MIR Ordinal = " + _ordinal);
            Logger.Debug("TEST: Loaded and configured " + driverName);
            _mirDirectory = configparams["Uri"];
            if (string.IsNullOrEmpty(_mirDirectory))
            {
                Logger.Error("MIR directory not found.");
                _status = DeviceStatusType.Error;
                // Raised from within the constructor, so no outside subscriber can be attached
                // yet; the lasting effect is the Error status.
                OnAcquisitionFailed(EventArgs.Empty);
            }
            Logger.Info("MIRDirectory = " + _mirDirectory);
            this.Targetting = _mirDirectory;
            
        }

        /// <summary>
        /// Method device drivers need to publish.  Transaction Manager will only call
        /// ReinitializeDevice when device has initializing resource to a false (means new
        /// data can be sent to device) or device driver can not successfully recover.
        /// </summary>
        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");
            // Only an Error status is reset; any other state is left as it is.
            if (_status != DeviceStatusType.Error) return;
            Logger.Debug("Calling ReinitializeAsync() method....");
            ChangeDeviceStatusTo(DeviceStatusType.Idle);
        }
        /// <summary>
        /// Asynchronous method to test device driver.  Successful test should result in
        /// driver translating internal test instructions into instructions appropriate
        /// for the device this driver is maintaining.
        /// </summary>
        public void TestDeviceAsync()
        {
            ManagementObjectSearcher osSearcher = null;
            try
            {
                Logger.Debug("Calling TestDeviceAsync() method...");
                osSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                // Lines in the test print are separated by carriage returns only.
                string data = "ELSAVAN PRINT MANAGER (GPM.NET)\r\r\r\r\r\r";
                data += "Test Print for " + ShortName + "(" + DetailedDescription + ")\r\r";
                data += "The information below describes MIR directory settings.\r\r";
                data += "Submitted Time:          " + DateTime.Now.ToLongDateString() + "\r";
                data += "MIR Directory Name:      " + _mirDirectory + "\r";
                data += "Ordinal:                 " + _ordinal + "\r";
                // First throws if the query returns nothing; the catch below then reports the test
                // as failed.
                var osname = osSearcher.Get().OfType<ManagementObject>().Select(
                        (x) => x.GetPropertyValue("Caption")).First();
                var osVersion = osname != null ? osname.ToString() : "Unknown";
                data += "\rEnvironment:             " + osVersion;

                var encoding = new UTF8Encoding();
                var testData = encoding.GetBytes(data);

                // When the driver is not Idle the test is abandoned and only the current status is
                // reported; TestComplete is not raised.
                if (_status != DeviceStatusType.Idle)
                {
                    Logger.Warn("MIR device Staus = " + _status);
                    // Re-announces the current status without changing it.
                    ChangeDeviceStatusTo(_status);
                    return;
                }
                Logger.Info("MIR device is available");
                if (_dumpData != 0)
                {
                    ThreadStart starter = delegate { Utilities.DataDump(testData, ShortName); };
                    // The dump runs on its own thread so it does not hold up the test write.
                    new Thread(starter).Start();
                }
                lock (_sync)
                {
                    Func<byte[], string, AnswerBack> test = WriteData;
                    // The test print goes through the same WriteData path as real data, so it
                    // writes an actual file into the MIR directory and consumes the next name.
                    test.BeginInvoke(testData, "", TestDeviceCompleted, test);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("TestDeviceAsync() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.TransactionFailed, ex.Message));
            }
            finally
            {
                if (osSearcher != null)
                {
                    osSearcher.Dispose();
                    osSearcher = null;
                }
            }
        }

        /// <summary>
        /// Provide a means to inform device driver new information (data, print buffer,
        /// transaction instructions, etc.) for the device is part of current transaction
        /// ready to process.  Call method asynchronously to continue client thread.
        /// </summary>
        /// <param name="hostname">Name of host for which data is destined to</param>
        /// <param name="data">Data be to written to device. May be null, so check before assuming usable</param>
        /// <param name="length">Length of data buffer.  Used when more than one packet makes a single transaction complete</param>
        /// <param name="documentid">ID for host item that started this chain of events</param>
        /// <param name="dataIsIncomplete">Optional. Indicates if this data is part of a complete dataset.  When not passed assumes data is complete.</param>
        /// <param name="tcnreference">TCN reference returned with the answerback</param>
        /// <param name="clientid">Client ID reported with the ticket status</param>
        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false , string tcnreference = "" , string clientid = null)
        {
            Logger.Debug("Calling WriteDataAsync() method...");
            _mirClientId = clientid;
            if (_multipleBlockData == null)
            {
                Logger.Debug("WriteDataAsync - Create _multipleBlockData");
                _multipleBlockData = new List<byte>();
            }
            // Blocks are appended until a call arrives with dataIsIncomplete false. That call
            // sends the concatenation of every block received since the last send.
            if (data != null)
                _multipleBlockData.AddRange(data);
            Logger.Debug("WriteDataAsync - _multipleBlockData.AddRange(data)");
            if (dataIsIncomplete)
            {
                // Each partial block is acknowledged as successful at once, before anything
                // reaches disk.
                OnWriteCompleted(new DeviceWriteSuccessEventArgs(hostname, HostAnswerback.Successful));
                return;
            }
            if (_dumpData != 0 && data != null)
            {
                ThreadStart starter = delegate { Utilities.DataDump(data, ShortName); };
                new Thread(starter).Start();
            }
            if (_status != DeviceStatusType.Busy && _status != DeviceStatusType.Paused) 
            {
                Logger.Info("MIR device is available");
                lock (_sync)
                {
                    // Recorded under the lock so WriteDataCompleted can report which host the
                    // write belonged to.
                    _whoWeAreBeingUsedBy = hostname;
                    Func<byte[], string, AnswerBack> write = WriteData;
                    // ToArray copies the accumulated bytes, so clearing _multipleBlockData below
                    // does not affect the buffer handed to WriteData.
                    var dataToSend = _multipleBlockData.ToArray();
                    Logger.Debug("WriteDataAsync - _multipleBlockData.ToArray()");
                    // The delegate is passed as state so the callback can call EndInvoke on it.
                    // Delegate BeginInvoke runs WriteData on a thread-pool thread and is supported
                    // only on .NET Framework.
                    write.BeginInvoke(dataToSend, tcnreference, WriteDataCompleted, write);
                };
            }
            else
            {
                ChangeDeviceStatusTo(_status);
            }
            // The buffer is cleared whether or not it was sent. When the driver is Busy or Paused
            // the accumulated blocks are dropped and only the current status is reported.
            _multipleBlockData = null;
        }

        /// <summary>
        /// Asynchronous method to obtain current device status.
        /// </summary>
        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            ChangeDeviceStatusTo(_status);
        }

        /// <summary>
        /// Toggle driver between Pause and resume state.
        /// </summary>
        /// <returns>Paused [true|false]</returns>
        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            var paused = false;
            lock (_sync)
            {
                // Any status except Error, including Busy, becomes Paused. The return value is
                // true only when the driver ends up Paused.
                if (_status != DeviceStatusType.Error)
                    ChangeDeviceStatusTo(DeviceStatusType.Paused);
                paused = _status == DeviceStatusType.Paused;
            }
            return paused;
        }

        /// <summary>
        /// Toggle driver between Pause and resume state.
        /// </summary>
        /// <returns>Resumed [True|False]</returns>
        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");
            var resumed = false;
            lock (_sync)
            {
                if (_status == DeviceStatusType.Paused)
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                // True whenever the driver ends in Busy or Idle, including calls made while it was
                // not paused.
                resumed = _status == DeviceStatusType.Busy || _status == DeviceStatusType.Idle;
            }
            return resumed;
        }
        #endregion

        /// <summary>
        /// Raises DeviceStatusResponse on the calling thread, which for completed writes and tests
        /// is a thread-pool thread.
        /// </summary>
        private void ChangeDeviceStatusTo(DeviceStatusType status, ServiceStatus serviceStatus = ServiceStatus.NotSet, string serviceStatusText = "")
        {
            Logger.Info(ConfiguredName + " changed status to: " + status);
            this._status = status;
            OnDeviceStatusResponse(new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

         /// <summary>
        /// Method used to access framework to execute specific call to given attached device.
        /// </summary>
        /// <param name="data">Data to be written to attached device</param>
        /// <param name="tcnref"></param>
        /// <returns>Indicate if transaction with attached device succeeded.</returns>
        private AnswerBack WriteData(byte[] data, string tcnref)
        {
            Logger.Debug("Calling WriteData() method...");
            ChangeDeviceStatusTo(DeviceStatusType.Busy);
            var localAnswerBack = new AnswerBack();
            FileStream mirControlFileStream = null;
            localAnswerBack.HostAnswerBack = HostAnswerback.TransactionFailed;
            localAnswerBack.TcnNumber = tcnref;
            try
            {
                // The control file stays open, with others limited to reading, until the finally
                // block disposes it. Another driver instance or process that tries to open it for
                // ReadWrite gets an IOException and waits in its own retry loop, so two writers
                // cannot take the same name.
                mirControlFileStream = LockControlFile(_mirDirectory);
                if (mirControlFileStream != null)
                {
                    var fileName = ReadControlFile(mirControlFileStream);
                    // The control file is advanced only after the data file is saved. If saving
                    // fails the name is not consumed, and the next write reuses it.
                    if (SaveMirDataToDisk(_mirDirectory, fileName, data))
                    {
                        var incrementedFileName = IncrementMirFileName(fileName);
                        WriteControlFile(mirControlFileStream, incrementedFileName);
                        localAnswerBack.HostAnswerBack = HostAnswerback.Successful;
                        ApplicationInsights.Instance.LogEvent("MIR Ticket Status", new Dictionary<string, string> { { "Is MIR Ticket Printed?", "YES" }, { "Client ID", _mirClientId } });
                    }
                }
                else
                {
                    Logger.Error("Error! MIR Control file for folder " + _mirDirectory + " could not be accessed!");
                    ApplicationInsights.Instance.LogEvent("MIR Ticket Status", new Dictionary<string, string> { { "Is MIR Ticket Printed?", "NO" }, { "Client ID", _mirClientId } });
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("Unexpected error in MIRDriver WriteData()", ex);
                ApplicationInsights.Instance.LogEvent("MIR Ticket Status", new Dictionary<string, string> { { "Is MIR Ticket Printed?", "NO" }, { "Client ID", _mirClientId } });
            }
            finally
            {
                if (mirControlFileStream != null)
                    mirControlFileStream.Dispose();
            }
            return localAnswerBack;
        }

        private static FileStream LockControlFile(string sMirDirectory)
        {
            FileStream mirControlFileStream = null;
            try
            {
                var sMirControlFilePath = sMirDirectory + "\\" + MIRCONTROLFILE;
                Logger.Debug("LockControlFile sMirControlFilePath = " + sMirControlFilePath);

                // A missing directory is created first so that OpenOrCreate can create the control
                // file inside it.
                if (!Directory.Exists(sMirDirectory))
                {
                    Logger.Info("WriteControlFile() - Creating MIR directory " + sMirDirectory);
                    Directory.CreateDirectory(sMirDirectory);                    
                }
                // Only IOException, such as a sharing violation, is retried: up to 50 attempts 300
                // ms apart, about 15 seconds. Any other exception, or running out of attempts,
                // returns null, and WriteData then reports the ticket as not printed.
                for (int i = 0; i < MIR_RETRIES; i++)
                {
                    try
                    {
                        mirControlFileStream = new FileStream(sMirControlFilePath,
                            FileMode.OpenOrCreate,
                            FileAccess.ReadWrite,
                            FileShare.Read);
                        break;
                    }
                    catch (IOException e)
                    {
                        Logger.Warn("MIR Control File could not be read - ", e);
                    }
                    Thread.Sleep(MIR_RETRY_DELAY);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("ReadControlFile() - Exception: ", ex);
            }
            return mirControlFileStream;
        }

        private static string ReadControlFile(FileStream mirControlFileStream)
        {
            var mirFileName = MIRSTART;
            try
            {
                // The reader is not disposed, because that would close the control stream that
                // WriteControlFile still has to write to.
                var streamReader = new StreamReader(mirControlFileStream);
                mirFileName = streamReader.ReadLine();
                // An empty or newly created control file yields no line, so numbering starts at
                // MIRSTART. If reading throws, mirFileName still holds MIRSTART.
                if (string.IsNullOrEmpty(mirFileName))
                {
                    mirFileName = MIRSTART;
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("ReadControlFile() - Exception: ", ex);
            }
            return mirFileName;
        }

        private static bool SaveMirDataToDisk(string sMirDirectory, string sMirFileName, byte[] data)
        {
            Logger.Debug("Calling SaveMirDataToDisk() method...");
            FileStream fStream = null;
            var saved = false;
            try
            {
                var sFilePath = sMirDirectory + "\\" + sMirFileName;
                // Same retry rule as LockControlFile: only IOException is retried, 50 times at 300
                // ms. saved becomes true only after both the write and the flush succeed.
                for (int i = 0; i < MIR_RETRIES; i++)
                {
                    try
                    {
                        // FileMode.Create overwrites an existing file of the same name, which can
                        // happen once the counter wraps. Invalid path characters are removed
                        // first, from the whole path including the directory.
                        fStream = new FileStream(CleanPath(sFilePath), FileMode.Create, FileAccess.Write, FileShare.None);
                        var writer = new BinaryWriter(fStream);
                        writer.Write(data);
                        writer.Flush();
                        saved = true;
                        Logger.Info("MIR Data written to " + sFilePath + " successfully.");
                        break;
                    }
                    catch (IOException e)
                    {
                        Logger.Warn("MIR Data File " + sFilePath + " could not be written - ", e);
                    }
                    Thread.Sleep(MIR_RETRY_DELAY);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("SaveMirDataToDisk() - Exception: ", ex);
            }
            finally
            {
                if (fStream != null)
                    fStream.Dispose();
            }
            return saved;
        }

        private static string CleanPath(string sFilePath)
        {
            return Path.GetInvalidPathChars().
                    Aggregate(sFilePath, (current, c) => current.Replace(c.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty));
        }
        /// <summary>
        /// Treats the first five characters as a base-26 letter counter and leaves the rest of the
        /// name untouched. The rightmost of the five is incremented; a 'Z' becomes 'A' and carries
        /// one place left. For example AAAAAGAL.MIR becomes AAAABGAL.MIR, and AAAAZGAL.MIR becomes
        /// AAABAGAL.MIR. After ZZZZZ every position wraps and numbering restarts at AAAAA, so 26^5
        /// = 11,881,376 names are issued before one repeats. The name must have at least five
        /// characters.
        /// </summary>
        private static string IncrementMirFileName(string sFileName)
        {
            Logger.Debug("Calling IncrementMirFileName() method...");
            // Uppercasing lets a lowercase name in the control file still increment and wrap
            // correctly, and the name written back is always uppercase.
            var chArray = sFileName.ToUpper().ToCharArray();
            int offset = MirDiskFieldLength - 1;
            // The loop ends either at the first position that does not carry, or when offset drops
            // below zero after a full wrap.
            while (offset >= 0)
            {
                if (chArray[offset] == 'Z')
                {
                    chArray[offset] = 'A';
                    offset--;
                }
                else
                {
                    // A character other than 'Z' is advanced by one code point, so only the
                    // letters A to Y step to the next letter.
                    chArray[offset]++;
                    break;
                }
            }
            Logger.Info("New MIR file name = " + new string(chArray));
            return new string(chArray);
        }

        private static void WriteControlFile(FileStream mirControlFileStream, string sIncrementedFileName)
        {
            Logger.Debug("Calling WriteControlFile() method...");
            try
            {
                // The reader has already moved the stream position, so it is reset to overwrite
                // the first line. The file is not truncated; any leftover bytes sit after the new
                // line break, and only the first line is ever read.
                mirControlFileStream.Position = 0;
                // Not disposed, for the same reason as the reader; Flush is what pushes the bytes
                // into the file.
                var writer = new StreamWriter(mirControlFileStream);
                writer.WriteLine(sIncrementedFileName);
                writer.Flush();
                Logger.Info("MIR Control file updated successfully.");
            }
            catch (IOException ex)
            {
                Logger.Error("WriteControlFile() - Exception: ", ex);
                throw;
            }
        }

        #region Non-Public Methods
        /// <summary>
        /// Method passed to asynchronous call that will trigger when call activity completes
        /// If write was successful driver should send transaction a Successful message,
        /// otherwise a DataNotFound message should be sent.
        /// </summary>
        /// <param name="asyncResult"></param>
        public void WriteDataCompleted(IAsyncResult asyncResult)
        {
            try
            {
                var del = (Func<byte[], string, AnswerBack>)asyncResult.AsyncState;
                // EndInvoke rethrows any exception that escaped WriteData, which then lands in the
                // catch below.
                var answerBack = del.EndInvoke(asyncResult);
                if (answerBack.HostAnswerBack == HostAnswerback.Successful)
                {
                    Logger.Info("MIR file creation completed successfully.");
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy, answerBack));
                }
                else
                {
                    // No WriteFailed event is raised here; failure shows only as the Error status,
                    // which ReinitializeAsync returns to Idle.
                    Logger.Error("MIR file can't be created.");
                    ChangeDeviceStatusTo(DeviceStatusType.Error);
                }
            }
            catch (Exception callException)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(callException));
                Logger.Error("WriteDataCompleted() - Exception : ", callException);
                ChangeDeviceStatusTo(DeviceStatusType.Error); 
            }
        }


        /// <summary>
        /// Asynchronous method generated when device driver test method completes.  The idea
        /// is to acquire the device, format appropriate command to test it, then 
        /// send acquired command over link, asynch, and when completed over the link
        /// release the device and post asynch event informing client method of status
        /// of test.
        /// </summary>
        /// <param name="asyncResult">Number specific to asynchronous call since overloaded</param>
        public void TestDeviceCompleted(IAsyncResult asyncResult)
        {
            try
            {
                Logger.Debug("Calling TestDeviceCompleted() method...");
                var del = (Func<byte[], string, AnswerBack>)asyncResult.AsyncState;
                var answerback = del.EndInvoke(asyncResult);
                if (answerback.HostAnswerBack == HostAnswerback.Successful)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.Successful));
                }
                else
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Error);
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.TransactionFailed));
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(ex));
                Logger.Error("TestDeviceCompleted() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.TransactionFailed, ex.Message));
            }
        }

        /// <summary>
        /// Nothing is held between calls; each write opens and disposes its own streams.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (disposing)
            {
                Logger.Debug("Calling Dispose() method...");
            }
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(this);
        }
#pragma warning restore 1591
        #endregion
    }
}
