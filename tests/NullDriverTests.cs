using System.Collections.Specialized;
using System.Text;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.NullDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class NullDriverTests
    {
        [Fact]
        public void PrintJobIsAcceptedAndDiscarded()
        {
            var driver = new NULLDeviceDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.NULLDriver.dll" },
                { "Ordinal", "3" }
            });
            DeviceWriteSuccessEventArgs completed = null;
            driver.WriteCompleted += (s, e) => completed = e;
            var data = Encoding.ASCII.GetBytes("ticket");

            driver.WriteDataAsync("HOST1", data, data.Length);

            Assert.NotNull(completed);
            Assert.Equal("HOST1", completed.OriginatingHost);
            Assert.Equal(HostAnswerback.OK, completed.HostAnswerback);
            Assert.Equal(DeviceStatusType.Available, driver.Status);
        }
    }
}
