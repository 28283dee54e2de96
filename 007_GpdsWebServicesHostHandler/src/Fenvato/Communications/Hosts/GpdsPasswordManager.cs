using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Fenvato.Communications.Hosts
{
    /// <summary>
    /// Keeps the web service password of each client ID. The first request for a client ID
    /// generates a random password and stores it, protected for the current user, in
    /// GpdsPasswords.dat beside the program; later requests return the stored one. The handler
    /// sets this password on the service through the password maintenance service when the
    /// account still has its temporary password.
    /// </summary>
    internal static class GpdsPasswordManager
    {
        private static readonly object Sync = new object();

        private static string StoreFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GpdsPasswords.dat");

        public static SecureString GetPassword(string clientId)
        {
            lock (Sync)
            {
                string prefix = clientId + ",";
                string line = File.Exists(StoreFile) ? File.ReadAllLines(StoreFile).FirstOrDefault(l => l.StartsWith(prefix, StringComparison.Ordinal)) : null;
                if (line == null)
                {
                    var bytes = new byte[18];
                    using (var rng = RandomNumberGenerator.Create())
                    {
                        rng.GetBytes(bytes);
                    }
                    byte[] protectedPassword = ProtectedData.Protect(Encoding.UTF8.GetBytes(Convert.ToBase64String(bytes)), null, DataProtectionScope.CurrentUser);
                    line = prefix + Convert.ToBase64String(protectedPassword);
                    File.AppendAllLines(StoreFile, new[] { line });
                }
                byte[] password = ProtectedData.Unprotect(Convert.FromBase64String(line.Substring(prefix.Length)), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(password).ToSecure();
            }
        }
    }
}
