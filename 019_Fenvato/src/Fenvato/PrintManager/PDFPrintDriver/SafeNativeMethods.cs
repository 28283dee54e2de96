/*
 * Reports one status string for a printer queue and, when found, for a named job on it, by asking
 * the Windows print system through System.Printing. GetPrinterJobStatus picks a remote PrintServer
 * or the local one from the printer's path. It reads the queue's flags, reduces them to a single
 * flag and maps that flag to a text code, and a matching job's flags can then override that code.
 * The server object is disposed on every exit path, and failures are sent to Application Insights
 * before being rethrown to the caller.
 */
using System;
using System.Printing;
using Microsoft.ApplicationInsights.DataContracts;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.PDFPrintDriver
{
    /// <summary>
    /// Keeps no state besides the shared logger, so calls do not depend on one another or on call
    /// order.
    /// </summary>
    static class SafeNativeMethods
    {
        /// <summary>
        /// Created once when the type initialises, and used only for the debug line written after a
        /// successful lookup.
        /// </summary>
        private static readonly ILogger Logger = new Log4NetLoggingService().GetLogger("PDFDriverLog");

        /// <summary>
        /// This Method is used to get the Printer and Printer Job Status
        /// </summary>
        /// <returns></returns>
        public static string GetPrinterJobStatus(string selectedPrinter, string ticketName)
        {
            // Stays "GOOD" unless a queue flag or a matching job flag maps to another code. A
            // queue reporting None with no matching job returns this default.
            string osStatus = "GOOD";
            PrintServer printServer = null;
            try
            {
                var printServerName = string.Empty;
                // Empty entries are dropped, so a UNC name such as \\srv\printer yields ["srv",
                // "printer"] and the server becomes \\srv. A bare name such as printer yields one
                // part and uses the local print server. A null selectedPrinter throws here and
                // goes through the catch below.
                var printServerNameValues = selectedPrinter.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if (printServerNameValues.Length > 1)
                {
                    printServerName = @"\\" + printServerNameValues[0];
                    printServer = new PrintServer(printServerName);
                }
                else
                {
                    printServer = new LocalPrintServer();
                }
                // The full selectedPrinter string is passed as the queue name, not just the part
                // after the server.
                PrintQueue printQueue = printServer.GetPrintQueue(selectedPrinter);
                if (printQueue != null)
                {
                    // QueueStatus is a flags value, so this switch matches only the lowest set
                    // flag; a queue with several flags set reports the first of them.
                    // Only a queue with no flags set keeps "GOOD".
                    // The faults the driver answers for are taken first, before the lowest flag.
                    var queueStatus = printQueue.QueueStatus;
                    // The order of this array sets precedence, so with both DoorOpen and Offline
                    // set, DoorOpen wins. Example: Paused|Offline is 1|128 = 129; Offline is found
                    // here, so the result is PRINTER_STATUS_OFFLINE rather than PAUSED.
                    foreach (var fault in new[] { PrintQueueStatus.DoorOpen, PrintQueueStatus.Offline, PrintQueueStatus.PaperJam, PrintQueueStatus.PaperOut })
                    {
                        if ((queueStatus & fault) != 0)
                        {
                            queueStatus = fault;
                            break;
                        }
                    }
                    // In two's complement, x & -x keeps only the lowest set bit. Example:
                    // Busy|Printing is 512|1024 = 1536, and 1536 & -1536 = 512, so Busy is
                    // reported. None gives 0, which matches no case and leaves the default.
                    switch ((PrintQueueStatus)((int)queueStatus & -(int)queueStatus))
                    {
                        case PrintQueueStatus.Paused:
                            osStatus = "PRINTER_STATUS_PAUSED";
                            break;
                        case PrintQueueStatus.Error:
                            osStatus = "PRINTER_STATUS_ERROR";
                            break;
                        case PrintQueueStatus.PendingDeletion:
                            osStatus = "PRINTER_STATUS_PENDING_DELETION";
                            break;
                        case PrintQueueStatus.PaperJam:
                            osStatus = "PRINTER_STATUS_PAPER_JAM";
                            break;
                        case PrintQueueStatus.PaperOut:
                            osStatus = "PRINTER_STATUS_PAPER_OUT";
                            break;
                        case PrintQueueStatus.ManualFeed:
                            osStatus = "PRINTER_STATUS_MANUAL_FEED";
                            break;
                        case PrintQueueStatus.PaperProblem:
                            osStatus = "PRINTER_STATUS_PAPER_PROBLEM";
                            break;
                        case PrintQueueStatus.Offline:
                            osStatus = "PRINTER_STATUS_OFFLINE";
                            break;
                        case PrintQueueStatus.IOActive:
                            osStatus = "PRINTER_STATUS_IOACTIVE";
                            break;
                        case PrintQueueStatus.Busy:
                            osStatus = "PRINTER_STATUS_BUSY";
                            break;
                        case PrintQueueStatus.Printing:
                            osStatus = "PRINTER_STATUS_PRINTING";
                            break;
                        case PrintQueueStatus.OutputBinFull:
                            osStatus = "PRINTER_STATUS_OUT_OF_BIN";
                            break;
                        case PrintQueueStatus.NotAvailable:
                            osStatus = "PRINTER_STATUS_NOT_AVAILABLE";
                            break;
                        case PrintQueueStatus.Waiting:
                            osStatus = "PRINTER_STATUS_WAITING";
                            break;
                        case PrintQueueStatus.Processing:
                            osStatus = "PRINTER_STATUS_PROCESSING";
                            break;
                        case PrintQueueStatus.Initializing:
                            osStatus = "PRINTER_STATUS_INITALIZING";
                            break;
                        case PrintQueueStatus.WarmingUp:
                            osStatus = "PRINTER_STATUS_WARM_UP";
                            break;
                        // TonerLow and NoToner return the same code, so callers cannot tell them
                        // apart.
                        case PrintQueueStatus.TonerLow:
                            osStatus = "PRINTER_STATUS_NO_TONER";
                            break;
                        case PrintQueueStatus.NoToner:
                            osStatus = "PRINTER_STATUS_NO_TONER";
                            break;
                        case PrintQueueStatus.PagePunt:
                            osStatus = "PRINTER_STATUS_PAGE_PUNT";
                            break;
                        case PrintQueueStatus.UserIntervention:
                            osStatus = "PRINTER_STATUS_USER_INTERVENTION";
                            break;
                        case PrintQueueStatus.OutOfMemory:
                            osStatus = "PRINTER_STATUS_OUT_OF_MEMORY";
                            break;
                        case PrintQueueStatus.DoorOpen:
                            osStatus = "PRINTER_STATUS_DOOR_OPEN";
                            break;
                        case PrintQueueStatus.ServerUnknown:
                            osStatus = "PRINTER_STATUS_SERVERUNKNOWN";
                            break;
                        case PrintQueueStatus.PowerSave:
                            osStatus = "PRINTER_STATUS_POWER_SAVE";
                            break;
                    }

                    // Only the job named by ticketName is checked, and its status replaces any
                    // queue status found above. As with the queue, combined job flags are matched
                    // by their lowest set flag.
                    PrintJobInfoCollection printJobInfoCollection = printQueue.GetPrintJobInfoCollection();
                    // Every job in the queue is scanned. If several jobs share ticketName, the
                    // last one enumerated decides the result.
                    foreach (PrintSystemJobInfo printJobInfo in printJobInfoCollection)
                    {
                        if (!string.Equals(printJobInfo.Name, ticketName))
                        {
                            continue;
                        }
                        // Example: Spooling|Printing is 8|16 = 24, which reduces to 8 and gives
                        // JOB_STATUS_SPOOLING. A matching job whose status is None matches no case
                        // and leaves the queue's code in place.
                        switch ((PrintJobStatus)((int)printJobInfo.JobStatus & -(int)printJobInfo.JobStatus))
                        {
                            case PrintJobStatus.Paused:
                                osStatus = "JOB_STATUS_PAUSED";
                                break;
                            case PrintJobStatus.Error:
                                osStatus = "JOB_STATUS_ERROR";
                                break;
                            case PrintJobStatus.Deleting:
                                osStatus = "JOB_STATUS_DELETING";
                                break;
                            case PrintJobStatus.Spooling:
                                osStatus = "JOB_STATUS_SPOOLING";
                                break;
                            case PrintJobStatus.Printing:
                                osStatus = "JOB_STATUS_PRINTING";
                                break;
                            // Job Offline and PaperOut reuse printer-style codes. The paper-out
                            // text here is PRINTER_STATUS_PAPEROUT, without the underscore the
                            // queue mapping uses, so callers comparing strings see two spellings
                            // for paper out.
                            case PrintJobStatus.Offline:
                                osStatus = "PRINTER_STATUS_OFFLINE";
                                break;
                            case PrintJobStatus.PaperOut:
                                osStatus = "PRINTER_STATUS_PAPEROUT";
                                break;
                            case PrintJobStatus.Printed:
                                osStatus = "JOB_STATUS_PRINTED";
                                break;
                            case PrintJobStatus.Deleted:
                                osStatus = "JOB_STATUS_DELETED";
                                break;
                            case PrintJobStatus.Blocked:
                                osStatus = "JOB_STATUS_BLOCKED";
                                break;
                            case PrintJobStatus.UserIntervention:
                                osStatus = "JOB_STATUS_USERINTERVENTION";
                                break;
                            case PrintJobStatus.Restarted:
                                osStatus = "JOB_STATUS_RESTARTED";
                                break;
                            case PrintJobStatus.Completed:
                                osStatus = "JOB_STATUS_COMPLETED";
                                break;
                            case PrintJobStatus.Retained:
                                osStatus = "JOB_STATUS_RETAINED";
                                break;
                        }
                    }
                }
                if (string.IsNullOrEmpty(osStatus))
                {
                    osStatus = "GOOD";
                }
            }
            catch (Exception exception)
            {
                // The exception is sent to Application Insights and then rethrown. A failed lookup
                // therefore ends in an exception rather than a status string, and the debug line
                // below is skipped.
                ApplicationInsights.Instance.LogException(new ExceptionTelemetry(exception));
                osStatus = "JOB_STATUS_ERROR";
                throw exception;
            }
            finally
            {
                // Runs on both success and failure. printServer is still null if its construction
                // threw, and this check skips disposal in that case.
                if (printServer != null)
                {
                    printServer.Dispose();
                    printServer = null;
                }
            }
            Logger.Debug("Printer Status is: " + osStatus);
            return osStatus;
        }
    }
}
