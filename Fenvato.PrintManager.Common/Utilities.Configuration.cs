using System.Security.Principal;
using System.Text;

namespace Fenvato.PrintManager.Common
{
    public static partial class Utilities
    {
        /// <summary>
        /// True when the current user is in the local Administrators role.
        /// </summary>
        public static bool IsUserAdministrator
        {
            get
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        /// <summary>
        /// True when the text is a whole number, e.g. the first character of a name.
        /// </summary>
        public static bool IsInteger(string value)
        {
            int number;
            return int.TryParse(value, out number);
        }

        /// <summary>
        /// The bytes as hexadecimal, 16 to a line, each line followed by its printable characters.
        /// </summary>
        public static string HexDump(byte[] data)
        {
            var dump = new StringBuilder();
            if (data == null)
            {
                return string.Empty;
            }

            for (var offset = 0; offset < data.Length; offset += 16)
            {
                var text = new StringBuilder();
                dump.Append(offset.ToString("X4")).Append("  ");
                for (var i = 0; i < 16; i++)
                {
                    if (offset + i < data.Length)
                    {
                        var b = data[offset + i];
                        dump.Append(b.ToString("X2")).Append(' ');
                        text.Append(b >= 0x20 && b < 0x7F ? (char)b : '.');
                    }
                    else
                    {
                        dump.Append("   ");
                    }
                }

                dump.Append(' ').Append(text).AppendLine();
            }

            return dump.ToString();
        }
    }
}
