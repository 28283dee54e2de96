/*
 * Exercises the null driver, which the assertions show completes synchronously. The test print
 * event has already fired when TestDeviceAsync returns, so no wait handle is needed, and the
 * driver ends up Available.
 */
using System.Collections.Specialized;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.NullDriver;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    public class NullDriverTests
    {
        [Fact]
        public void TestPrintCompletesOk()
        {
            var driver = new NULLDeviceDriver(new NameValueCollection
            {
                { "Driver", "Fenvato.PrintManager.NULLDriver.dll" },
                { "Ordinal", "3" }
            });
            DeviceTestCompleteEventArgs completed = null;
            driver.TestComplete += (s, e) => completed = e;

            // No wait follows, so the NotNull check below holds only if the handler runs before
            // this call returns.
            driver.TestDeviceAsync();

            Assert.NotNull(completed);
            Assert.Equal(HostAnswerback.OK, completed.HostAnswerback);
            Assert.Equal(DeviceStatusType.Available, driver.Status);
        }

        [Fact]
        public void ResumeAfterPauseLeavesTheDeviceAvailable()
        {
            // Only Ordinal is supplied, which shows the driver can be built without a Driver key.
            var driver = new NULLDeviceDriver(new NameValueCollection { { "Ordinal", "3" } });

            Assert.True(driver.Pause());
            Assert.True(driver.Resume());

            Assert.Equal(DeviceStatusType.Available, driver.Status);
            Assert.False(driver.InUse);
        }
    }
}
