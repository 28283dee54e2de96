/*
 * Adds a ToSecure extension that copies a string's characters, one at a time, into a new
 * SecureString.
 */
using System;
using System.Security;


namespace Fenvato.Communications.Hosts
{
    public static class Extensions
    {
        public static SecureString ToSecure(this string current)
        {
            SecureString result = null;
            // A null or empty string returns null rather than an empty SecureString.
            if (!String.IsNullOrEmpty(current))
            {
                result = new SecureString();
                foreach (Char c in current.ToCharArray())
                {
                    result.AppendChar(c);
                }
            }
            return result;
        }
    }
}
