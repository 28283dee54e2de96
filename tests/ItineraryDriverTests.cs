using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.ItineraryDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// Prints through CUPS to the queue "Itinerary" that .ci/run sets up (cupsd running).
    /// </summary>
    public class ItineraryDriverTests
    {
        private const string Queue = "Itinerary";

        [Fact]
        public void PrintJobReachesTheQueueWithOnePagePerLinesPerPage()
        {
            // Highest job id CUPS already lists for the queue. The search after printing then sees
            // only jobs this test created. The value is 0 when the queue has no jobs yet.
            var lastJob = JobIds("all").DefaultIfEmpty(0).Max();
            var driver = new ItineraryDriver.ItineraryDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.ItineraryDriver.dll" },
                { "Ordinal", "5" },
                { "Windows Printer", Queue },
                { "Lines Per Page", "10" }
            });
            var done = new ManualResetEventSlim();
            DeviceWriteSuccessEventArgs completed = null;
            driver.WriteCompleted += (s, e) => { completed = e; done.Set(); };
            driver.WriteFailed += (s, e) => done.Set();
            driver.AcquisitionFailed += (s, e) => done.Set();
            // 25 CRLF-separated lines at 10 lines per page make 10 + 10 + 5, the three impressions
            // checked at the end.
            var data = Encoding.UTF8.GetBytes(string.Join("\r\n", Enumerable.Range(1, 25).Select(i => "Itinerary line " + i)));

            driver.WriteDataAsync("HOST1", data, data.Length);

            // Any of the three events sets done, so a true wait only means the driver finished.
            // completed stays null unless the write succeeded.
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            Assert.NotNull(completed);
            Assert.Equal("HOST1", completed.OriginatingHost);
            var job = 0;
            // CUPS lists the job as completed some time after the driver reports success. This
            // polls up to 120 times, 250 ms apart, about 30 s. The lowest new id is the job this
            // test sent.
            for (var i = 0; i < 120 && job == 0; i++, Thread.Sleep(250))
            {
                job = JobIds("completed").Where(id => id > lastJob).DefaultIfEmpty(0).Min();
            }
            Assert.NotEqual(0, job);
            var attributes = Run("ipptool", "-tv ipp://localhost/jobs/" + job + " get-job-attributes.test");
            // Takes the page count CUPS recorded for the job from the verbose ipptool output.
            Assert.Equal("3", Regex.Match(attributes, @"job-impressions-completed \(integer\) = (\d+)").Groups[1].Value);
        }

        [Fact]
        public void JobAfterPauseAndResumePrintsLineFeedEndedLines()
        {
            var driver = new ItineraryDriver.ItineraryDriver(new NameValueCollection
            {
                { "Ordinal", "5" },
                { "Windows Printer", Queue }
            });
            var done = new ManualResetEventSlim();
            DeviceWriteSuccessEventArgs completed = null;
            driver.WriteCompleted += (s, e) => { completed = e; done.Set(); };
            driver.WriteFailed += (s, e) => done.Set();
            driver.AcquisitionFailed += (s, e) => done.Set();

            Assert.True(driver.Pause());
            Assert.True(driver.Resume());
            // Lines ended by LF alone, with a blank line among them.
            var data = Encoding.UTF8.GetBytes("ITINERARY\n\nLine 2\nLine 3\n");
            driver.WriteDataAsync("HOST1", data, data.Length);

            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            Assert.NotNull(completed);
        }

        [Fact]
        public void UnknownPrinterFailsAcquisition()
        {
            var driver = new ItineraryDriver.ItineraryDriver(new NameValueCollection
            {
                { "Ordinal", "5" },
                { "Windows Printer", "NoSuchPrinter" + Guid.NewGuid().ToString("N") }
            });
            var failed = false;
            var completed = false;
            driver.AcquisitionFailed += (s, e) => failed = true;
            driver.WriteCompleted += (s, e) => completed = true;
            var data = Encoding.UTF8.GetBytes("Itinerary line 1");

            driver.WriteDataAsync("HOST1", data, data.Length);

            // These are checked without waiting, so AcquisitionFailed is expected to be raised
            // before WriteDataAsync returns.
            Assert.True(failed);
            Assert.False(completed);
            Assert.Equal(DeviceStatusType.Error, driver.Status);
        }

        private static int[] JobIds(string which)
        {
            // lpstat prints one line per job, starting with "<queue>-<id>". Multiline lets ^ match
            // at the start of each line.
            return Regex.Matches(Run("lpstat", "-W " + which + " -o " + Queue), "^" + Queue + @"-(\d+)\s", RegexOptions.Multiline)
                .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        }

        private static string Run(string program, string arguments)
        {
            int exitCode;
            return ChildProcess.Run(program, arguments, out exitCode);
        }
    }
}
