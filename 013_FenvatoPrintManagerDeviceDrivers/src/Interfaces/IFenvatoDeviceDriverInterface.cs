using System;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.HostHandlers.Interfaces;

namespace Fenvato.PrintManager.DeviceDrivers.Interfaces
{
    /// <summary>
    /// Interface used to communicate with a device to send data
    /// </summary>
    public interface IFenvatoDeviceDriverInterface : IDisposable
    {
        string ShortName { get; }
        string DetailedDescription { get; }
        /// <summary>
        /// Set by the host from its configuration, as opposed to ShortName, which the driver
        /// supplies itself.
        /// </summary>
        string ConfiguredName { get; set; }  // Name supplied in our configuration

        /// <summary>
        /// The host assigns this before use.
        /// </summary>
        string Targetting { get; set; }  // Targetting information, in effect, where the device is connected to.
        bool InUse { get; }  // Some devices may be shared with other systems

        /// <summary>
        /// Obtains the status of the device/driver
        /// </summary>
        DeviceStatusType Status { get; }
        /// <summary>
        /// Send data to a device
        /// </summary>
        /// <param name="hostname"></param>
        /// <param name="data"></param>
        /// <param name="length"></param>
        /// <param name="documentid"></param>
        /// <param name="dataIsIncomplete"></param>
        /// <param name="tcnreference"></param>
        /// <param name="clientID"></param>
        void WriteDataAsync(string hostname, byte[] data, int length, string documentid = null, bool dataIsIncomplete = false, string tcnreference = "", string clientID = "");
        /// <summary>
        /// Check the device (for possible disconnection)
        /// </summary>
        void GetStatusAsync();
        /// <summary>
        /// Reinitialize the device
        /// </summary>
        void ReinitializeAsync();
        /// <summary>
        /// Test the device
        /// </summary>
        void TestDeviceAsync();
        /// <summary>
        /// Move the device to Paused
        /// </summary>
        /// <returns></returns>
        bool Pause();
        /// <summary>
        /// Move the device to available
        /// </summary>
        /// <returns></returns>
        bool Resume();

        event EventHandler AcquiredOk;
        event EventHandler AcquisitionFailed;
        event EventHandler<DeviceWriteSuccessEventArgs> WriteCompleted;
        event EventHandler<DeviceWriteErrorEventArgs> WriteFailed;
        event EventHandler<DeviceTestCompleteEventArgs> TestComplete;
        event EventHandler<DeviceStatus> DeviceStatusResponse;
        /// <summary>
        /// Raised for data the device sends without being asked, separate from write results.
        /// </summary>
        event EventHandler<DeviceData> AsyncDataFromDevice;
        event EventHandler ReleasedOk;
        event EventHandler InitializeComplete;
    }
}
