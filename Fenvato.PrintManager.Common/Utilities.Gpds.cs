using System.IO;
using System.Xml.Serialization;

namespace Fenvato.PrintManager.Common
{
    public static partial class Utilities
    {
        /// <summary>
        /// Writes a message object (an XmlSerializer type, such as a web service response) to the
        /// DataDump folder as its XML.
        /// </summary>
        public static void DataDump(object data, string shortName)
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(data.GetType()).Serialize(stream, data);
                DataDump(stream.ToArray(), shortName);
            }
        }
    }
}
