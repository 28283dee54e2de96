using System.Text;

namespace Fenvato.PrintManager.Common
{
    public static partial class Utilities
    {
        /// <summary>
        /// Renders bytes as lines of 16: offset, hex values, then the printable characters (others
        /// as '.').
        /// </summary>
        public static string HexDump(byte[] data)
        {
            var sb = new StringBuilder();
            for (var offset = 0; offset < data.Length; offset += 16)
            {
                var hex = new StringBuilder();
                var text = new StringBuilder();
                for (var i = offset; i < offset + 16 && i < data.Length; i++)
                {
                    hex.Append(data[i].ToString("X2")).Append(' ');
                    text.Append(data[i] >= 0x20 && data[i] < 0x7F ? (char)data[i] : '.');
                }
                sb.Append(offset.ToString("X4")).Append("  ").Append(hex.ToString().PadRight(48)).Append(' ').Append(text).AppendLine();
            }
            return sb.ToString();
        }
    }
}
