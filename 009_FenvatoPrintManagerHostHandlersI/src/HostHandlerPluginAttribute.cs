using System;

namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// Marks a class as a host handler plugin.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class HostHandlerPluginAttribute : Attribute
    {
        /// <summary>
        /// Carries no data. It only marks a class, and subclasses inherit the mark because
        /// Inherited is true.
        /// </summary>
        public HostHandlerPluginAttribute()
        {

        }
    }
}
