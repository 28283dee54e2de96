/*
 * Drives the MIR driver against a fresh temporary directory that the test never creates, so the
 * files read back exist only if the driver writes them there. Each test starts a write or a test
 * print and blocks on a wait handle that the completion event sets. It then checks the sequential
 * output file names, the name recorded as due next in mirfile.txt, and that the host and TCN
 * reference reach the completion arguments.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.MIR2SFTPDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class MirDriverTests
    {
        /// <summary>
        /// Each call returns an independent driver, and every test passes its own directory, so no
        /// two tests share file numbering.
        /// </summary>
        private static MIRDriver NewDriver(string directory)
        {
            // "URI" as the configuration tools write it; the driver reads "Uri".
            return new MIRDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.MIRDriver.dll" },
                { "Ordinal", "2" },
                { "URI", directory }
            });
        }

        [Fact]
        public void EachJobBecomesTheNextMirFile()
        {
            // A random folder under the temp path means numbering always starts from the first
            // name, which is why both jobs are expected in AAAAAGAL.MIR and AAAABGAL.MIR.
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var driver = NewDriver(directory);
            // An AutoResetEvent clears itself when WaitOne returns. The second job therefore waits
            // for its own completion instead of passing on the first job's signal.
            var done = new AutoResetEvent(false);
            // Overwritten by every completion, so the assertions after the loop check the second
            // job's arguments.
            DeviceWriteSuccessEventArgs completed = null;
            driver.WriteCompleted += (s, e) => { completed = e; done.Set(); };

            foreach (var job in new[] { "FIRST TICKET", "SECOND TICKET" })
            {
                var data = Encoding.ASCII.GetBytes(job);
                driver.WriteDataAsync("HOST1", data, data.Length, tcnreference: "TCN7");
                // Waiting up to 20 seconds before sending the next job keeps the writes in order,
                // so the second ticket takes the second file name.
                Assert.True(done.WaitOne(20000));
            }

            Assert.Equal("FIRST TICKET", File.ReadAllText(Path.Combine(directory, "AAAAAGAL.MIR")));
            Assert.Equal("SECOND TICKET", File.ReadAllText(Path.Combine(directory, "AAAABGAL.MIR")));
            // Two jobs used the AAAAA and AAAAB names, so the name held for the next write is
            // AAAAC.
            Assert.Equal("AAAACGAL.MIR", File.ReadLines(Path.Combine(directory, "mirfile.txt")).First());
            Assert.Equal("HOST1", completed.OriginatingHost);
            Assert.Equal(HostAnswerback.Successful, completed.AnswerBack.HostAnswerBack);
            Assert.Equal("TCN7", completed.AnswerBack.TcnNumber);
        }

        [Fact]
        public void JobAfterPauseAndResumeIsWritten()
        {
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var driver = NewDriver(directory);
            var done = new ManualResetEvent(false);
            driver.WriteCompleted += (s, e) => done.Set();

            // Pausing and resuming before any job has run must leave the driver accepting work,
            // and the next job still takes the first file name.
            Assert.True(driver.Pause());
            Assert.True(driver.Resume());
            var data = Encoding.ASCII.GetBytes("AFTER RESUME");
            driver.WriteDataAsync("HOST1", data, data.Length, tcnreference: "TCN8");

            Assert.True(done.WaitOne(20000));
            Assert.Equal("AFTER RESUME", File.ReadAllText(Path.Combine(directory, "AAAAAGAL.MIR")));
        }

        [Fact]
        public void TestPrintWritesAMirFile()
        {
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var driver = NewDriver(directory);
            var done = new ManualResetEvent(false);
            DeviceTestCompleteEventArgs result = null;
            driver.TestComplete += (s, e) => { result = e; done.Set(); };

            // The test print writes its own content as an ordinary MIR file, so only a known
            // substring is checked.
            driver.TestDeviceAsync();

            Assert.True(done.WaitOne(20000));
            Assert.Equal(HostAnswerback.Successful, result.HostAnswerback);
            Assert.Contains("Test Print for MIR(MIR Driver)", File.ReadAllText(Path.Combine(directory, "AAAAAGAL.MIR")));
        }
    }
}
