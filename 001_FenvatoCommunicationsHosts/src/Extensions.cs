namespace Fenvato.Communications.Hosts
{
    using System.Security;

    /// <summary>
    /// Additional Core Extensions
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// Gets the secure version of a string.
        /// </summary>
        /// <param name="current">The constant string.</param>
        /// <returns>SecureString as <see cref="SecureString"/></returns>
        public static SecureString ToSecure(this string current)
        {
            // Null or empty input yields null rather than an empty SecureString, so callers must
            // check for null before using the result.
            SecureString result = null;
            if (!string.IsNullOrEmpty(current))
            {
                result = new SecureString();
                // Each character is appended one by one because SecureString has no constructor
                // that takes a string.
                foreach (char c in current.ToCharArray())
                {
                    result.AppendChar(c);
                }
            }

            return result;
        }
    }
}
