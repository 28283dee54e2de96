using System.Collections.Specialized;
using System.Text;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.PDFPrintDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class PDFDriverTests
    {
        [Fact]
        public void WriteEndsInAcquisitionFailedThroughTheLockedLibrary()
        {
            var driver = new PDFDeviceDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.PDFPrintDriver.dll" },
                { "Ordinal", "9" },
                { "Windows Printer", "Itinerary" },
                { "PageSettings", "DEFAULT,7" }
            });
            var failed = false;
            var written = false;
            // Both success events set written, so either one fails the test.
            driver.AcquisitionFailed += (s, e) => failed = true;
            driver.AcquiredOk += (s, e) => written = true;
            driver.WriteCompleted += (s, e) => written = true;
            var data = Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");

            driver.WriteDataAsync("HOST1", data, data.Length, "ETKT");

            // Checked without waiting: the failure is expected before WriteDataAsync returns, and
            // it leaves the status InError.
            Assert.True(failed);
            Assert.False(written);
            Assert.Equal(DeviceStatusType.InError, driver.Status);
        }
    }
}
