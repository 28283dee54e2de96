/*
 * Turns bytes into a readable hex dump and copies a SecureString out as plain text. GetHex prints
 * 16 bytes per line in hex, adds a dash after the eighth byte, and ends each line with a character
 * column. ConvertToUnsecureString copies the secret into unmanaged memory, reads a managed string
 * from it, then wipes and frees that copy.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;

namespace Fenvato.PrintManager.HostHandlers
{
    /// <summary>
    /// Utility class for HEX dumps and password encryption.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// A null array throws here, because Length is read outside GetHex's try block.
        /// </summary>
        internal static string GetHex(byte[] data)
        {
            // allow to call GetHex() with a byte array, doesn't always need to specify length. 
            return GetHex(data, data.Length);
        }


        internal static string GetHex(byte[] data, int datalength)
        {
            int i;
            StringBuilder charstext = new StringBuilder();
            StringBuilder dumptext = new StringBuilder();
            try
            {
                // If datalength is larger than the array, the index error is caught below and the
                // dump built so far is returned.
                for (i = 0; i < datalength; i++)
                {
                    if (i > 0)
                    {
                        // When a line fills at 16 bytes, its character column is written out and
                        // cleared, so charstext only ever holds the current line.
                        if (i % 16 == 0)
                        {
                            if (dumptext.Length > 0)
                            {
                                dumptext.Append("  " + charstext.ToString() + "\r\n");
                                charstext.Length = 0;
                            }
                        }
                        else if (i % 8 == 0)
                        {
                            dumptext.Append("- ");
                        }
                    }
                    else
                    {
                        // The dump starts with a line break before the first byte.
                        dumptext.Append("\r\n");
                    }
                    dumptext.Append(string.Format("{0:x2} ", data[i]));
                    byte[] c = new byte[1];
                    c[0] = data[i];
                    // Bytes 32 to 127 are decoded through code page 1252; every other byte shows
                    // as a dot.
                    if (c[0] >= 32 && c[0] <= 127)
                    {
                        charstext.Append(System.Text.Encoding.GetEncoding(1252).GetString(c, 0, 1));
                    }
                    else
                    {
                        charstext.Append('.');
                    }
                }

                if (charstext.Length > 0)
                {
                    // Pads a short last line so its character column lines up. For example, with 5
                    // bytes left, 2 spaces stand in for the missing dash, then 11 × 3 spaces fill
                    // the empty hex slots.
                    if (charstext.Length < 16)
                    {
                        if (charstext.Length < 9)
                        {
                            dumptext.Append("  ");
                        }
                        for (i = charstext.Length; i < 16; i++)
                        {
                            dumptext.Append("   ");
                        }
                    }
                    dumptext.Append("  " + charstext.ToString());
                }
            }
            catch (Exception)
            {
                // hides errors
            }
            return dumptext.ToString();
        }

        /// <summary>
        /// Converts a secure password to an unsecure (plain text) password. 
        /// </summary>
        /// <param name="securePassword">Secure Password structure</param>
        /// <returns></returns>
        public static string ConvertToUnsecureString(SecureString securePassword)
        {
            if (securePassword == null)
                throw new ArgumentNullException("securePassword");

            IntPtr unmanagedString = IntPtr.Zero;

            try
            {
                unmanagedString = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(securePassword);

                return System.Runtime.InteropServices.Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                // Wipes the unmanaged copy before freeing it. The returned managed string is still
                // plain text.
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }

    }
}
