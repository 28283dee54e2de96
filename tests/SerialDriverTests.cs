/*
 * Prints through each serial ticket driver over a socat pseudo-terminal pair. SerialCable starts
 * socat, then writes a Driver.Config with one section named Device, plus the ticket file, into a
 * temp folder from which PluginHost loads the driver. A Printer on the other end serves one frame
 * on a background task while host.Print blocks. The tests compare the payload and the full frame
 * it received. The parity test builds a driver directly and reads log4net events captured by an
 * in-memory appender.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AtbPrinter;
using Fenvato.PrintManager.ATBDriver;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.Logging;
using log4net;
using log4net.Appender;
using log4net.Config;
using PrintManagerHost;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// The serial ticket drivers print from the example host through a socat pty pair to the
    /// stand-in printer. The test process needs LD_PRELOAD=out/libptymodem.so (see README, .ci/run).
    /// </summary>
    public class SerialDriverTests
    {
        /// <summary>
        /// Written as the ticket file and also used as the expected payload, so both sides always
        /// agree on the bytes.
        /// </summary>
        private static readonly byte[] Ticket = Encoding.ASCII.GetBytes("TICKET");

        [Fact]
        public void ApolloAtbTicketIsWrittenWithEtxAndCompleted()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, false))
            using (var host = new PluginHost(cable.Folder(cable.Config("Fenvato.PrintManager.ApolloATBDriver.dll", "None")), TextWriter.Null))
            {
                // Started on the thread pool before Print, because Print blocks until the driver
                // finishes and the printer must already be reading.
                var served = Task.Run(() => printer.ServeOne(10000));

                var completed = Assert.IsType<DeviceWriteSuccessEventArgs>(host.Print("Device", cable.TicketFile));

                Assert.Equal(Ticket, served.Result);
                // The Apollo frame is the payload followed only by 0x03, with no leading 0x02.
                Assert.Equal(Ticket.Concat(new byte[] { 0x03 }), printer.LastFrame);
                Assert.Equal(PluginHost.Name, completed.OriginatingHost);
                Assert.Equal(HostAnswerback.NO_ERROR, completed.HostAnswerback);
                // The Apollo driver reports READY, a separate enum member from the Ready used by
                // the other drivers.
                Assert.Equal(DeviceStatusType.READY, host.Devices["Device"].Status);
            }
        }

        [Fact]
        public void ElsavanAtb2TicketIsFramedWithLrcAndTheReplyAcked()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, true))
            using (var host = new PluginHost(cable.Folder(cable.Config("Fenvato.PrintManager.ElsavanATBDriver.dll", "Hardware")), TextWriter.Null))
            {
                // Paused and resumed with no job running, the device takes the ticket.
                Assert.True(host.Devices["Device"].Pause());
                // Pause and Resume run with no job pending and must both succeed before the write.
                Assert.True(host.Devices["Device"].Resume());
                var served = Task.Run(() => printer.ServeOne(10000));

                // Here Print returns the printer's reply as DeviceData rather than write success
                // arguments.
                var reply = Assert.IsType<DeviceData>(host.Print("Device", cable.TicketFile));

                Assert.Equal(Ticket, served.Result);
                // The LRC is the XOR of every ticket byte, then XOR 0x03, so it covers the ETX but
                // not the leading 0x02. For TICKET, the bytes XOR to 0x04, and 0x04 ^ 0x03 gives
                // 0x07.
                var lrc = (byte)(Ticket.Aggregate((byte)0, (c, b) => (byte)(c ^ b)) ^ 0x03);
                Assert.Equal(new byte[] { 0x02 }.Concat(Ticket).Concat(new byte[] { 0x03, lrc }), printer.LastFrame);
                // The Printer was built with true in this test, and LastAcked confirms the driver
                // acknowledged its reply.
                Assert.True(printer.LastAcked);
                // The reply text is handed back unchanged as the result's data.
                Assert.Equal("TATB 6 OK", Encoding.ASCII.GetString(reply.Data));
                Assert.Equal(PluginHost.Name, reply.OriginatingHost);
                Assert.Equal(DeviceStatusType.Ready, host.Devices["Device"].Status);
            }
        }

        [Fact]
        public void OptatTicketIsFramedWithFormFeedAndCompleted()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, false))
            using (var host = new PluginHost(cable.Folder(new NameValueCollection(cable.Config("Fenvato.PrintManager.OPTATDriver.dll", "None")) { { "Append Form Feed", "True" } }), TextWriter.Null))
            {
                var served = Task.Run(() => printer.ServeOne(10000));

                var completed = Assert.IsType<DeviceWriteSuccessEventArgs>(host.Print("Device", cable.TicketFile));

                // The 0x0C is part of the payload the printer serves, and in the frame it sits
                // before the closing 0x03.
                Assert.Equal(Ticket.Concat(new byte[] { 0x0C }), served.Result);
                Assert.Equal(new byte[] { 0x02 }.Concat(Ticket).Concat(new byte[] { 0x0C, 0x03 }), printer.LastFrame);
                Assert.Equal(PluginHost.Name, completed.OriginatingHost);
                Assert.Equal(HostAnswerback.NO_ERROR, completed.HostAnswerback);
                Assert.Equal(DeviceStatusType.Ready, host.Devices["Device"].Status);
            }
        }

        [Fact]
        public void BadParityIsLoggedAndThePortStillOpens()
        {
            // The instance is discarded. Only its construction matters, before the repository for
            // its assembly is looked up.
            new Log4NetLoggingService();
            var root = ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository(typeof(Log4NetLoggingService).Assembly)).Root;
            var log = new MemoryAppender();
            // The memory appender goes onto the root of that repository, and the finally block
            // removes it so later tests stop feeding it events.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Log4NetLoggingService).Assembly), log);
            try
            {
                using (var cable = new SerialCable())
                {
                    var config = cable.Config("Fenvato.PrintManager.ElsavanATBDriver.dll", "None");
                    // Bogus names no parity value. The driver must log the load failure yet still
                    // open the port and report Ready.
                    config["Port"] = cable.DriverEnd + ",9600,8,Bogus,One,None";
                    using (var driver = new ElsavanATB2DeviceDriver(config))
                    {
                        // The message must match exactly, including the driver file name.
                        Assert.Contains(log.GetEvents(), e => e.RenderedMessage == "TEST: Device Configuration Load Failed Fenvato.PrintManager.ElsavanATBDriver.dll");
                        Assert.Equal(DeviceStatusType.Ready, driver.Status);
                    }
                }
            }
            finally
            {
                root.RemoveAppender(log);
            }
        }

        /// <summary>
        /// A socat pty pair: the driver opens one end, the stand-in printer the other.
        /// </summary>
        private sealed class SerialCable : IDisposable
        {
            private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            private readonly Process _socat;

            public SerialCable()
            {
                // Stops with a message before socat is started when the preload variable lacks
                // libptymodem.so.
                Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptymodem.so"),
                    "run the tests with LD_PRELOAD=out/libptymodem.so (stubs/PtyModemLines)");
                Directory.CreateDirectory(_dir);
                // socat links two raw, non-echoing ptys at DriverEnd and PrinterEnd, which appear
                // only once it is running.
                _socat = Process.Start(new ProcessStartInfo("socat",
                    "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + PrinterEnd) { UseShellExecute = false });
                // Polls up to 50 times at 100 ms, so about 5 seconds, for both links. If they
                // never appear the loop just ends, and later opens fail.
                for (var i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(PrinterEnd)); i++)
                    Thread.Sleep(100);
            }

            public string DriverEnd => Path.Combine(_dir, "driver");
            public string PrinterEnd => Path.Combine(_dir, "printer");

            public NameValueCollection Config(string driver, string flow)
            {
                return new NameValueCollection
                {
                    { "Driver", driver },
                    { "Port", DriverEnd + ",9600,8,None,One," + flow }
                };
            }

            public string TicketFile => Path.Combine(_dir, "ticket");

            // Driver.Config with the settings as section "Device", and the ticket.
            public string Folder(NameValueCollection config)
            {
                // Each key in the collection becomes an add element under DeviceDrivers/Device.
                // The section type is given by assembly-qualified name so the configuration loader
                // can resolve it.
                File.WriteAllText(Path.Combine(_dir, "Driver.Config"), "<configuration><configSections><sectionGroup name=\"DeviceDrivers\"><section name=\"Device\" type=\""
                    + typeof(Configuration.PrintManagerConfigurationSection).AssemblyQualifiedName + "\" /></sectionGroup></configSections>"
                    + "<DeviceDrivers><Device>" + string.Concat(config.AllKeys.Select(k => $"<add key=\"{k}\" value=\"{config[k]}\" />"))
                    + "</Device></DeviceDrivers></configuration>");
                File.WriteAllBytes(TicketFile, Ticket);
                // The folder holds both Driver.Config and the ticket and is passed straight to
                // PluginHost.
                return _dir;
            }

            public void Dispose()
            {
                // socat is killed only if still running. The wait is capped at 5 seconds before
                // the folder, links included, is deleted recursively.
                if (!_socat.HasExited) _socat.Kill();
                _socat.WaitForExit(5000);
                Directory.Delete(_dir, true);
            }
        }
    }
}
