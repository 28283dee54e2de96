using System;
using System.IO;

namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Helpers shared by the drivers, host handlers and tools.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// Writes a copy of the data to a new file in the DataDump folder beside the program,
        /// named after the device and the time.
        /// </summary>
        public static void DataDump(byte[] data, string shortName)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataDump");
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, shortName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".dat");
            File.WriteAllBytes(file, data);
        }
    }
}
