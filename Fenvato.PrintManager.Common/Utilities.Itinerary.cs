using System.Text;

namespace Fenvato.PrintManager.Common
{
    public static partial class Utilities
    {
        /// <summary>
        /// Writes a copy of text data (as UTF-8, the encoding the itinerary driver prints) to the
        /// DataDump folder.
        /// </summary>
        public static void DataDump(string data, string shortName)
        {
            DataDump(Encoding.UTF8.GetBytes(data), shortName);
        }
    }
}
