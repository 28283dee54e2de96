using System;

namespace Fenvato.PrintManager.DeviceDrivers.Interfaces
{
    /// <summary>
    /// Marks a class as a device driver plugin.
    /// Use exactly as you would a [Serializable] attribute, for example:
    /// 
    /// [DeviceDriverPlugin()]
    /// class WhiteLabelDeviceDriver : IFenvatoDeviceDriverInterface
    /// {
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class DeviceDriverPluginAttribute : Attribute
    {
        public DeviceDriverPluginAttribute()
        {
        }
    }
}
