using System;
using Fenvato.PrintManager.PrintManagerConfiguration;

namespace Fenvato.PrintManager.Drivers
{
    /// <summary>
    /// Defines a NULLDriver class
    /// </summary>
    public class NULLDriver : DriverBase
    {
        /// <summary>
        /// Constructor for NULLDriver
        /// </summary>
        public NULLDriver() : base()
        {
        }

        /// <summary>
        /// Constructor for NULLDriver having name, type, ordinal, executable
        /// as parameters
        /// </summary>
        /// <param name="executable">Exe Path</param>
        public NULLDriver(string executable)
            : base(string.Empty, Fenvato.PrintManager.Drivers.DriverType.NULL, string.Empty, executable, false)
        {
        }

        /// <summary>
        /// Constructor for NULLDriver having name, type, ordinal and executable
        /// as parameters.
        /// </summary>
        /// <param name="name">Device driver name</param>
        /// <param name="type">Driver Type</param>
        /// <param name="ordinal">Ordinal</param>
        /// <param name="executable">Exe Path</param>
        public NULLDriver(string name, DriverType type, string ordinal, string executable)
            : base(name, type, ordinal, executable, false)
        {
        }
    }
}
