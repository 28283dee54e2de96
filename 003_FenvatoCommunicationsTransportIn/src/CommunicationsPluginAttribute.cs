using System;

namespace Fenvato.Communications.Transport.Interface
{
    /// <summary>
    /// Indicates that the target class is a communications plugin
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class CommunicationsPluginAttribute : Attribute
    {
        /// <summary>
        /// Constructor for the CommunicationsPluginAttribute
        /// </summary>
        public CommunicationsPluginAttribute()
        {
            // Nothing to do here...
        }
    }
}
