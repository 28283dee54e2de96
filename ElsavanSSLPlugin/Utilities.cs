using System;
using System.Configuration;
using System.Security;

namespace Fenvato.Communications.Transport
{
    /// <summary>
    /// Byte order, password and configuration helpers of the SSL tunnel.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// Takes 2 bytes (network order) as input and returns an int
        /// </summary>
        internal static int BytesToInt(byte[] data, int offset)
        {
            return data[offset] * 256 + data[offset + 1];
        }

        /// <summary>
        /// Returns the first length bytes of a host order value in network (big-endian) order.
        /// </summary>
        internal static byte[] HostToNetwork(byte[] data, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, result, length);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(result);
            }
            return result;
        }

        internal static byte[] Int16ToBytes(int value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        internal static byte[] Int32ToBytes(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        internal static string ConvertToUnsecureString(SecureString securePassword)
        {
            return Fenvato.PrintManager.HostHandlers.Utilities.ConvertToUnsecureString(securePassword);
        }

        /// <summary>
        /// The SSL server password from the "SSL Password" AppSetting (empty when not set).
        /// </summary>
        internal static SecureString GetPassword()
        {
            SecureString password = new SecureString();
            foreach (char c in ConfigurationManager.AppSettings["SSL Password"] ?? string.Empty)
            {
                password.AppendChar(c);
            }
            return password;
        }

        /// <summary>
        /// Writes an AppSettings key to the program's configuration file and reloads the section.
        /// </summary>
        internal static void WriteConfigKey(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
