using System.Collections.Specialized;
using System.Text;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.PDFPrintDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    /// <summary>
    /// A failed GPDS document sets the host handler's inhibit flag, which makes the PDF driver
    /// take every write as Idle; these tests clear it and run apart from the GPDS tests.
    /// </summary>
    [Collection("GPDS inhibit flag")]
    public class PDFDriverTests
    {
        [Fact]
        public void WriteEndsInAcquisitionFailedThroughTheLockedLibrary()
        {
            Fenvato.Communications.Hosts.GpdsWebServicesHostHandler.InvertInhibited = false;
            var driver = new PDFDeviceDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.PDFPrintDriver.dll" },
                { "Ordinal", "9" },
                { "Windows Printer", "Itinerary" },
                { "PageSettings", "DEFAULT,7" }
            });
            var failed = false;
            var written = false;
            driver.AcquisitionFailed += (s, e) => failed = true;
            driver.AcquiredOk += (s, e) => written = true;
            driver.WriteCompleted += (s, e) => written = true;
            var data = Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");

            driver.WriteDataAsync("HOST1", data, data.Length, "ETKT");

            Assert.True(failed);
            Assert.False(written);
            Assert.Equal(DeviceStatusType.InError, driver.Status);

            // A ticket for the device in error is refused to the host that sent it.
            string refusedTo = null;
            driver.WriteFailed += (s, e) => refusedTo = e.OriginatingHost;
            driver.WriteDataAsync("HOST2", data, data.Length, "ETKT");
            Assert.Equal("HOST2", refusedTo);
        }
    }
}
