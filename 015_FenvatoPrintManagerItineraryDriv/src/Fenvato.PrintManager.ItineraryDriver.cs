/*
 * Prints text jobs received as byte blocks on a Windows printer through a System.Drawing
 * PrintDocument, laying the text out as fixed rows in a configured font. WriteDataAsync buffers
 * blocks until the last one arrives, trims the buffer, and runs WriteData on a thread-pool thread;
 * WriteData decodes the bytes as UTF-8 into _printStream and calls Print, which calls OnPrintPage
 * once per page until HasMorePages is false. OnPrintPage cleans the stream on the first page, then
 * reads it line by line, with HandleLineWrap splitting rows wider than the configured column count
 * and carrying overflow to the next page through shared fields. Completion callbacks, posted back
 * to the caller's synchronization context when there is one, read a shared success flag and error
 * message to set the status and raise the write or test events. Writes and test prints start only
 * while the status is Idle.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.Logging;
using System.ComponentModel;

namespace Fenvato.PrintManager.ItineraryDriver
{
    /// <summary>
    /// Configuration reaches the driver through the NameValueCollection constructor, whose keys are
    /// read by their exact names.
    /// </summary>
    [DeviceDriverPlugin]
    public class ItineraryDriver : IFenvatoDeviceDriverInterface, IDisposable
    {
        /// <summary>
        /// Raw configuration values as parsed, 0 when a key is missing or not an integer; the
        /// margins shrink the rectangle OnPrintPage measures against, while the constructor copies
        /// in-range values into the row and column fields used for layout.
        /// </summary>
        private readonly int _leftMargin;
        private readonly int _topMargin;
        private readonly int _linesPerPage;
        private readonly int _charactersPerLine;
        private readonly int _lineSpacing;
        /// <summary>
        /// When true, trailing CR and LF are removed from the job both as bytes in
        /// RemoveTrailingCarriageReturns and as text in StripCRLF, which then ends the text with a
        /// single CR LF.
        /// </summary>
        private readonly bool _ignoreTrailingLinefeeds;
        private readonly bool _useDefaultPrinter;
        /// <summary>
        /// Set only by the configured constructor; it stays null after the parameterless
        /// constructor or a null collection, and Dispose(bool) releases it.
        /// </summary>
        private readonly Font _textFont;
        /// <summary>
        /// Outcome of the last print: WriteData sets success before printing, OnPrintPage clears it
        /// and records the message when a page fails, and the completion callbacks read both
        /// afterwards.
        /// </summary>
        private bool _printingSuccess;
        private string _printErrorMessage;
        /// <summary>
        /// Set once AcquireDevice succeeds; the write and test paths check it first so OnPrintPage
        /// is not subscribed again on the same document.
        /// </summary>
        private bool _isDeviceAcquired;
        private readonly string _ordinal;
        /// <summary>
        /// Nonzero turns on a background dump of incoming data through Utilities.DataDump.
        /// </summary>
        private readonly int  _dumpData = 0;
        /// <summary>
        /// Shared by every instance; diagnostic traces throughout are written at Error level and
        /// only when GlobalLoggingOptions.IsDiagnostic is set.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("ItineraryDriverLog");
        /// <summary>
        /// Replaced by Reinitialize and set to null by Dispose(bool), which uses the null to skip a
        /// second disposal.
        /// </summary>
        private PrintDocument _printDocument = new PrintDocument();
        /// <summary>
        /// Decoded text of the current job; WriteData fills it, and OnPrintPage rewrites it with
        /// StripCRLF on the first page and then reads it through _printStreamPosition.
        /// </summary>
        private string _printStream = string.Empty;
        private readonly float _fontSize = 12;
        private readonly string _windowsPrinter = string.Empty;
        /// <summary>
        /// ChangeDeviceStatusTo sets this and raises DeviceStatusResponse; OnAcquisitionFailed and
        /// ReinitializeAsync set Error directly without that event.
        /// </summary>
        private DeviceStatusType _status = DeviceStatusType.Idle;
        /// <summary>
        /// Locked by Pause and Resume around their read and change of the status.
        /// </summary>
        private readonly object _criticalSection = new object();
        /// <summary>
        /// Hostname of the job started last; the completion and failure events of a write report
        /// it.
        /// </summary>
        private string _whoWeAreBeingUsedBy = string.Empty;
        /// <summary>
        /// Sent as the client id with the telemetry events.
        /// </summary>
        private string _itineraryClientId = string.Empty;
        /// <summary>
        /// Accumulates the blocks of one job across WriteDataAsync calls; null between jobs and
        /// cleared after each final block, whether or not that job was started.
        /// </summary>
        private List<byte> _multipleBlockData;

        public string ShortName
        {
            get
            {
                return "Itinerary Driver";
            }
        }

        public string DetailedDescription
        {
            get
            {
                return "Itinerary Device Driver";
            }
        }

        /// <summary>
        /// Included in the diagnostic trace of each status change.
        /// </summary>
        public string ConfiguredName { get; set; }

        /// <summary>
        /// True only while a job is running; Dispose() does nothing while this holds.
        /// </summary>
        public bool InUse
        {
            get
            {
                return _status == DeviceStatusType.InUse;
            }
        }

        public DeviceStatusType Status
        {
            get
            {
                return _status;
            }
        }

        public string Targetting { get; set; }

        public event EventHandler AcquiredOk;

        protected virtual void OnAcquiredOk(EventArgs e)
        {
            if (AcquiredOk != null)
            {
                AcquiredOk(this, e);
            }
        }

        public event EventHandler AcquisitionFailed;

        /// <summary>
        /// Besides raising the event, marks the driver as Error, so later writes and tests are
        /// refused until Reinitialize sets Idle again.
        /// </summary>
        protected virtual void OnAcquisitionFailed(EventArgs e)
        {
            _status = DeviceStatusType.Error;
            if (AcquisitionFailed != null)
            {
                AcquisitionFailed(this, e);
            }
        }

        public event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;

        protected virtual void OnWriteCompleted(DeviceWriteSuccessEventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Write completed"));
            }
            if (WriteCompleted != null)
            {
                WriteCompleted(this, e);
            }
        }

        public event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;

        protected virtual void OnWriteFailed(DeviceWriteErrorEventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Write failed"));
            }
            if (WriteFailed != null)
            {
                WriteFailed(this, e);
            }
        }

        public event EventHandler<DeviceStatus> DeviceStatusResponse;

        /// <summary>
        /// The argument must really be a DeviceStatus, as ChangeDeviceStatusTo passes; any other
        /// EventArgs type fails the cast with InvalidCastException.
        /// </summary>
        protected virtual void OnDeviceStatusResponse(EventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Device status response"));
            }
            if (DeviceStatusResponse != null)
            {
                DeviceStatusResponse(this, (DeviceStatus)e);
            }
        }

        public event EventHandler<DeviceData> AsyncDataFromDevice;

        /// <summary>
        /// The argument must really be a DeviceData; any other EventArgs type fails the cast with
        /// InvalidCastException.
        /// </summary>
        protected virtual void OnAsyncDataFromDevice(EventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Async data from device"));
            }
            if (AsyncDataFromDevice != null)
            {
                AsyncDataFromDevice(this, (DeviceData)e);
            }
        }

        public event EventHandler ReleasedOk;

        protected virtual void OnReleasedOk(EventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("OnReleaseOK"));
            }
            if (ReleasedOk != null)
            {
                ReleasedOk(this, e);
            }
        }

        public event EventHandler InitializeComplete;

        protected virtual void OnInitializeComplete(EventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Init completed"));
            }
            if (InitializeComplete != null)
            {
                InitializeComplete(this, e);
            }
        }

        public event EventHandler<DeviceTestCompleteEventArgs> TestComplete;

        protected virtual void OnTestComplete(DeviceTestCompleteEventArgs e)
        {
            if (TestComplete != null)
            {
                TestComplete(this, e);
            }
        }

        /// <summary>
        /// Leaves every setting at its default and creates no font, printer name or ordinal; the
        /// configured constructor is the one that prepares printing.
        /// </summary>
        public ItineraryDriver()
        {
            Logger.Debug("Itinerary Driver instance default constructor");
        }

        /// <summary>
        /// Each missing or unparsable value falls back to a default instead of failing. C# runs the
        /// layout field initializers declared further down before this body, so the range checks at
        /// the end override those defaults.
        /// </summary>
        public ItineraryDriver(NameValueCollection configparams)
        {
            Logger.Debug("Itinerary Driver instance created with parms");

            // A null collection returns before the font is created, leaving the driver in the same
            // state as the parameterless constructor.
            if (configparams == null)
            {
                return;
            }
            ApplicationInsights.Instance.LogEvent("Driver Type", new Dictionary<string, string> { { "Driver Type", this.ShortName }, { "Detailed Description", this.DetailedDescription } });

            _ordinal = configparams["Ordinal"];
            _windowsPrinter = configparams["Windows Printer"];
            if (!Int32.TryParse(configparams["Dump Data"], out _dumpData))
            {
                _dumpData = 0;
            }
            Logger.Debug("TEST: Loaded and configured " + configparams["Driver"]);
            string useDefault = configparams["DefaultPrinter"];
            if (!bool.TryParse(useDefault, out _useDefaultPrinter))
            {
                _useDefaultPrinter = false;
            }
            // The system default printer is used when DefaultPrinter parses as true or when no
            // printer name is configured; a new PrinterSettings reports the default printer's
            // name.
            if (_useDefaultPrinter || string.IsNullOrEmpty(_windowsPrinter))
            {
                PrinterSettings prsetting=new PrinterSettings();
                _windowsPrinter = prsetting.PrinterName;
                Logger.Warn("ItineraryDriver printer not fetched from config file : " + _windowsPrinter);
            }
               Logger.Info("ItineraryDriver printer fetched Default Printer : " + _useDefaultPrinter);
               Logger.Info("ItineraryDriver printer fetched from config file : " + _windowsPrinter);
            // Targetting holds the resolved printer name; WriteDataAsync sends it with telemetry
            // when it is not empty.
            Targetting = _windowsPrinter;
            string strLeftMargin = configparams["Left Margin"];
            string strTopMargin = configparams["Top Margin"];
            string strLinesPerPage = configparams["Lines Per Page"];
            string strCharactersPerLine = configparams["Characters Per Line"];
            string strLineSpacing = configparams["Line Spacing"];
            Logger.Debug("Left Margin: " + strLeftMargin + " Top Margin: " + strTopMargin + " Lines Per Page: " + strLinesPerPage + " Characters Per Line: " + strCharactersPerLine + " Line Spacing: " + strLineSpacing);
            if (!Int32.TryParse(strLeftMargin, out _leftMargin))
            {
                _leftMargin = 0;
            }

            if (!Int32.TryParse(strTopMargin, out _topMargin))
            {
                _topMargin = 0;
            }

            if (!Int32.TryParse(strLinesPerPage, out _linesPerPage))
            {
                _linesPerPage = 0;
            }

            if (!Int32.TryParse(strCharactersPerLine, out _charactersPerLine))
            {
                _charactersPerLine = 0;
            }

            if (!Int32.TryParse(strLineSpacing, out _lineSpacing))
            {
                _lineSpacing = 0;
            }
            // An unparsable font size falls back to 12.
            String strFontSize = configparams["Font Size"];
            if (!float.TryParse(strFontSize, out _fontSize))
            {
                _fontSize = 12;
            }
            String strFontName = Constants.DefaultFontName;
            // Creating the Font throws for a size of zero or less, for example Font Size 0, and
            // the catch then uses the default family at size 12.
            try
            {
                if (configparams["Font Name"] != null)
                    strFontName = configparams["Font Name"];
                _textFont = new Font(strFontName, _fontSize);
            }
            catch (Exception fontEx)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(fontEx));
                Logger.Error("OnBeginPrint() - Font Name Exception : ", fontEx);
                strFontName = Constants.DefaultFontName;
                _fontSize = 12;
                _textFont = new Font(strFontName, _fontSize);
            }

            Logger.Debug(string.Format("Font Style: {0}, Font Size: {1}", strFontName, _fontSize));
            string ignoreLineFeeder = configparams["IgnoreLineFeeder"];
            if (!bool.TryParse(ignoreLineFeeder, out _ignoreTrailingLinefeeds))
            {
                _ignoreTrailingLinefeeds = false;
            }

            // Only values from 1 to 254 replace the layout defaults of 1 top row, spacing 3, 66
            // rows per page, 80 characters per row and 0 indent characters; 0, negatives and 255
            // or more keep them.
            if (_topMargin > 0 && _topMargin < 255)
            {
                nUserTopMarginLines = _topMargin;
            }

            // Left Margin 5 therefore indents every row by the measured width of 4 characters.
            if (_leftMargin > 0 && _leftMargin < 255)
            {
                nUserLeftMarginCharacters = _leftMargin - 1;        // margin 1 means 0 offset
            }

            if (_linesPerPage > 0 && _linesPerPage < 255)
            {
                nConfigLinesPerPage = _linesPerPage;
            }

            if (_charactersPerLine > 0 && _charactersPerLine < 255)
            {
                nConfigCharPerLine = _charactersPerLine;
            }

            if (_lineSpacing > 0 && _lineSpacing < 255)
            {
                nUserLineSpacing = _lineSpacing;
            }
        }

        /// <summary>
        /// Normalises line endings, strips nulls and form feeds from the data stream coming in
        /// and ends it with a CR LF.
        /// </summary>
        private string StripCRLF(string src)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("Calling StripCRLF on stream.");
            }

            char[] chars = { '\r', '\n' };

            // The two passes map both CR LF and a lone CR to CR LF: a CR b CR LF c becomes a CR LF
            // b CR LF c, while a lone LF is left alone and OnPrintPage still treats it as a line
            // end.
            src = src.Replace("\r\n", "\r");
            src = src.Replace("\r", "\r\n");

            // Strip all nulls out of the message
            // Strip any occurance of 0x0C out of the text
            // As the device driver will handle defining new pages.
            bool FoundNull = false;
            // This first scan avoids rebuilding the string when neither a NUL nor a form feed
            // occurs.
            foreach (char c in src.ToArray())
            {
                if (c == 0x00 || c == 0x0c)
                {
                    FoundNull = true;
                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        Logger.Error("Found null or 0x0C characters");
                    }

                    break;
                }
            }
            if (FoundNull)
            {
                var t = new StringBuilder();
                foreach (var c in src.ToArray())
                {
                    if (c == 0x00 || c == 0x0c)
                    {
                        continue;
                    }

                    t.Append(c);
                }

                src = t.ToString();
            }

            // Strip off any CR LF's at the end of the data only when configured to
            if (!_ignoreTrailingLinefeeds)
            {
                src = src + "\r\n";
                return src;
            }

            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("Calling StripCRLF to remove line feeds from end.");
            }

            src = src.TrimEnd(chars) + "\r\n";
            return src;
        }

        /// <summary>
        /// Called by OnPrintPage to log the stream readably. Percent signs become %25 so a literal
        /// percent cannot be confused with an escape, and characters below 32 become a percent sign
        /// plus two hex digits, so A, CR, LF, % gives A%0D%0A%25.
        /// </summary>
        public static string EscapeNonPrintableCharacters(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return String.Empty;
            }

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                byte b = (byte)c;

                // most important, handle the escape character first
                if (c == '%')
                {
                    builder.Append("%25");
                }
                // handle non-printable characters
                else if (b < 32)
                {
                    builder.AppendFormat("%{0}", b.ToString("X2"));
                }
                // finally add the printable characters
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Layout in rows and columns rather than page units: row y is (nUserTopMarginLines + row
        /// index) times the row height computed in OnPrintPage, and the constructor overrides these
        /// defaults with in-range configuration.
        /// </summary>
        int nUserTopMarginLines = 1;
        int nUserLineSpacing = 3;
        int nConfigLinesPerPage = 66;
        int nConfigCharPerLine = 80;
        int nUserLeftMarginCharacters = 0;
        /// <summary>
        /// Text left over when a wrapped line reached the bottom of a page; OnPrintPage draws it
        /// first on the next page.
        /// </summary>
        string strLineWrapPreviousPage = String.Empty;                          // if it continues at top of next page
        /// <summary>
        /// True until the first page of a job is laid out; ResetValues sets it back so the next
        /// Print call starts from position 0 and cleans the new stream.
        /// </summary>
        bool fFirstPage = true;
        /// <summary>
        /// Index in _printStream of the next character not yet laid out.
        /// </summary>
        int _printStreamPosition = 0;

        /// <summary>
        /// Called wherever a job ends, normally or by exception, so the next job's first
        /// OnPrintPage call reinitialises the read position and line counter.
        /// </summary>
        private void ResetValues()
        {
            fFirstPage = true;

            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(string.Format("Reset to first page"));
            }
        }

        /// <summary>
        /// Draws one logical line in chunks of nConfigCharPerLine characters, one row each, using
        /// fCharHeight as the row height OnPrintPage passes in. For 200 characters at 80 per row it
        /// draws 80, 80 and 40, adds 2 to nLinesWrapped and 3 to nLinesOnCurrentPage. When the page
        /// fills with text still left, the rest goes to strLineWrapPreviousPage and the caller's
        /// loop ends the page.
        /// </summary>
        private void HandleLineWrap(ref PrintPageEventArgs e, string strLine, ref int nLinesWrapped, ref int nLinesOnCurrentPage, float fCharHeight, float xPos, ref float yPos)
        {
            // An empty line draws nothing; it uses up one wrapped-row credit if any is outstanding
            // and otherwise advances one row, so a blank line right after a wrapped line takes no
            // extra row.
            if (string.IsNullOrEmpty(strLine))
            {
                if (nLinesWrapped > 0)
                {
                    nLinesWrapped--;
                }
                else
                {
                    nLinesOnCurrentPage++;
                }

                return;
            }

            // short remaining data will be written this time
            while (!string.IsNullOrEmpty(strLine))
            {
                string szWrapLine = string.Empty;
                if (strLine.Length > nConfigCharPerLine)
                {
                    szWrapLine = strLine.Substring(0, nConfigCharPerLine);
                    strLine = strLine.Substring(nConfigCharPerLine);
                    nLinesWrapped++;
                }
                else
                {
                    szWrapLine = strLine;
                    strLine = string.Empty;
                }

                // With top margin 1, row index 3 and a row height of 15, y = (1 + 3) * 15 = 60.
                yPos = (nUserTopMarginLines + nLinesOnCurrentPage) * fCharHeight;
                nLinesOnCurrentPage++;

                if (GlobalLoggingOptions.IsDiagnostic)
                {
                    Logger.Error(string.Format("draw 2 line at x:{0}, y:{1}, linesFromTPF:{3}/{4}, [{2}]", (int)xPos, (int)yPos, szWrapLine, _linesFromTPF, nLinesOnCurrentPage));
                }

                e.Graphics.DrawString(szWrapLine, _textFont, Brushes.Black, new Point((int)xPos, (int)yPos), StringFormat.GenericDefault);

                // The page check runs after drawing, so a chunk that exactly fills the last row
                // with nothing left over ends normally and carries nothing.
                if (nLinesOnCurrentPage >= nConfigLinesPerPage && !string.IsNullOrEmpty(strLine))
                {
                    // wrap over to next page
                    strLineWrapPreviousPage = strLine;
                    break;
                }
            }

            if (GlobalLoggingOptions.IsDiagnostic)
            {
                if (nLinesWrapped > 0)
                {
                    Logger.Error(string.Format("Handle line wrap:nLinesWrapped:{0}, nLinesOnCurrentPage:{1}, fCharHeight:{2}, xPos:{3}, yPos:{4}", nLinesWrapped, nLinesOnCurrentPage, fCharHeight, xPos, yPos));
                }
            }
        }

        /// <summary>
        /// Counts source lines read since the last reset; reaching nConfigLinesPerPage ends the
        /// page, and a form feed before a line end sets it back to 0.
        /// </summary>
        int _linesFromTPF = 0;

        /// <summary>
        /// Called by PrintDocument.Print once per page for as long as e.HasMorePages is left true.
        /// Row counters start at 0 on each page, while the stream position, line counter,
        /// first-page flag and carried-over text persist between calls. Every exception is caught
        /// here and recorded in _printingSuccess and _printErrorMessage, so Print itself returns
        /// normally.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("OnPrintPage called");
            }

            try
            {
                int nLinesOnCurrentPage = 0;
                int nLinesWrapped = 0;
                // The configured margins shrink this rectangle, which only bounds the
                // MeasureString calls and does not clip or position what is drawn.
                Rectangle marginBounds = new Rectangle(e.PageBounds.Left + _leftMargin, e.PageBounds.Top + _topMargin, e.PageBounds.Width - _leftMargin, e.PageBounds.Height - _topMargin);
                SizeF charSize = e.Graphics.MeasureString("A", _textFont, marginBounds.Size, StringFormat.GenericDefault);
                // Used as the row height: font size 12 with spacing 3 puts each row 15 below the
                // last.
                float yPos = (_textFont.Size + nUserLineSpacing);
                float xPos = 0;

                // The indent is the measured width of nUserLeftMarginCharacters capital A's; with
                // none, text starts at x = 0.
                if (nUserLeftMarginCharacters > 0)
                {
                    charSize = e.Graphics.MeasureString(new String('A', nUserLeftMarginCharacters), _textFont, marginBounds.Size, StringFormat.GenericDefault);
                    xPos = charSize.Width;
                }

                // First call of a job: restart at the beginning of the stream and clean it with
                // StripCRLF before reading; the log is written before cleaning, so it shows the
                // stream as decoded.
                if (fFirstPage)
                {
                    _printStreamPosition = 0;
                    _linesFromTPF = 0;
                    fFirstPage = false;

                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        try
                        {
                            Logger.Error(string.Format("Itinerary Driver: lpp {0}, top {1}, left {2}, char height {3}, left margin {4}, line spacing {5}, chars per line {6}", nConfigLinesPerPage, nUserTopMarginLines, nUserLeftMarginCharacters, yPos, xPos, nUserLineSpacing, nConfigCharPerLine));

                            string strLog = EscapeNonPrintableCharacters(_printStream);
                            Logger.Error(string.Format("Itinerary Driver: Stream, Len:{0}, Data:{1}", _printStream.Length, strLog));
                        }
                        catch
                        {
                        }
                    }

                    _printStream = StripCRLF(_printStream);      // must clean up CR LF
                }


                // Assume more pages; each branch that reaches the end of the stream clears this.
                e.HasMorePages = true;

                // check for continue line wrap over from previous page
                float yNewPos = 0;

                // Rows carried over from a line that overflowed the previous page are drawn first,
                // at most a page's worth; any remainder stays in the field for the page after.
                if (!string.IsNullOrEmpty(strLineWrapPreviousPage))                // new data
                {
                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        Logger.Error(string.Format("Continue next page line wrap with [{0}]", strLineWrapPreviousPage));
                    }

                    while (nLinesOnCurrentPage < nConfigLinesPerPage && !string.IsNullOrEmpty(strLineWrapPreviousPage))
                    {
                        string szWrapLine = string.Empty;
                        if (strLineWrapPreviousPage.Length <= nConfigCharPerLine)
                        {
                            szWrapLine = strLineWrapPreviousPage;
                            strLineWrapPreviousPage = string.Empty;
                        }
                        else
                        {
                            szWrapLine = strLineWrapPreviousPage.Substring(0, nConfigCharPerLine);
                            strLineWrapPreviousPage = strLineWrapPreviousPage.Substring(nConfigCharPerLine);
                        }

                        yNewPos = (nUserTopMarginLines + nLinesOnCurrentPage) * yPos;

                        if (GlobalLoggingOptions.IsDiagnostic)
                        {
                            Logger.Error(string.Format("draw line wrap at x:{0}, y:{1}, linesFromTPF:{3}, [{2}]", (int)xPos, (int)yNewPos, szWrapLine, _linesFromTPF));
                        }

                        e.Graphics.DrawString(szWrapLine, _textFont, Brushes.Black, new Point((int)xPos, (int)yNewPos), StringFormat.GenericDefault);
                        nLinesOnCurrentPage++;
                        nLinesWrapped++;
                    }

                    // When the line counter is 0 at this point, the page is ejected after the
                    // carried text alone, with HasMorePages still true, so reading resumes on the
                    // next page.
                    if (_linesFromTPF == 0)
                    {
                        if (GlobalLoggingOptions.IsDiagnostic)
                        {
                            Logger.Error(string.Format("lines from TPF=0, so eject a page"));
                        }

                        return;
                    }
                }


                while (nLinesOnCurrentPage < nConfigLinesPerPage)
                {
                    // Once a page's worth of source lines has been read since the last reset, the
                    // counter restarts and the page ends.
                    if (_linesFromTPF >= nConfigLinesPerPage)
                    {
                        _linesFromTPF = 0;
                        break;
                    }

                    // End of stream: this is the last page, and the job state is reset for the
                    // next Print call.
                    if (_printStreamPosition >= _printStream.Length)
                    {
                        e.HasMorePages = false;

                        if (GlobalLoggingOptions.IsDiagnostic)
                        {
                            Logger.Error(string.Format("Set no more pages 1"));
                        }

                        ResetValues();

                        break;
                    }

                    yNewPos = (nUserTopMarginLines + nLinesOnCurrentPage) * yPos;
                    string szTempLine = string.Empty;

                    // if on new page expecting any CRLF and NULS stripped off
                    int nLFPos = _printStream.IndexOf('\n', _printStreamPosition);
                    int nFFPos = _printStream.IndexOf((char)0x0C, _printStreamPosition);

                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        Logger.Error(string.Format("Find line of data, pos:{0}, posFF:{1}", nLFPos, nFFPos));
                    }

                    // No line feed remains: a form feed ends the current piece and the page, while
                    // without one the rest of the stream becomes the last line and no more pages
                    // follow.
                    if (nLFPos < 0)
                    {
                        _linesFromTPF++;

                        if (nFFPos >= 0)
                        {
                            szTempLine = _printStream.Substring(_printStreamPosition, nFFPos - _printStreamPosition);
                            _printStreamPosition = nFFPos + 1;

                            HandleLineWrap(ref e, szTempLine, ref nLinesWrapped, ref nLinesOnCurrentPage, yPos, xPos, ref yNewPos);

                            // When nLinesWrapped is below 1, a form feed with no line feed after
                            // it ends the job.
                            if (nLinesWrapped < 1)
                            {
                                if (GlobalLoggingOptions.IsDiagnostic)
                                {
                                    Logger.Error(string.Format("found FF and no lines wrapped, reset page, no more pages"));
                                }
                                e.HasMorePages = false;
                                ResetValues();
                            }
                            break;
                        }
                        else
                        {
                            // The remaining text, possibly empty, still goes through
                            // HandleLineWrap below before the loop ends.
                            if (_printStreamPosition < _printStream.Length)
                            {
                                szTempLine = _printStream.Substring(_printStreamPosition);
                                _printStreamPosition = _printStream.Length;
                            }

                            e.HasMorePages = false;

                            if (GlobalLoggingOptions.IsDiagnostic)
                            {
                                Logger.Error(string.Format("Set no more pages 2"));
                            }

                            ResetValues();
                        }
                    }
                    else
                    {
                        _linesFromTPF++;
                        // A form feed before the next line feed breaks the page there and restarts
                        // the line counter. If one character and then the line feed follow it, as
                        // in abc FF CR LF, abc is taken and all three are skipped; a form feed at
                        // the current position gives an empty line and only it is skipped;
                        // otherwise the text before it is drawn and only the form feed is skipped.
                        if (nFFPos >= 0 && nFFPos < nLFPos)
                        {
                            _linesFromTPF = 0;
                            if (nFFPos == nLFPos - 2)
                            {
                                szTempLine = _printStream.Substring(_printStreamPosition, nFFPos - _printStreamPosition);
                                _printStreamPosition = nFFPos + 3;
                            }
                            else if (nFFPos == _printStreamPosition)
                            {
                                _printStreamPosition = nFFPos + 1;
                            }
                            else
                            {
                                szTempLine = _printStream.Substring(_printStreamPosition, nFFPos - _printStreamPosition);
                                _printStreamPosition = nFFPos + 1;
                            }

                            HandleLineWrap(ref e, szTempLine, ref nLinesWrapped, ref nLinesOnCurrentPage, yPos, xPos, ref yNewPos);
                            break;
                        }

                        // A CR just before the line feed is dropped only when it lies inside the
                        // current line; for abc CR LF d read from 0, the line is abc and reading
                        // resumes at d, index 5.
                        int nLineEnd = (nLFPos > _printStreamPosition && _printStream[nLFPos - 1] == '\r') ? nLFPos - 1 : nLFPos;
                        szTempLine = _printStream.Substring(_printStreamPosition, nLineEnd - _printStreamPosition);
                        _printStreamPosition = nLFPos + 1;
                    }

                    Logger.Debug("Call HandleLineWrap to Check for more lines and line wrap");
                    HandleLineWrap(ref e, szTempLine, ref nLinesWrapped, ref nLinesOnCurrentPage, yPos, xPos, ref yNewPos);

                    // Keep reading lines while rows remain; a full page or a cleared HasMorePages
                    // ends the loop.
                    if (e.HasMorePages && nLinesOnCurrentPage < nConfigLinesPerPage)
                    {
                        continue;
                    }

                    break;
                }

                // Restart the source-line count once a page's worth has been read, including when
                // the loop stopped on the row limit.
                if (_linesFromTPF >= nConfigLinesPerPage)
                {
                    _linesFromTPF = 0;
                }

                // check if end of data stream
                if (string.IsNullOrEmpty(strLineWrapPreviousPage) && _printStreamPosition >= _printStream.Length)
                {
                    e.HasMorePages = false;

                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        Logger.Error(string.Format("Set no more pages 3, and reset page"));
                    }

                    ResetValues();
                }
            }
            catch (Exception exp)
            {
                // Any failure abandons the rest of the job: printing stops, the next job starts
                // clean, and the message reaches WriteDataCompleted or TestDeviceCompleted through
                // the shared fields.
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(exp));
                Logger.Error("OnPrintPage() - Exception : ", exp);
                ResetValues();
                _printStreamPosition = 0;
                _linesFromTPF = 0;
                e.HasMorePages = false;
                _printingSuccess = false;
                _printErrorMessage = exp.Message;
            }
        }

        /// <summary>
        /// Blocks of one job arrive in order; each call appends to _multipleBlockData, and the call
        /// with dataIsIncomplete false starts printing the whole buffer. Printing runs WriteData on
        /// a thread-pool thread, and WriteDataCompleted reports the outcome through WriteCompleted
        /// or WriteFailed.
        /// </summary>
        public void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientid = null)
        {
            Logger.Debug("Calling WriteDataAsync() method...");
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("Calling WriteDataAsync() method...");
            }

            try
            {
                if (_multipleBlockData == null)
                {
                    Logger.Debug("WriteDataAsync - Create _multipleBlockData");
                    _multipleBlockData = new List<byte>();
                }
                _multipleBlockData.AddRange(data);
                Logger.Debug("WriteDataAsync - _multipleBlockData.AddRange(data)");
                // if the data is not complete, acknowledge it and return
                if (dataIsIncomplete)
                {
                    // Intermediate blocks are acknowledged at once with WriteCompleted, so a host
                    // sees one success per block and then a final one when printing ends.
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(hostname));
                    return;
                }
                // Only the block passed in this call is dumped, not the whole buffer, and the dump
                // runs on its own thread.
                if (_dumpData != 0)
                {
                    ThreadStart dumpData = delegate
                                           {
                                               Utilities.DataDump(data, ShortName);
                                           };
                    new Thread(dumpData).Start();
                }

                // A job starts only from Idle; the status becomes InUse before the background
                // write, so a job arriving meanwhile is refused.
                if (_status == DeviceStatusType.Idle)
                {
                    // AcquireDevice is tried only until it first succeeds; when it fails,
                    // AcquisitionFailed has already set Error and nothing is printed.
                    if (_isDeviceAcquired || AcquireDevice())
                    {
                        _whoWeAreBeingUsedBy = hostname;
                        _status = DeviceStatusType.InUse;
                        Action<string, byte[], int> writeToDevice = WriteData;
                        if (!string.IsNullOrEmpty(this.Targetting))
                        {
                            ApplicationInsights.Instance.LogEvent("Configured Printer", new Dictionary<string, string> { { "Configured Printer", this.Targetting }, { "Client ID", _itineraryClientId } });
                            ApplicationInsights.GetPrinterDriverInfo(this.Targetting, _itineraryClientId);
                        }
                        // Trailing CR and LF bytes are dropped here, when configured, before
                        // decoding; length is passed on unchanged.
                        var finalData = RemoveTrailingCarriageReturns(_multipleBlockData);
                        Logger.Debug("WriteDataAsync - _multipleBlockData.ToArray()");
                        // The callback is wrapped so it runs on the synchronization context of the
                        // thread calling this method, when that thread has one.
                        writeToDevice.BeginInvoke(hostname, finalData, length, SyncContextCallback(WriteDataCompleted), null);
                    }
                }
                else
                {
                    // When busy, paused or in error, the current status is reported through
                    // DeviceStatusResponse and the buffered blocks are discarded below.
                    Logger.Warn("Device Status = " + _status);
                    ChangeDeviceStatusTo(_status);
                }
                // Cleared in every outcome past the incomplete-block return, so the next call
                // begins a new job.
                _multipleBlockData = null;
            }
            catch (Exception ex)
            {
                // Any exception puts the driver in Error and reports bad data for the host of the
                // job started last.
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("WriteDataAsync() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, (HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, ex.Message));
            }
        }

        public void GetStatusAsync()
        {
            // Reports the status through DeviceStatusResponse on the calling thread without
            // changing it.
            Logger.Debug("Calling GetStatusAsync() method...");
            ChangeDeviceStatusTo(_status);
        }

        public void ReinitializeAsync()
        {
            // Runs Reinitialize on a thread-pool thread, after which ReinitializeComplete sets
            // Idle and raises InitializeComplete; only a failure to queue the work is caught here,
            // and it sets Error without an event.
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("Calling ReinitializeAsync() method...");
            }

            try
            {
                Action reinitDevice = Reinitialize;
                reinitDevice.BeginInvoke(SyncContextCallback(ReinitializeComplete), null);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("ReinitializeAsync() - Exception : ", ex);
                _status = DeviceStatusType.Error;
            }
        }

        public void TestDeviceAsync()
        {
            // Builds a text test page describing the configured printer and the operating system
            // from WMI queries, then prints it through WriteData like a normal job, with
            // TestDeviceCompleted raising TestComplete. The page uses lone CR line ends, which
            // StripCRLF turns into CR LF when the page is laid out.
            ManagementObjectSearcher oSDetailsFinder = null, printerDetailsFinder = null;
            try
            {
                Logger.Debug("Calling TestDeviceAsync() method...");

                oSDetailsFinder = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                // The name is matched with LIKE between percent signs, so any printer whose name
                // contains it matches; backslashes and single quotes are escaped for the WQL
                // string literal.
                printerDetailsFinder = new ManagementObjectSearcher(
                    string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%" +
                                  _windowsPrinter.Replace("\\", "\\\\").Replace("'", "\\'") + "%'"));
                // Accommodates Remote printers Ex: \\MYSERVER\\HP_LASER_01 as printer name

                var data = "ELSAVAN PRINT MANAGER (GPM.NET)\r\r\r\r\r\r";
                data += "Test Print for " + ShortName + "(" + DetailedDescription + ")\r\r";
                data += "The information below describes Itinerary printer driver and port settings.\r\r";
                data += "Submitted Time:          " + DateTime.Now.ToLongDateString() + "\r";
                data += "Printer Name:            " + _windowsPrinter + "\r";
                data += "Ordinal:                 " + _ordinal + "\r";
                // Each matching printer adds its own block of driver, port, share and location
                // lines; when none matches, none are added.
                var printerList = printerDetailsFinder.Get();
                foreach (ManagementObject printer in printerList)
                {
                    data += "Driver Name:             " + Convert.ToString(printer["DriverName"]) + "\r";
                    data += "Port Names(s):           " + Convert.ToString(printer["PortName"]) + "\r";
                    string shareName = printer["ShareName"] != null
                                           ? Convert.ToString(printer["ShareName"])
                                           : "N/A";
                    data += "Share Name:              " + shareName + "\r";
                    string location = printer["Location"] != null ? Convert.ToString(printer["Location"]) : "N/A";
                    data += "Location:                " + location + "\r";
                }
                // First throws when the query returns no rows, and the catch below then reports
                // the test as failed.
                var os = (from x in oSDetailsFinder.Get().OfType<ManagementObject>() select x.GetPropertyValue("Caption")).First();
                string strOSVersion = os != null ? os.ToString() : "Unknown";
                data += "\rEnvironment:             " + strOSVersion;

                if (_dumpData != 0)
                {
                    ThreadStart dumpData = delegate { Utilities.DataDump(data, ShortName); };
                    new Thread(dumpData).Start();
                }
                // Busy, paused or in error: report the status and return without raising
                // TestComplete.
                if (_status != DeviceStatusType.Idle)
                {
                    Logger.Warn("Device Status = " + _status);
                    ChangeDeviceStatusTo(_status);
                    return;
                }

                // When acquisition fails, AcquisitionFailed has already been raised and no
                // TestComplete follows.
                if (!(_isDeviceAcquired || AcquireDevice()))
                {
                    return;
                }

                Action<string, byte[], int> writeToDevice = WriteData;
                var encoding = new UTF8Encoding();
                var dataToWrite = encoding.GetBytes(data);
                // No hostname is passed, and the status is not set to InUse before queuing as it
                // is for a job; WriteData sets InUse once it runs.
                writeToDevice.BeginInvoke(null, dataToWrite, dataToWrite.Length, SyncContextCallback(TestDeviceCompleted), null);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("TestDeviceAsync() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnTestComplete(new DeviceTestCompleteEventArgs((HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, ex.Message));
            }
            finally
            {
                // Both searchers are disposed on every path; the queued write works only on the
                // prepared bytes.
                if (oSDetailsFinder != null)
                {
                    oSDetailsFinder.Dispose();
                }

                if (printerDetailsFinder != null)
                {
                    printerDetailsFinder.Dispose();
                }
            }
        }

        /// <summary>
        /// Any state except Error becomes Paused, including InUse; a job already inside Print keeps
        /// running, and its completion callback later overwrites the status. Returns whether the
        /// driver is now Paused.
        /// </summary>
        public bool Pause()
        {
            Logger.Debug("Calling Pause() method...");
            lock (_criticalSection)
            {
                if (_status != DeviceStatusType.Error)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Paused);
                }

                return (_status == DeviceStatusType.Paused);
            }
        }

        /// <summary>
        /// Returns true whenever the driver ends up InUse or Idle, so calling it on an Idle driver
        /// also returns true, while Error stays Error and returns false.
        /// </summary>
        public bool Resume()
        {
            Logger.Debug("Calling Resume() method...");
            lock (_criticalSection)
            {
                if (_status == DeviceStatusType.Paused)
                {
                    ChangeDeviceStatusTo(InUse ? DeviceStatusType.InUse : DeviceStatusType.Idle);
                }

                return (_status == DeviceStatusType.InUse || _status == DeviceStatusType.Idle);
            }
        }

        /// <summary>
        /// Stores the status and raises DeviceStatusResponse on the calling thread, which is a
        /// thread-pool thread when WriteData calls it.
        /// </summary>
        private void ChangeDeviceStatusTo(DeviceStatusType status, ServiceStatus serviceStatus = ServiceStatus.Unknown, string serviceStatusText = "")
        {
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error(ConfiguredName + " changed status to: " + status.ToString());
            }

            _status = status;
            OnDeviceStatusResponse(new DeviceStatus(_status, serviceStatus, serviceStatusText));
        }

        /// <summary>
        /// SynchronizationContext.Current is read when the wrapper is created, on the thread
        /// starting the work. Without a context, the callback runs directly on the thread-pool
        /// thread that finished the delegate; with one, Post queues it onto that context, so it
        /// runs later rather than inline.
        /// </summary>
        private static AsyncCallback SyncContextCallback(AsyncCallback callback)
        {
            // Captures the current execution context
            SynchronizationContext sc = SynchronizationContext.Current;

            if (sc == null)
            {
                return callback;
            }

            return delegate(IAsyncResult asyncResult)
            {
                // Uses the current execution context when calling the actual callback
                sc.Post(delegate(Object result) { callback((IAsyncResult)result); }, asyncResult);
            };
        }

        /// <summary>
        /// Points the document at the configured printer, subscribes OnPrintPage and raises
        /// AcquiredOk. Each call adds another subscription to the same document, which the
        /// _isDeviceAcquired checks in the write paths avoid.
        /// </summary>
        private bool AcquireDevice()
        {
            Logger.Debug("Calling AcquireDevice() method...");
            try
            {
                _printDocument.PrinterSettings.PrinterName = _windowsPrinter;
                _printDocument.PrintPage += OnPrintPage;
                OnAcquiredOk(new EventArgs());
                return _isDeviceAcquired = true;
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("AcquireDevice() - Exception : ", ex);
                OnAcquisitionFailed(new EventArgs());
            }

            return false;
        }

        /// <summary>
        /// Finds the last byte that is not CR or LF when trailing line feeds are ignored and copies
        /// everything up to it into a new array; otherwise it copies all bytes. A, CR, LF, CR, LF
        /// stops at index 0 and returns just A, and an empty list or one made only of CR and LF
        /// yields an empty array.
        /// </summary>
        private byte[] RemoveTrailingCarriageReturns(List<byte> data)
        {
            var curByte = data.Count - 1;
            if (_ignoreTrailingLinefeeds)
            {
                while (curByte >= 0 && (data[curByte] == 0x0A || data[curByte] == 0x0D))                          // drop trailing LFLF or CRCR
                {
                    if (GlobalLoggingOptions.IsDiagnostic)
                    {
                        Logger.Error(string.Format("strip TPF cr/lf"));
                    }

                    curByte--;
                }
            }
            curByte++;

            var nonNulldata = new byte[curByte];
            Array.Copy(data.ToArray(), nonNulldata, curByte);
            return nonNulldata;
        }

        /// <summary>
        /// Write the data to the device.
        /// </summary>
        private void WriteData(string hostname, byte[] data, int length)
        {
            Logger.Debug("Calling WriteData() method...");
            if (GlobalLoggingOptions.IsDiagnostic)
            {
                Logger.Error("Calling WriteData() method...");
            }

            try
            {
                // Runs on a thread-pool thread from BeginInvoke. The success flag is set before
                // Print because OnPrintPage clears it on failure and swallows the exception, and
                // Print returns only after every page has been laid out.
                ChangeDeviceStatusTo(DeviceStatusType.InUse);
                _printingSuccess = true;
                _printErrorMessage = String.Empty;                      // must clear error message as used for success or failure
                // The whole array is decoded as UTF-8 into the field OnPrintPage reads.
                _printStream = Encoding.UTF8.GetString(data);
                _printDocument.Print();
                ApplicationInsights.Instance.LogEvent("Itinerary Ticket Status", new Dictionary<string, string> { { "Is Itinerary Ticket Printed?", "YES" }, { "Client ID", _itineraryClientId } });
            }
            catch (Exception exp)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(exp));
                Logger.Error("WriteData() - Exception : ", exp);
                _printingSuccess = false;
                _printErrorMessage = exp.Message;
                ApplicationInsights.Instance.LogEvent("Itinerary Ticket Status", new Dictionary<string, string> { { "Is Itinerary Ticket Printed?", "NO" }, { "Client ID", _itineraryClientId } });
            }
        }

        /// <summary>
        /// Runs after WriteData finishes, on the captured context if there was one. EndInvoke
        /// completes the delegate call, while the outcome comes from _printingSuccess and
        /// _printErrorMessage: success returns the driver to Idle, failure leaves it in Error.
        /// </summary>
        private void WriteDataCompleted(IAsyncResult ar)
        {
            Logger.Debug("Calling WriteDataCompleted() method...");
            try
            {
                AsyncResult result = (AsyncResult)ar;
                Action<string, byte[], int> writeAction = (Action<string, byte[], int>)result.AsyncDelegate;
                writeAction.EndInvoke(ar);
                if (_printingSuccess)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnWriteCompleted(new DeviceWriteSuccessEventArgs(_whoWeAreBeingUsedBy));
                }
                else
                {
                    Logger.Error("Error writing Itinerary document.");
                    ChangeDeviceStatusTo(DeviceStatusType.Error);
                    OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, (HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, _printErrorMessage));
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("WriteDataCompleted() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnWriteFailed(new DeviceWriteErrorEventArgs(_whoWeAreBeingUsedBy, (HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, ex.Message));
            }
        }

        /// <summary>
        /// Same completion path as WriteDataCompleted, but it reports through TestComplete with a
        /// success or bad-data answerback.
        /// </summary>
        private void TestDeviceCompleted(IAsyncResult ar)
        {
            Logger.Debug("Calling TestDeviceCompleted() method...");
            try
            {
                AsyncResult result = (AsyncResult)ar;
                Action<string, byte[], int> writeAction = (Action<string, byte[], int>)result.AsyncDelegate;
                writeAction.EndInvoke(ar);
                if (_printingSuccess)
                {
                    ChangeDeviceStatusTo(DeviceStatusType.Idle);
                    OnTestComplete(new DeviceTestCompleteEventArgs((HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_SUCCESS));
                }
                else
                {
                    Logger.Error("TestDeviceCompleted() - Error writing Itinerary document : " + _printErrorMessage);
                    ChangeDeviceStatusTo(DeviceStatusType.Error);
                    OnTestComplete(new DeviceTestCompleteEventArgs((HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, _printErrorMessage));
                }
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("TestDeviceCompleted() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error);
                OnTestComplete(new DeviceTestCompleteEventArgs((HostAnswerback)HostAnswerbackCodes.HOST_ANSWERBCK_BAD_DATA, ex.Message));
            }
        }

        /// <summary>
        /// Disposes the print document and creates a fresh one without the old OnPrintPage
        /// subscription, then subscribes again through AcquireDevice. The status is set to Idle
        /// whatever AcquireDevice returned, and exceptions are logged without being rethrown.
        /// </summary>
        private void Reinitialize()
        {
            try
            {
                Logger.Debug("Calling Reinitialize() method...");
                _printDocument.Dispose();
                _printDocument = new PrintDocument();
                AcquireDevice();
                ChangeDeviceStatusTo(DeviceStatusType.Idle);
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("Reinitialize() - Exception : ", ex);
            }
        }

        /// <summary>
        /// Sets Idle again and raises InitializeComplete; if ending the call throws, it reports
        /// Error with ServiceStatus.Failed and the message.
        /// </summary>
        private void ReinitializeComplete(IAsyncResult ar)
        {
            Logger.Debug("Calling ReinitializeComplete() method...");
            try
            {
                AsyncResult result = (AsyncResult)ar;
                Action reinitAction = (Action)result.AsyncDelegate;
                reinitAction.EndInvoke(ar);
                ChangeDeviceStatusTo(DeviceStatusType.Idle);
                OnInitializeComplete(new EventArgs());
            }
            catch (Exception ex)
            {
                ApplicationInsights.Instance.LogException(new Microsoft.ApplicationInsights.DataContracts.ExceptionTelemetry(ex));
                Logger.Error("ReinitializeComplete() - Exception : ", ex);
                ChangeDeviceStatusTo(DeviceStatusType.Error, ServiceStatus.Failed, ex.Message);
            }
        }

        /// <summary>
        /// Unsubscribes, disposes the document and the font, and clears the document field so a
        /// repeated call returns at the first check; a call with disposing false does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || _printDocument == null)
            {
                return;
            }

            _printDocument.PrintPage -= OnPrintPage;
            _printDocument.Dispose();
            if (_textFont != null)
            {
                _textFont.Dispose();
            }
            _printDocument = null;
        }

        /// <summary>
        /// Does nothing while a job is in progress and leaves the document and font alive, so the
        /// caller has to dispose again after the job completes.
        /// </summary>
        public void Dispose()
        {
            if (InUse)
            {
                return;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
