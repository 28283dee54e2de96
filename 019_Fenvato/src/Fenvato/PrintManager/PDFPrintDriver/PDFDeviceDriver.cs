/*
 * Prints PDF tickets sent by host handlers. Data blocks are gathered until a ticket is complete,
 * then the print runs on a thread-pool thread through a PDF library that matches the process
 * bitness. The print loads the PDF and redraws its first page on a new page, at a size and offset
 * taken from the PageSettings string and an XML pagination file. It then sends the page to a
 * Windows printer with a chosen paper bin and polls the job status. The status in _status gates
 * the work: WriteDataAsync and TestDeviceAsync start only from Idle, and completion callbacks move
 * it to Idle or InError. Outcomes reach callers only through events, raised from completion
 * callbacks that are posted to the caller's SynchronizationContext when there is one.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Collections.Specialized;
using System.Printing;
using System.Drawing;

using Fenvato.Communications.Hosts;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.HostHandlers.Interfaces;
using Fenvato.PrintManager.Logging;


namespace Fenvato.PrintManager.PDFPrintDriver
{
    [DeviceDriverPlugin]
    public class PDFDeviceDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        /// <summary>
        /// The library DLL for 32-bit processes. AcquireDevice, WriteToQuickPdf and TestDevice pick
        /// this or DllPath64Bit by IntPtr.Size.
        /// </summary>
        private const string DllPath32Bit = "DebenuPDFLibraryDLL1115.dll";
        private const string DllPath64Bit = "DebenuPDFLibrary64DLL1115.dll";
        /// <summary>
        /// Passed to UnlockKey on every library instance the driver creates. AcquireDevice treats
        /// any return other than 1 as a failure.
        /// </summary>
        private const string FullKey816 = "YOUR-DEBENU-LICENSE-KEY";
        /// <summary>
        /// How many milliseconds a job may stay in a waiting or printing status before
        /// WriteToQuickPdf stops polling and reports the ticket as printed.
        /// </summary>
        private const int Timelimit = 10000;
        /// <summary>
        /// Library instance kept by AcquireDevice after a successful unlock. Dispose clears it.
        /// </summary>
        private object _objQuickPdf;
        /// <summary>
        /// Built fresh by WriteToQuickPdf for each ticket while _sync is held, and released on its
        /// exit paths.
        /// </summary>
        private DebenuPDFLibraryDLL1115.PDFLibrary quickPdf;
        /// <summary>
        /// Set once AcquireDevice succeeds, so later prints and tests skip loading and unlocking
        /// again.
        /// </summary>
        private bool _isDeviceAcquired;
        /// <summary>
        /// Host of the latest accepted ticket. Completion and failure events name it.
        /// </summary>
        private string _whoWeAreBeingUsedBy;
        private readonly string _pageSettings;
        /// <summary>
        /// Parsed with int.Parse in every accepted WriteDataAsync call, so the Ordinal setting must
        /// be numeric by then.
        /// </summary>
        private readonly string _ordinal;
        private readonly string _configFilePath;
        /// <summary>
        /// Any nonzero value dumps each received block on its own thread.
        /// </summary>
        private readonly int _dumpData;
        /// <summary>
        /// Gates all work: only Idle accepts a ticket or a test.
        /// </summary>
        private DeviceStatusType _status = DeviceStatusType.Idle;
        /// <summary>
        /// Bytes of the current ticket received so far. It is null between tickets.
        /// </summary>
        private List<byte> _multipleBlockData;
        /// <summary>
        /// Guards _multipleBlockData, the Busy wait in WriteDataAsync and the whole of
        /// WriteToQuickPdf. A running print therefore holds it until its job status is known.
        /// </summary>
        private readonly object _sync = new object();
        private bool usedefaultPrinter;
        /// <summary>
        /// Counts the 2-second waits made during the current Busy check.
        /// </summary>
        private int timerCount;
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PDFDriverLog");
        /// <summary>
        /// This folder and everything in it is removed when the driver is built from configuration.
        /// </summary>
        private readonly string folderpath = @"C:\Users\Default\AppData\Roaming\RailTicketsPDF";
        /// <summary>
        /// Client id from the most recent WriteDataAsync call, added to telemetry events.
        /// </summary>
        private string _pdfClientId = string.Empty;

        public PDFDeviceDriver()
        {
        }

        /// <summary>
        /// Reads the driver settings from configuration keys. A null collection returns before the
        /// telemetry call, so Targetting, _ordinal and _pageSettings stay null.
        /// </summary>
        public PDFDeviceDriver(NameValueCollection configparams)
        {
            Logger.Debug("Calling PDF(NameValueCollection) method...");
            if (configparams == null) return;

            ApplicationInsights.Instance.LogEvent("Driver Type",
                 new Dictionary<string, string>{{"Driver Type",this.ShortName },
                                            {"Detailed Description",this.DetailedDescription }});
            var drivername=configparams["Driver"];//Driver Class reflection name
            _ordinal = configparams["Ordinal"];
            // A missing or non-numeric "Dump Data" value gives 0, which turns dumping off.
            if (!int.TryParse(configparams["Dump Data"], out _dumpData)) _dumpData = 0;
            var _isDefaultPrinter = configparams["DefaultPrinter"];
            // bool.TryParse accepts only "true" or "false" in any case. Anything else, including a
            // missing key, leaves usedefaultPrinter false.
            if (bool.TryParse(_isDefaultPrinter, out usedefaultPrinter)) { Logger.Debug("We are using default printer:  " + _isDefaultPrinter); }
            else { usedefaultPrinter = false; }
            var windowsPrinter = configparams["Windows Printer"];
            string printerName;
            // A configured printer name wins, trimmed of spaces. Otherwise the name comes from a
            // new PrintDocument, whose settings start on the system default printer.
            if (!String.IsNullOrEmpty(windowsPrinter))
            {
                printerName = windowsPrinter.Trim(' ');
                Logger.Info("PDF printer fetched from config file : " + printerName);
            }
            else
            {
               
                using (var printdoc = new System.Drawing.Printing.PrintDocument())
                {
                    printerName = printdoc.PrinterSettings.PrinterName.Trim(' ');
                }
            }
            Targetting = printerName;
            _pageSettings = configparams["PageSettings"];
            _configFilePath = configparams["ConfigFilePath"];
            // With no ConfigFilePath, the pagination XML is expected in the application base
            // directory as PaginationSettings.xml.
            if (String.IsNullOrEmpty(_configFilePath))
                _configFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\PaginationSettings.xml";
            // The delete is recursive. If it throws, for example on a file that is in use, the
            // exception leaves the constructor.
            if (Directory.Exists(folderpath))
            {
                Directory.Delete(folderpath, true);              
            }
        }

        public event EventHandler AcquiredOk;

        protected virtual void OnAcquiredOk(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke. The other raisers
            // below do the same.
            var copy = AcquiredOk;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler AcquisitionFailed;

        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            // Sets InError directly, not through ChangeDeviceStatusTo, so no DeviceStatusResponse
            // event announces the change.
            _status = DeviceStatusType.InError;
            var copy = AcquisitionFailed;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            var copy = WriteCompleted;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            // The status becomes InError here without a status event. Every refused or failed
            // write therefore leaves later tickets refused until something sets Idle again.
            _status = DeviceStatusType.InError;
            var copy = WriteFailed;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        /// <summary>
        /// Casts the argument to DeviceStatus, so any other EventArgs type throws
        /// InvalidCastException. ChangeDeviceStatusTo always passes a DeviceStatus.
        /// </summary>
        protected virtual void OnDeviceStatusResponse(EventArgs e)
        {
            var copy = DeviceStatusResponse;
            if (copy != null)
            {
                copy(this, (DeviceStatus)e);
            }
        }

        public event EventHandler<DeviceData> AsyncDataFromDevice;

        protected virtual void OnAsyncDataFromDevice(EventArgs e)
        {
            var copy = AsyncDataFromDevice;
            if (copy != null)
            {
                copy(this, (DeviceData)e);
            }
        }

        public event EventHandler ReleasedOk;

        protected virtual void OnReleasedOk(EventArgs e)
        {
            var copy = ReleasedOk;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler InitializeComplete;

        protected virtual void OnInitializeComplete(EventArgs e)
        {
            var copy = InitializeComplete;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            var copy = TestComplete;
            if (copy != null)
            {
                copy(this, e);
            }
        }

        public string ShortName => "PDF";

        public string DetailedDescription => "PDF Printer";

        public string ConfiguredName { get; set; }

        /// <summary>
        /// True only while Paused. Dispose returns early in that state.
        /// </summary>
        public bool InUse => (_status == DeviceStatusType.Paused);

        public DeviceStatusType Status => _status;

        /// <summary>
        /// The Windows printer name used for the custom printer setup, the job-status polling and
        /// the test page.
        /// </summary>
        public string Targetting { get; set; }

        /// <summary>
        /// Takes one block of a ticket. A block flagged incomplete is buffered and acknowledged
        /// with GPrintOk at once, and the final block starts a print of all buffered bytes. An
        /// accepted ticket raises WriteCompleted right away, then WriteCompleted or WriteFailed
        /// again from WriteDataCompleted when the print ends. An exception here sets InError and
        /// raises WriteFailed naming _whoWeAreBeingUsedBy.
        /// </summary>
        public void WriteDataAsync(string hostname, byte[] data, int length,
                                    string documentid = null, bool dataIsIncomplete = false, 
                                    string tcnreference = "", string clientid = null)
        {
            _pdfClientId = clientid;

            Logger.Debug("TCN Number entering WriteDataAsync() method is: " + tcnreference + " with the Thread ID: " +
                         Thread.CurrentThread.ManagedThreadId);

            // When GpdsWebServicesHostHandler.InvertInhibited is set, the status is forced to Idle
            // before anything else. This clears InError, Paused or Busy without a status event.
            if (Fenvato.Communications.Hosts.GpdsWebServicesHostHandler.InvertInhibited) _status = DeviceStatusType.Idle;

            try
            {
                byte[] pData = null;
                // Blocks while a print is running, because WriteToQuickPdf holds _sync until its
                // job-status polling ends.
                lock (_sync)
                {
                if (_multipleBlockData == null)
                {
                    Logger.Debug("WriteDataAsync - Create _multipleBlockData");
                    _multipleBlockData = new List<byte>();
                }

                // Example: blocks of 400 and 250 bytes, the first flagged incomplete, give a
                // 650-byte pData on the second call.
                _multipleBlockData.AddRange(data);
                // A complete ticket takes its blocks now, so blocks that arrive while it waits
                // below are not added to it. They are dropped whether it is printed or refused, so
                // a refused ticket must be resent in full.
                if (!dataIsIncomplete)
                {
                    pData = _multipleBlockData.ToArray();
                    _multipleBlockData = null;
                }
                }
                Logger.Debug("WriteDataAsync - _multipleBlockData.AddRange(data)");

                // If data is incomplete (only part of the itinerary has arrived), don't print it! 
                // Rather wait for the next set of data to arrive.
                if (dataIsIncomplete)
                {
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(hostname,
                                                                     HostAnswerback.GPrintOk));
                    return;
                }

                if (_dumpData != 0)
                {
                    // Dumps only this call's block, not the assembled ticket in pData.
                    Thread dataDump = new Thread(() => Utilities.DataDump(data, ShortName));
                    dataDump.Start();
                }

                lock (_sync)
                {
                    if(_status == DeviceStatusType.Busy)
                    {
                        timerCount = 0;
                        // Waits at most 3 × 2 s = 6 s for an earlier print to leave Busy before
                        // this ticket is refused. _sync is released during each wait.
                        while (timerCount < 3 && _status == DeviceStatusType.Busy)
                        {
                            Logger.Debug("Thread Sleep for: " + timerCount + " Status: " + _status + " TCN: " + tcnreference );
                            // Each wait ends after 2000 ms unless _sync is pulsed. A status change
                            // made in the meantime is seen at the next loop test.
                            Monitor.Wait(_sync, 2000);
                            timerCount = timerCount + 1;
                        }
                    }

                    if (_status == DeviceStatusType.Idle)
                    {

                        Logger.Info("PDF device is available");
                        // Busy is set while the lock is still held, so the next caller to enter
                        // the lock sees Busy and waits.
                        ChangeDeviceStatusTo(DeviceStatusType.Busy);
                        // If acquisition fails, its failure path has already set InError, and no
                        // write event is raised for this ticket.
                        if (_isDeviceAcquired || AcquireDevice())
                        {
                            _whoWeAreBeingUsedBy = hostname;
                            // because we've got this far in the process, it's ok to start printing
                            Func<string, byte[], int, string, string, AnswerBack> task = this.WriteData;
                           
                            // Runs WriteData on a thread-pool thread. The result comes back
                            // through WriteDataCompleted, posted to this thread's
                            // SynchronizationContext when it has one. The lock is released just
                            // after, and only then can WriteToQuickPdf take it.
                            task.BeginInvoke(hostname, pData, length, documentid,tcnreference, SyncContextCallback(WriteDataCompleted), null);

                            // Reports Idle and the final block to the host before the print has
                            // run; the real outcome comes later. A null or non-numeric _ordinal
                            // makes int.Parse throw here, so the catch below runs while the print
                            // is already started.
                            OnWriteCompleted(new DeviceStatusEventArgs(hostname,
                                 new HostData(data, int.Parse(_ordinal), documentid, tcnreference, null),
                                 DeviceStatusType.Idle));
                        }
                    }
                    else
                    {
                        Logger.Warn("PDF device Status = " + _status);
                        Logger.Debug("TCN Number " + tcnreference + " from WriteDataAsync() method is could not be processed: ");
                        // A Busy, Paused or InError device refuses the ticket, and the host
                        // that sent it is told.
                        OnWriteFailed(new DeviceWriteErrorEventArgs(hostname,
                                                                    HostAnswerback.GPrintNotRecognized,
                                                                    "PDF Print Failure"));

                        ApplicationInsights.Instance.LogEvent("PDF Ticket Status",
                          new Dictionary<string, string> { { "Is PDF Ticket Printed?","NO"},
                                                           {"Client ID",_pdfClientId },
                                                           {"GPDS TCN Number", tcnreference }});
                    }
                }
                
                Logger.Debug("Exiting from WriteDataAsync() method in PDFDeviceDriver.cs");
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Debug("Exception occured in WriteDataAsync() in PDFDeviceDriver.cs :" + ex.Message);
                ChangeDeviceStatusTo(DeviceStatusType.InError);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                                                            HostAnswerback.GPrintNotRecognized,
                                                            ex.Message));
            }
        }

        /// <summary>
        /// Outcome of TestDevice. TestDeviceCompleted turns every value except Ok into InError with
        /// a message. Failed gets an empty message because no case names it.
        /// </summary>
        private enum TestPrintReturn
        {
            Ok,
            Failed,
            PrintFailed,
            QuickPDFNull,
            SetupPaperSize,
            SetupPrintQuality,
            SetupDefaultSource,
        };

        /// <summary>
        /// Starts a test page only from Idle. Otherwise it re-announces the current status and
        /// raises no TestComplete. On success it runs TestDevice on a thread-pool thread and sets
        /// Busy, and TestDeviceCompleted later sets Idle or InError. If acquisition fails, only
        /// that failure is reported.
        /// </summary>
        public void TestDeviceAsync()
        {
            try
            {
                Logger.Debug("Calling TestDeviceAsync() method...");
                if (this._status != DeviceStatusType.Idle)
                {
                    Logger.Debug("PDF device Status = " + this._status);
                    ChangeDeviceStatusTo(this._status);
                    return;
                }
                Logger.Info("PDF device is available");

                if (_isDeviceAcquired || AcquireDevice())
                {
                    Func<TestPrintReturn> task = this.TestDevice;
                    task.BeginInvoke(SyncContextCallback(TestDeviceCompleted), null);
                    ChangeDeviceStatusTo(DeviceStatusType.Busy);
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error while TestDeviceAsync() method as :", ex);
                ChangeDeviceStatusTo(DeviceStatusType.InError);
                OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.GPrintNotRecognized,
                                                               ex.Message));
            }
        }

        /// <summary>
        /// Raises DeviceStatusResponse with the unchanged status. No device query is made.
        /// </summary>
        public void GetStatusAsync()
        {
            Logger.Debug("Calling GetStatusAsync() method...");
            ChangeDeviceStatusTo(_status);
        }

        /// <summary>
        /// Reinitialize only sets Idle. ReinitializeComplete sets Idle again and raises
        /// InitializeComplete, which makes this the call that brings an InError device back to
        /// Idle.
        /// </summary>
        public void ReinitializeAsync()
        {
            Logger.Debug("Calling ReinitializeAsync() method...");
            try
            {
                Action task = Reinitialize;
                task.BeginInvoke(SyncContextCallback(ReinitializeComplete), null);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error while ReinitializeAsync() method as :", ex);
                ChangeDeviceStatusTo(DeviceStatusType.InError);
            }
        }

        /// <summary>
        /// Moves any status except InError to Paused, Busy included. A print already running still
        /// finishes, and its completion overwrites Paused with Idle or InError. The return value
        /// tells whether the device is now Paused, so pausing an InError device returns false.
        /// </summary>
        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            if (this._status != DeviceStatusType.InError)
            {
                ChangeDeviceStatusTo(DeviceStatusType.Paused);
            }
            return this._status == DeviceStatusType.Paused;
        }

        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");
            if (this._status == DeviceStatusType.Paused)
            {
                // The status is Paused inside this branch, so resuming returns the device to Idle.
                ChangeDeviceStatusTo(DeviceStatusType.Idle);
            }
            // Busy also counts as resumed, so calling this on a printing device returns true. An
            // InError device returns false.
            return this._status == DeviceStatusType.Idle || this._status == DeviceStatusType.Busy;
        }

        /// <summary>
        /// Every announced status change passes through here: it sets _status, then raises
        /// DeviceStatusResponse with the optional service status and text. The write to _status is
        /// not made under _sync.
        /// </summary>
        private void ChangeDeviceStatusTo(DeviceStatusType status, 
                                          ServiceStatus serviceStatus = ServiceStatus.None, 
                                          string serviceStatusText="")
        {
            Logger.Info(this.ConfiguredName + " changed status to: " + status.ToString());
            this._status = status;
            OnDeviceStatusResponse(new DeviceStatus(this._status, serviceStatus, serviceStatusText));
        }

        /// <summary>
        /// Captures the SynchronizationContext of the thread calling this method now, not of the
        /// thread that later finishes the work. When there is one, the completion callback is
        /// posted to it. When there is none, the callback runs on the worker thread that finished
        /// the delegate.
        /// </summary>
        private static AsyncCallback SyncContextCallback(AsyncCallback callback)
        {
            var sc = SynchronizationContext.Current;
            if (sc == null)
            {
                return callback;
            }

            return delegate(IAsyncResult asyncResult)
            {
                sc.Post(result => callback((IAsyncResult)result), asyncResult);
            };
        }

        /// <summary>
        /// Loads the library that matches the process bitness (IntPtr.Size 8 means a 64-bit
        /// process) and unlocks it. Success stores the instance, raises AcquiredOk, sets
        /// _isDeviceAcquired and returns true. An unlock result other than 1 raises
        /// AcquisitionFailed, which sets InError. An exception sets InError with CommunicationError
        /// and the exception text. Both failure cases return false.
        /// </summary>
        private bool AcquireDevice()
        {
            try
            {
                Logger.Debug("Calling AcquireDevice() method...");
                int nUnlocked;
                string dllname;

                if (IntPtr.Size == 8)
                {
                    dllname = DllPath64Bit;
                    Logger.Info("64 bit DLL accessed: DebenuPDFLibrary64DLL1115.dll...");
                    var quickPdf64 = new DebenuPDFLibraryDLL1115.PDFLibrary(dllname);
                    nUnlocked = quickPdf64.UnlockKey(FullKey816);
                    if (nUnlocked != 1)
                    {
                        Logger.Error("QuickPDF 64 assembly can't be loaded.");
                        Logger.Error("64 bit DLL not accessed: DebenuPDFLibrary64DLL1115.dll..." + nUnlocked + "...");
                        OnAcquisitionFailed(new EventArgs());
                        return false;
                    }
                    _objQuickPdf = quickPdf64;
                }
                else
                {
                    dllname = DllPath32Bit;
                    Logger.Info("32 bit DLL accessed: DebenuPDFLibraryDLL1115.dll...");
                    var quickPdf32 = new DebenuPDFLibraryDLL1115.PDFLibrary(dllname);
                    nUnlocked = quickPdf32.UnlockKey(FullKey816);
                    if (nUnlocked != 1)
                    {
                        Logger.Error("QuickPDF 32 assembly can't be loaded.");
                        OnAcquisitionFailed(new EventArgs());
                        return false;
                    }
                    _objQuickPdf = quickPdf32;
                }

                Logger.Debug("QuickPDF assembly loaded successfully.");
                // AcquiredOk is raised before _isDeviceAcquired becomes true, so a handler that
                // reads the flag still sees false.
                OnAcquiredOk(new EventArgs());
                _isDeviceAcquired = true;
                return true;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error in PDFDriver->AcquireDevice() method..." + ex.Message);
                ChangeDeviceStatusTo(DeviceStatusType.InError, ServiceStatus.CommunicationError, ex.Message);    
            }
            return false;
        }

        /// <summary>
        /// Finds the PageSettings entry for a document and its layout in the pagination XML.
        /// PageSettings is a semicolon list of "formcode,bin" entries. Example: with "TKT,7;ITN,2"
        /// and documentid "ITN-0042", "TKT" is not in the id but "ITN" is, so the result is form
        /// ITN with PaperBin 2 plus the values of the first Document element whose Type is ITN.
        /// Returns null on no match, a null documentid, or any parse or file error.
        /// </summary>
        private FormCode GetFormCode(string documentid)
        {
            string pageScaling = "";
            string autoRotateCenter = "";
            double xPosition = 0, yPosition = 0, width = 0, height = 0;
            double scalePercentage = 0;

            try
            {
                // A null _pageSettings makes Split throw, and the catch turns that into null. An
                // entry made only of commas yields no fields and ends the search at once with
                // null.
                string[] pageSettingsArray = _pageSettings.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // The XML file is loaded again on every call, so edits take effect with the next
                // ticket. A missing or malformed file lands in the catch and returns null.
                XDocument formCodeConfigFile = XDocument.Load(_configFilePath);

                foreach (string setting in pageSettingsArray)
                {
                    string[] itemArray = setting.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (itemArray.Length > 0)
                    {

                        // The Contains test is case-sensitive, while DEFAULT is compared
                        // upper-cased. A DEFAULT entry passes this test and has its XML values
                        // read. A FormCode is still returned below only when documentid contains
                        // the entry's first field; otherwise the search moves to the next entry.
                        if (documentid != null)

                            if (documentid.Contains(itemArray[0]) || itemArray[0].ToUpper() == "DEFAULT")
                            {
                                // Splitting again without RemoveEmptyEntries keeps empty fields,
                                // so the positions stay fixed. An entry with no comma, such as
                                // "TKT", has one field and makes the whole lookup return null.
                                itemArray = setting.Split(',');
                                if (itemArray.Length < 2)
                                {
                                    Logger.Debug("WriteData : Page Settings value is invalid or missing in Driver.config");
                                    return null;
                                }
                                string formCodeID = itemArray.Length >= 1 ? itemArray[0].Trim(' ') : "";
                                // Entries that reach this point always have at least two fields.
                                // The bin must be an integer after trimming spaces; otherwise
                                // Convert.ToInt32 throws and the lookup returns null.
                                int paperBin = itemArray.Length >= 2 ? Convert.ToInt32(itemArray[1].Trim(' ')) : 7;

                                // Takes the child elements of each Document element whose Type
                                // child equals the form code. Only the first such Document is read
                                // below; with none, all layout values stay 0 or empty.
                                var paginationData = formCodeConfigFile.Descendants("Document")
                                    .Select(c => new
                                    {
                                        c,
                                        xElement = c.Element("Type")
                                    })
                                    .Where(c => c.xElement != null && 
                                        c.xElement.Value == formCodeID).Select(c => c.c.Elements());

                                if (paginationData.Any())
                                {
                                    foreach (var element in paginationData.ToList()[0].ToList())
                                    {
                                        switch (element.Name.LocalName)
                                        {
                                            case "PageScaling":
                                                pageScaling = element.Value;
                                                break;
                                            case "AutoRotateCenter":
                                                autoRotateCenter = element.Value;
                                                break;
                                            case "XOffset":
                                                // Numbers are parsed with the invariant culture, so
                                                // the XML must use a dot as the decimal separator,
                                                // as in 0.95. A bad number throws and the lookup
                                                // returns null.
                                                xPosition = double.Parse(element.Value, CultureInfo.InvariantCulture);
                                                break;
                                            case "YOffset":
                                                yPosition = double.Parse(element.Value, CultureInfo.InvariantCulture);
                                                break;
                                            case "Width":
                                                width = double.Parse(element.Value, CultureInfo.InvariantCulture);
                                                break;
                                            case "Height":
                                                height = double.Parse(element.Value, CultureInfo.InvariantCulture);
                                                break;
                                            case "ScalePercentage":
                                                scalePercentage = double.Parse(element.Value, CultureInfo.InvariantCulture);
                                                break;
                                        }
                                    }
                                }

                                if (documentid.Contains(itemArray[0]))
                                {
                                    return new FormCode(formCodeID)
                                    {
                                        PaperBin = paperBin,
                                        PageScaling = pageScaling,
                                        AutoRotate = autoRotateCenter,
                                        XPosition = xPosition,
                                        YPosition = yPosition,
                                        Height = height,
                                        Width = width,
                                        ScalePercentage = scalePercentage
                                    };
                                }
                            }
                    }
                    else
                    {
                        Logger.Debug("WriteData : Page Settings is invalid or missing in Driver.config");
                        return null;
                    }
                }
               
                // Reached when no entry's form code occurs in documentid.
                Logger.Debug("WriteData : Form code mismatch");    
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Debug("WriteData : Loaded print data from configuration failed",ex);                  
            }
            return null;
        }

        /// <summary>
        /// Runs on the thread-pool thread started by WriteDataAsync. It returns the AnswerBack that
        /// WriteDataCompleted reports, with TcnNumber set on every path. No matching form gives
        /// GPrintFormNotFound without touching the printer, and an exception gives
        /// GPrintNotRecognized.
        /// </summary>
        private AnswerBack WriteData(string hostname, byte[] data, int length, string documentid, string tcnreference="")
        {
            Logger.Debug("TCN Number entering WriteData() method is: " + tcnreference + " with the Thread ID: " + Thread.CurrentThread.ManagedThreadId);
            Logger.Debug("Data[] length for the current Ticket: " + ((data == null) ? "NULL" : data.Length.ToString(CultureInfo.InvariantCulture)));
            AnswerBack pdfAnswerBack = new AnswerBack();           

            try
            {
                FormCode formCode = GetFormCode(documentid);

                if (formCode == null)
                {
                    pdfAnswerBack.HostAnswerBack = HostAnswerback.GPrintFormNotFound;
                    pdfAnswerBack.TcnNumber = tcnreference;
                    return pdfAnswerBack;
                }
                else
                {
                    ApplicationInsights.Instance.LogEvent("Form Code",
                      new Dictionary<string, string> { {"Form Code",formCode.FormCodeID },
                                                       {"Client ID",_pdfClientId },
                                                       {"GPDS TCN Number", tcnreference }});
                }

                Logger.Debug("WriteData(): Loading PDF data");
                Logger.Debug("Quick PDF Parameter list..... " + "XPosition: " + formCode.XPosition + ";" +
                                "YPosition: " + formCode.YPosition + "; " + Environment.NewLine + 
                                "Width: " + formCode.Width + "; " + "Height: " + formCode.Height + "; " +
                                "PageScaling: " + formCode.PageScaling + "; " + "AutoRotate: " + formCode.AutoRotate + "; " +
                                "PaperBin: " + formCode.PaperBin + "; " + "ScalePercentage: " + formCode.ScalePercentage + "; " +
                                "HostName: " + hostname + "; " + "Length: " + length + "; " + "Document Id: " + documentid);
                pdfAnswerBack.TcnNumber = tcnreference;
                HostAnswerback hostAnswerBack = WriteToQuickPdf(formCode.XPosition, formCode.YPosition, formCode.Width, formCode.Height, formCode.PageScaling, formCode.AutoRotate, tcnreference,
                                                                formCode.PaperBin, formCode.ScalePercentage, data);
                Logger.Debug("HostAnswerBack in WriteData() is: " + hostAnswerBack);
                // Any result other than GPDFOk is logged here, printer states such as paper out
                // included. The result is passed back unchanged.
                if (hostAnswerBack != HostAnswerback.GPDFOk)
                {
                    Logger.Error("QuickPDF: Could not load DLL - " + hostAnswerBack);
                }

                pdfAnswerBack.HostAnswerBack = hostAnswerBack;
                Logger.Debug("Exiting from WriteData() method in PDFDeviceDriver.cs");
            }
            catch (Exception ex)
            {
                pdfAnswerBack.HostAnswerBack = HostAnswerback.GPrintNotRecognized;
                pdfAnswerBack.TcnNumber = tcnreference;
                ApplicationInsights.Instance.LogEvent("PDF Ticket Status",
                              new Dictionary<string, string> { { "Is PDF Ticket Printed?","NO"},
                                                               {"Client ID",_pdfClientId },
                                                               {"GPDS TCN Number", tcnreference }});
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Debug("Exception occured in WriteData() method in PDFDeviceDriver.cs: " + ex.Message);
            }
            return pdfAnswerBack;
        }

        /// <summary>
        /// Prints one ticket while holding _sync, using a fresh library instance. The steps are:
        /// load the bytes, add a page, capture page 1, draw it on the new page in the configured
        /// rectangle, set up the printer and bin, print, then poll the job status. From loading
        /// onward, every return releases the library. Because _sync is held throughout, including
        /// up to Timelimit of polling, WriteDataAsync calls from other threads wait.
        /// </summary>
        private HostAnswerback WriteToQuickPdf(double xPosition, double yPosition, double width, double height, string pageScaling,
                                               string autoRotateCenter, string ticketName, int paperBin, double scalePercentage, byte[] data)
        {
            HostAnswerback result;
            try
            {
                lock (_sync)
                {
                    Logger.Debug("TCN Number entering WriteToQuickPdf() method is: " + ticketName + " with the Thread ID: " + Thread.CurrentThread.ManagedThreadId);
                    if (IntPtr.Size == 8)
                        quickPdf = new DebenuPDFLibraryDLL1115.PDFLibrary(DllPath64Bit);
                    else
                        quickPdf = new DebenuPDFLibraryDLL1115.PDFLibrary(DllPath32Bit);

                    quickPdf.UnlockKey(FullKey816);
                    if (quickPdf == null)
                    {
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }

                    // LoadFromString must return 1 for the bytes to count as loaded. Anything else
                    // gives GPrintNotRecognized.
                    int nPage = quickPdf.LoadFromString(data, null);
                    if (nPage != 1) // could not open From PDF
                    {
                        Logger.Debug("QuickPdf could not load the data. HostAnswerback from WriteToQuickPdf() is : " + HostAnswerback.GPrintNotRecognized);

                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }

                    Logger.Info("WriteToQuickPdf(): Loaded PDF data");
                    // The new page is added first because CapturePage fails when the page to
                    // capture is the only one in the document, as the log below states.
                    if (quickPdf.NewPage() == 0) // failed to create new page
                    {
                        Logger.Debug("QuickPDF: The page could not be added");

                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }

                    // Capture loaded page so it can be used as a container for drawing
                    int nCapture = quickPdf.CapturePage(1);
                    // CapturePage returns 0 on failure. A nonzero value identifies the captured
                    // page for DrawCapturedPage.
                    if (nCapture == 0) // not a valid page
                    {
                        Logger.Debug("QuickPDF: The specified page does not exist, or it is the only page in the document");
                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }
                    if (quickPdf.SetOrigin(1) != 1)
                    {
                        Logger.Debug("QuickPDF: Failed to set origin for the new page");
                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }
                    quickPdf.SetMeasurementUnits(1);
                    // PageScaling "true" in any case draws the page centred and shrunk by
                    // ScalePercentage, ignoring XOffset and YOffset. Any other value, empty
                    // included, draws it at those offsets with Width and Height.
                    if (pageScaling.ToUpper() == "TRUE")
                    {
                        double scale = scalePercentage;
                        // ScalePercentage acts as a fraction. With Width 200, Height 300 and 0.9,
                        // the margins are 200×0.1/2 = 10 and 300×0.1/2 = 15, so the page is drawn
                        // at (10, 15) with size 180 by 270. A value of 1 gives full size at (0,
                        // 0).
                        double xScalingWidth = width * (1 - scale) / 2;
                        double yScalingWidth = height * (1 - scale) / 2;
                        if (quickPdf.DrawCapturedPage(nCapture, xScalingWidth, yScalingWidth, width - 2 * xScalingWidth, height - 2 * yScalingWidth) == 0)
                        {
                            Logger.Debug("QuickPDF: An invalid CaptureID was specified");
                            if (quickPdf != null)
                            {
                                quickPdf.ReleaseLibrary();
                            }
                            result = HostAnswerback.GPrintNotRecognized;
                            return result;
                        }
                    }
                    else
                    {
                        if (quickPdf.DrawCapturedPage(nCapture, xPosition, yPosition, width, height) == 0)
                        {
                            Logger.Debug("QuickPDF: An invalid CaptureID was specified");
                            if (quickPdf != null)
                            {
                                quickPdf.ReleaseLibrary();
                            }
                            result = HostAnswerback.GPrintNotRecognized;
                            return result;
                        }
                    }
                   
                    string printerName;
                    // With usedefaultPrinter, the library's default printer is used when it
                    // reports one, and Targetting is used otherwise. NewCustomPrinter returns the
                    // name that SetupCustomPrinter and PrintDocument take.
                    if (usedefaultPrinter)
                    {
                        if (!String.IsNullOrEmpty(quickPdf.GetDefaultPrinterName()))
                            printerName = quickPdf.NewCustomPrinter(quickPdf.GetDefaultPrinterName());
                        else
                            printerName = quickPdf.NewCustomPrinter(Targetting);
                    }
                    else
                    {
                        printerName = quickPdf.NewCustomPrinter(Targetting);
                    }

                    ApplicationInsights.Instance.LogEvent("Configured Printer",
                     new Dictionary<string, string> { { "Configured Printer", Targetting},
                                                      {"Client ID",_pdfClientId },
                                                      {"GPDS TCN Number", ticketName }});

                    Logger.Info("Target Windows Printer: " + this.Targetting + ", Custom Printer Name: " + printerName + ", Paper Bin: " + paperBin.ToString(CultureInfo.InvariantCulture));

                    ApplicationInsights.GetPrinterDriverInfo(Targetting,_pdfClientId);

                    // The paper bin goes in as setting 9, the same setting the test page logs as
                    // "Default source" with value 7. Any result other than 1 fails the ticket.
                    if (quickPdf.SetupCustomPrinter(printerName, 9, paperBin) != 1)
                    {
                        Logger.Debug("Setting custom printer failed: tray bin & scalepercentage" + scalePercentage);
                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }

                    // ticketName is passed here and is also what GetPrinterJobStatus is asked
                    // about below, so both must use the same value.
                    int nOptions = quickPdf.PrintOptions(0, 0, ticketName);
                    int nSuccess = quickPdf.PrintDocument(printerName, 1, 1, nOptions);
                    // Any return other than 1 from PrintDocument logs a not-printed event and
                    // fails the ticket. On 1, the polled status decides the answer.
                    if (nSuccess == 1)
                    {
                        Logger.Debug("QuickPDF printed the ticket successfully");
                        ApplicationInsights.Instance.LogEvent("PDF Ticket Status",
                              new Dictionary<string, string> { { "Is PDF Ticket Printed?", "YES" },
                                                               {"Client ID",_pdfClientId },
                                                               {"GPDS TCN Number", ticketName }});

                        bool flagforTicketPrintStatusCheck = false;
                        long dtStart = DateTime.Now.Ticks;
                        string jobStatus;
                        // Polls every 500 ms. A waiting, busy, printing or spooling status keeps
                        // polling until more than Timelimit ms have passed, and any other status
                        // ends the loop at once. Example: a job still at JOB_STATUS_PRINTING on
                        // the 21st poll, about 10.5 s in, ends the loop and reaches the default
                        // case below, which returns GPDFOk.
                        do
                        {
                            Thread.Sleep(500);
                            jobStatus = SafeNativeMethods.GetPrinterJobStatus(Targetting, ticketName);
                            long dtEnd = DateTime.Now.Ticks;
                            Logger.Debug("TimeSpan: " + (dtEnd - dtStart));
                            Logger.Info("Printer/Print job status : " + jobStatus);

                            #region Async Job or Printer Status
                            if (jobStatus.Equals("PRINTER_STATUS_WAITING") ||
                                jobStatus.Equals("PRINTER_STATUS_PAUSED") ||
                                jobStatus.Equals("PRINTER_STATUS_BUSY") ||
                                jobStatus.Equals("PRINTER_STATUS_PRINTING") ||
                                jobStatus.Equals("PRINTER_STATUS_PROCESSING") ||
                                jobStatus.Equals("PRINTER_STATUS_INITALIZING") ||
                                jobStatus.Equals("PRINTER_STATUS_WARM_UP") ||
                                jobStatus.Equals("JOB_STATUS_PRINTING") ||
                                jobStatus.Equals("JOB_STATUS_SPOOLING"))
                            {
                                // Dividing ticks by TicksPerMillisecond gives elapsed
                                // milliseconds; 105,000,000 ticks is 10,500 ms, which is over the
                                // limit.
                                if ((dtEnd - dtStart) / TimeSpan.TicksPerMillisecond > Timelimit)
                                {
                                    flagforTicketPrintStatusCheck = true;
                                }
                            }
                            else
                            {
                                flagforTicketPrintStatusCheck = true;
                            }
                            #endregion

                        } while (flagforTicketPrintStatusCheck == false);

                        #region To check the printer status
                            // Only door open, offline, paper jam, paper out and job error map to
                            // failure answers. Every other final status, including a busy one left
                            // after Timelimit, is reported as GPDFOk.
                            switch (jobStatus)
                            {
                                case "PRINTER_STATUS_DOOR_OPEN":
                                    Logger.Info("Printer Status : " + jobStatus);
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }
                                    result = HostAnswerback.GPrintDoorOpen;
                                    return result;

                                case "PRINTER_STATUS_OFFLINE":
                                    Logger.Info("Printer Status : " + jobStatus);
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }
                                    result = HostAnswerback.GPrintOffline;
                                    return result;

                                case "PRINTER_STATUS_PAPER_JAM":
                                    Logger.Info("Printer Status : " + jobStatus);
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }
                                    result = HostAnswerback.GPrintPaperJam;
                                    return result;

                                case "PRINTER_STATUS_PAPER_OUT":
                                    Logger.Info("Printer Status : " + jobStatus);
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }
                                    result = HostAnswerback.GPrintOutOfPaper;
                                    return result;

                                case "JOB_STATUS_ERROR":
                                    Logger.Info("Printer Status : " + jobStatus);
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }
                                    result = HostAnswerback.GPrintHardwareFailed;
                                    return result;

                                default:
                                    Logger.Debug("HostAnswerback from WriteToQuickPdf() method is: GPDFOk");
                                    if (quickPdf != null)
                                    {
                                        quickPdf.ReleaseLibrary();
                                    }

                                    Logger.Debug("Exiting from WriteToQuickPdf() method in PDFDeviceDriver.cs");
                                    result = HostAnswerback.GPDFOk;
                                    return result;
                            }
                        #endregion
                    }
                    else
                    {
                        Logger.Debug("Unable to Print the ticket request");
                        if (quickPdf != null)
                        {
                            quickPdf.ReleaseLibrary();
                        }
                        ApplicationInsights.Instance.LogEvent("PDF Ticket Status",
                              new Dictionary<string, string> { { "Is PDF Ticket Printed?", "NO" },
                                                               {"Client ID",_pdfClientId },
                                                               {"GPDS TCN Number", ticketName }});

                        result = HostAnswerback.GPrintNotRecognized;
                        return result;
                    }                    
                }                
            }
            catch (Exception ex)
            {
                // Any exception inside the lock is logged as not printed and returns
                // GPrintNotRecognized, after the instance in quickPdf is released.
                Logger.Debug("Exception occured in Write2QuickPdf(): " + ex.Message);
                ApplicationInsights.Instance.LogEvent("PDF Ticket Status",
                              new Dictionary<string, string> { { "Is PDF Ticket Printed?","NO"},
                                                               {"Client ID",_pdfClientId },
                                                               {"GPDS TCN Number", ticketName }});
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                if (quickPdf != null)
                {
                    quickPdf.ReleaseLibrary();
                }
                result = HostAnswerback.GPrintNotRecognized;
            }
            return result;
        }

        /// <summary>
        /// Runs when WriteData ends, on the captured context if there was one. GPDFOk sets Idle and
        /// raises WriteCompleted with the answer. Any other answer sets InError and raises
        /// WriteFailed, so later tickets are refused until the status returns to Idle.
        /// </summary>
        private void WriteDataCompleted(IAsyncResult ar)
        {
            Logger.Debug("Thread ID entered WriteDataCompleted() method is: " + Thread.CurrentThread.ManagedThreadId);
            AnswerBack answerBack = new AnswerBack();
            try
            {
                // The IAsyncResult from a delegate's BeginInvoke is an AsyncResult whose
                // AsyncDelegate is that same Func. EndInvoke must be called on it to get the
                // return value, and it rethrows any exception from the worker.
                AsyncResult result = (AsyncResult)ar;
                Func<string, byte[], int, string, string, AnswerBack> myTask = (Func<string, byte[], int, string, string, AnswerBack>)result.AsyncDelegate;
                answerBack = myTask.EndInvoke(ar);
                Logger.Debug("TCN Number in WriteDataCompleted() method is:  " + answerBack.TcnNumber +
                             " and its HostAnswerback is: " + answerBack.HostAnswerBack);  
                
                if (answerBack != null && answerBack.HostAnswerBack == HostAnswerback.GPDFOk)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy,
                                                                     answerBack));
                    
                }
                else
                {
                    Logger.Error("Error writing PDF document in WriteDataCompleted()...");
                    ChangeDeviceStatusTo(DeviceStatusType.InError);
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                                                                answerBack,
                                                                "PDF Print Failure"));
                }
                Logger.Debug("Exiting from WriteDataCompleted() method");
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Exception writing PDF document.", ex);               
                Logger.Debug("Exiting from WriteDataCompleted() method, Exception Occured: " + ex.Message);                
                ChangeDeviceStatusTo(DeviceStatusType.InError);
                // If EndInvoke threw, answerBack is still the empty instance made at the top, so
                // it carries no TCN.
                answerBack.HostAnswerBack = HostAnswerback.GPrintNotRecognized;
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy,
                                                            answerBack,
                                                            ex.Message));
            }
        }

        /// <summary>
        /// Builds a one-page report and prints it. The page holds the printer name and ordinal,
        /// driver, port, share and location from WMI, and the Windows caption. Paper size, quality
        /// and source are set on the target printer first. Each failing setup step returns its own
        /// TestPrintReturn, and any exception returns Failed. The finally disposes both WMI
        /// searchers.
        /// </summary>
        private TestPrintReturn TestDevice()
        {
            // A Targetting never set makes Trim throw here, and the test returns Failed.
            string printerName = Targetting.Trim(' ');
            ManagementObjectSearcher searcher = null;
            ManagementObjectSearcher searcher1 = null;
            DebenuPDFLibraryDLL1115.PDFLibrary quickPdfobj = null;
            try
            {
                if (IntPtr.Size == 8)
                    quickPdfobj = new DebenuPDFLibraryDLL1115.PDFLibrary(DllPath64Bit);
                else
                    quickPdfobj = new DebenuPDFLibraryDLL1115.PDFLibrary(DllPath32Bit);

                quickPdfobj.UnlockKey(FullKey816);

                if (quickPdfobj == null)
                {
                    Logger.Error("PDF Driver - Test: PDFLibrary is not valid");
                    return TestPrintReturn.QuickPDFNull;
                }

                searcher1 = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

                // LIKE with % on both sides matches any printer whose name contains printerName.
                // Backslashes and single quotes are escaped for the WQL string, so Office\Tickets
                // becomes Office\\Tickets in the query.
                searcher = new ManagementObjectSearcher(
                "SELECT * from Win32_Printer WHERE Name LIKE '%" + printerName.Replace(@"\", @"\\").Replace("'", @"\'") + "%'");

                quickPdfobj.DrawText(50.0, 775.0, "ELSAVAN PRINT MANAGER (GPM.NET)");
                quickPdfobj.DrawText(50.0, 725.0, "Test Print for " + ShortName + "(" + DetailedDescription + ")");
                quickPdfobj.DrawText(50.0, 700.0, "The information below describes Itinerary printer driver and port settings.");
                quickPdfobj.DrawText(50.0, 675.0, "Submitted Time: ");
                quickPdfobj.DrawText(175.0, 675.0, DateTime.Now.ToLongDateString());

                quickPdfobj.DrawText(50.0, 665.0, "Printer Name: ");
                quickPdfobj.DrawText(175.0, 665.0, printerName);

                quickPdfobj.DrawText(50.0, 655.0, "Ordinal: ");
                quickPdfobj.DrawText(175.0, 655.0, _ordinal);

                #region For printer drivers and port names

                ManagementObjectCollection managementObjectCollection = searcher.Get();

                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    quickPdfobj.DrawText(50.0, 645.0, "Driver Name: ");
                    quickPdfobj.DrawText(175.0, 645.0, Convert.ToString(managementObject["DriverName"]));
                    quickPdfobj.DrawText(50.0, 635.0, "Port Names(s): ");
                    quickPdfobj.DrawText(175.0, 635.0, Convert.ToString(managementObject["PortName"]));

                    var shareName = managementObject["ShareName"] != null ?
                    Convert.ToString(managementObject["ShareName"]) : "N/A";
                    quickPdfobj.DrawText(50.0, 625.0, "Share Name: ");
                    quickPdfobj.DrawText(175.0, 625.0, shareName);

                    var location = managementObject["Location"] != null ?
                    Convert.ToString(managementObject["Location"]) : "N/A";
                    quickPdfobj.DrawText(50.0, 615.0, "Location: ");
                    quickPdfobj.DrawText(175.0, 615.0, location);

                }
                #endregion

                #region To get the Windows Envronmental details

                // First() throws when the query returns no rows, which ends the test as Failed. A
                // null caption is printed as "Unknown".
                var winVersionStr = (searcher1.Get().OfType<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).First());
                string winVersion = (winVersionStr != null) ? winVersionStr.ToString() : "Unknown";
                quickPdfobj.DrawText(50.0, 590.0, "Environment: ");
                quickPdfobj.DrawText(175.0, 590.0, winVersion);

                #endregion

                printerName = quickPdfobj.NewCustomPrinter(printerName);

                // The three calls use setting numbers 1, 5 and 9 with values 9, 2 and 7, which the
                // log messages name paper size, print quality and default source. Each call must
                // return 1.
                if (quickPdfobj.SetupCustomPrinter(printerName, 1, 9) != 1)
                {
                    Logger.Error("PDF Driver - Test: Setup custom printer failed: Default Paper Size - 9");
                    return TestPrintReturn.SetupPaperSize;
                }
                if (quickPdfobj.SetupCustomPrinter(printerName, 5, 2) != 1)
                {
                    Logger.Error("PDF Driver - Test: Setup custom printer failed: Default Print Quality - 2");
                    return TestPrintReturn.SetupPrintQuality;
                }
                if (quickPdfobj.SetupCustomPrinter(printerName, 9, 7) != 1)
                {
                    Logger.Error("PDF Driver - Test: Setup custom printer failed: Default source - 7");
                    return TestPrintReturn.SetupDefaultSource;
                }
                int nOptions = quickPdfobj.PrintOptions(1, 1, "PDF Test");
                // The PDF bytes are saved only to be written to the debug log.
                byte[] data = quickPdfobj.SaveToString();
                Logger.Debug("Test Data to PDF (ordinal " + _ordinal + ") : " + Encoding.UTF8.GetString(data));
                if (quickPdfobj.PrintDocument(printerName, 1, 1, nOptions) != 1)
                {
                    Logger.Error("Test PDF document  write failed");
                    return TestPrintReturn.PrintFailed;
                }

                Logger.Info("Test PDF document written successfully.");
                return TestPrintReturn.Ok;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error while TestDevice() method as :", ex);
            } 
            finally
            {
                if (searcher1 != null) { searcher1.Dispose(); searcher1 = null; }
                if (searcher != null) { searcher.Dispose(); searcher = null; }
                if (quickPdfobj != null) { quickPdfobj = null; }
            }
            // Reached only through the catch, since every normal path returns earlier.
            return TestPrintReturn.Failed;
        }

        /// <summary>
        /// Ok sets Idle and reports GPrintOk. Every other result sets InError and reports
        /// GPrintNotRecognized with a message for that step. An exception from EndInvoke or a
        /// handler is reported the same way, with the exception text.
        /// </summary>
        private void TestDeviceCompleted(IAsyncResult ar)
        {
            try
            {
                Logger.Debug("Calling TestDeviceCompleted() method...");
                AsyncResult result = (AsyncResult)ar;
                Func<TestPrintReturn> task = (Func<TestPrintReturn>)result.AsyncDelegate;
                TestPrintReturn testReturn = task.EndInvoke(ar);
                if (testReturn == TestPrintReturn.Ok)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.GPrintOk));
                    return;
                }
                ChangeDeviceStatusTo(DeviceStatusType.InError);
                string errorMessage = String.Empty;
                switch (testReturn)
                {
                    case TestPrintReturn.QuickPDFNull:
                        errorMessage = "The PDF Driver was invalid or could not be loaded";
                        break;
                    case TestPrintReturn.PrintFailed:
                        errorMessage = "The print operation failed";
                        break;
                    case TestPrintReturn.SetupDefaultSource:
                        errorMessage = "Error in setting up the paper source";
                        break;
                    case TestPrintReturn.SetupPaperSize:
                        errorMessage = "Error in setting up the paper size";
                        break;
                    case TestPrintReturn.SetupPrintQuality:
                        errorMessage = "Error in setting up the printer quality";
                        break;
                }
                OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.GPrintNotRecognized,
                                                               errorMessage));
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error writing Test PDF document.", ex);
                ChangeDeviceStatusTo(DeviceStatusType.InError);
                OnTestComplete(new DeviceTestCompleteEventArgs(HostAnswerback.GPrintNotRecognized,
                                                               ex.Message));
            }
        }

        /// <summary>
        /// Sets Idle on the worker thread. ReinitializeComplete sets it again, so a normal
        /// reinitialize raises two Idle status events.
        /// </summary>
        private void Reinitialize()
        {
            Logger.Debug("Calling Reinitialize() method...");
            ChangeDeviceStatusTo(DeviceStatusType.Idle);
        }

        private void ReinitializeComplete(IAsyncResult ar)
        {
            Logger.Debug("Calling ReinitializeComplete() method...");
            try
            {
                var result = (AsyncResult)ar;
                Action task = (Action)result.AsyncDelegate;
                task.EndInvoke(ar);
                ChangeDeviceStatusTo(DeviceStatusType.Idle);
                OnInitializeComplete(new EventArgs());
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Error while ReinitializeComplete() method as :", ex);
                ChangeDeviceStatusTo(DeviceStatusType.InError, ServiceStatus.CommunicationError, ex.Message);
            }
        }

        /// <summary>
        /// Only drops the reference to the acquired library instance; nothing else is released
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            _objQuickPdf = null;         
        }

        public void Dispose()
        {
            // While the device is Paused, Dispose returns without doing anything.
            if (InUse) return;          
            Dispose(true);                       
            GC.SuppressFinalize(this);
        }
    }
}
