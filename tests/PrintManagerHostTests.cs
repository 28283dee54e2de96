/*
 * Runs the example plugin host end to end from a copy of the sample Driver.Config. The sample's
 * MIR output path is redirected into a fresh temp folder, and one job file is printed to two
 * devices. The test then checks each result type and answerback, the MIR file contents and the
 * host's text output.
 */
using System;
using System.IO;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using PrintManagerHost;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class PrintManagerHostTests
    {
        [Fact]
        public void FileIsPrintedToTheNullAndTheMirDeviceOfTheSampleConfig()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var mirFolder = Path.Combine(folder, "MIR");
            Directory.CreateDirectory(folder);
            // The sample is read from the test's base directory, so it has to be copied there by
            // the build.
            var sample = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintManagerHost", "Driver.Config"));
            // Replace changes nothing unless the sample contains exactly this path, and MIR output
            // would then land elsewhere and fail the final file check.
            File.WriteAllText(Path.Combine(folder, "Driver.Config"), sample.Replace("/tmp/PrintManagerHost/MIR", mirFolder));
            var job = Path.Combine(folder, "job.txt");
            File.WriteAllText(job, "TICKET 0421");
            var output = new StringWriter();

            using (var host = new PluginHost(folder, output))
            {
                var nullResult = Assert.IsType<DeviceWriteSuccessEventArgs>(host.Print("NULL-Printer", job));
                var mirResult = Assert.IsType<DeviceWriteSuccessEventArgs>(host.Print("2", job));

                Assert.Equal(HostAnswerback.OK, nullResult.HostAnswerback);
                Assert.Equal(HostAnswerback.Successful, mirResult.AnswerBack.HostAnswerBack);
            }
            // Checked after the host is disposed, so the MIR file must already be fully written by
            // then.
            Assert.Equal("TICKET 0421", File.ReadAllText(Path.Combine(mirFolder, "AAAAAGAL.MIR")));
            Assert.Contains("NULL-Printer WriteCompleted", output.ToString());
        }
    }
}
