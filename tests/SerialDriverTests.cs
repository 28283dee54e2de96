using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AtbPrinter;
using Fenvato.PrintManager.ApolloATBDriver;
using Fenvato.PrintManager.ATBDriver;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.Logging;
using Fenvato.PrintManager.OPTATDriver;
using log4net;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// The serial ticket drivers print through a socat pty pair to the stand-in printer. The test
    /// process needs LD_PRELOAD=out/libptymodem.so (see README, .ci/run).
    /// </summary>
    public class SerialDriverTests
    {
        private static readonly byte[] Ticket = Encoding.ASCII.GetBytes("TICKET");

        [Fact]
        public void ApolloAtbTicketIsWrittenWithEtxAndCompleted()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, false))
            using (var driver = new ApolloATBDeviceDriver(cable.Config("Fenvato.PrintManager.ApolloATBDriver.dll", "None")))
            {
                DeviceWriteSuccessEventArgs completed = null;
                var done = new ManualResetEventSlim();
                driver.WriteCompleted += (s, e) => { completed = e; done.Set(); };
                var served = Task.Run(() => printer.ServeOne(10000));

                driver.WriteDataAsync("HOST1", Ticket, Ticket.Length);

                Assert.True(done.Wait(10000));
                Assert.Equal(Ticket, served.Result);
                Assert.Equal(Ticket.Concat(new byte[] { 0x03 }), printer.LastFrame);
                Assert.Equal("HOST1", completed.OriginatingHost);
                Assert.Equal(HostAnswerback.NO_ERROR, completed.HostAnswerback);
                Assert.Equal(DeviceStatusType.READY, driver.Status);
            }
        }

        [Fact]
        public void ElsavanAtb2TicketIsFramedWithLrcAndTheReplyAcked()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, true))
            using (var driver = new ElsavanATB2DeviceDriver(cable.Config("Fenvato.PrintManager.ElsavanATBDriver.dll", "Hardware")))
            {
                DeviceData reply = null;
                var done = new ManualResetEventSlim();
                driver.AsyncDataFromDevice += (s, e) => { reply = e; done.Set(); };
                var served = Task.Run(() => printer.ServeOne(10000));

                driver.WriteDataAsync("HOST1", Ticket, Ticket.Length, tcnreference: "TCN1");

                Assert.True(done.Wait(10000));
                Assert.Equal(Ticket, served.Result);
                var lrc = (byte)(Ticket.Aggregate((byte)0, (c, b) => (byte)(c ^ b)) ^ 0x03);
                Assert.Equal(new byte[] { 0x02 }.Concat(Ticket).Concat(new byte[] { 0x03, lrc }), printer.LastFrame);
                Assert.True(printer.LastAcked);
                Assert.Equal("TATB 6 OK", Encoding.ASCII.GetString(reply.Data));
                Assert.Equal("HOST1", reply.OriginatingHost);
                Assert.Equal("TCN1", reply.TcnReference);
                Assert.Equal(DeviceStatusType.Ready, driver.Status);
            }
        }

        [Fact]
        public void OptatTicketIsFramedWithFormFeedAndCompleted()
        {
            using (var cable = new SerialCable())
            using (var printer = new Printer(cable.PrinterEnd, false))
            {
                var config = cable.Config("Fenvato.PrintManager.OPTATDriver.dll", "None");
                config.Add("Append Form Feed", "True");
                using (var driver = new OPTATDeviceDriver(config))
                {
                    DeviceWriteSuccessEventArgs completed = null;
                    var done = new ManualResetEventSlim();
                    driver.WriteCompleted += (s, e) => { completed = e; done.Set(); };
                    var served = Task.Run(() => printer.ServeOne(10000));

                    driver.WriteDataAsync("HOST1", Ticket, Ticket.Length);

                    Assert.True(done.Wait(10000));
                    Assert.Equal(Ticket.Concat(new byte[] { 0x0C }), served.Result);
                    Assert.Equal(new byte[] { 0x02 }.Concat(Ticket).Concat(new byte[] { 0x0C, 0x03 }), printer.LastFrame);
                    Assert.Equal("HOST1", completed.OriginatingHost);
                    Assert.Equal(HostAnswerback.NO_ERROR, completed.HostAnswerback);
                    Assert.Equal(DeviceStatusType.Ready, driver.Status);
                }
            }
        }

        [Fact]
        public void BadParityIsLoggedAndThePortStillOpens()
        {
            new Log4NetLoggingService();
            var root = ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository(typeof(Log4NetLoggingService).Assembly)).Root;
            var log = new MemoryAppender();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Log4NetLoggingService).Assembly), log);
            try
            {
                using (var cable = new SerialCable())
                {
                    var config = cable.Config("Fenvato.PrintManager.ElsavanATBDriver.dll", "None");
                    config["Port"] = cable.DriverEnd + ",9600,8,Bogus,One,None";
                    using (var driver = new ElsavanATB2DeviceDriver(config))
                    {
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
                Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptymodem.so"),
                    "run the tests with LD_PRELOAD=out/libptymodem.so (stubs/PtyModemLines)");
                Directory.CreateDirectory(_dir);
                _socat = Process.Start(new ProcessStartInfo("socat",
                    "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + PrinterEnd) { UseShellExecute = false });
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

            public void Dispose()
            {
                if (!_socat.HasExited) _socat.Kill();
                _socat.WaitForExit(5000);
                Directory.Delete(_dir, true);
            }
        }
    }
}
