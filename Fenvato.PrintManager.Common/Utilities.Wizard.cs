using System.Text.RegularExpressions;

namespace Fenvato.PrintManager.Common
{
    public static partial class Utilities
    {
        /// <summary>
        /// Turns every run of white space into one space: "Front   Desk" gives "Front Desk".
        /// </summary>
        public static string CollapseSpaces(string value)
        {
            return Regex.Replace(value, @"\s+", " ");
        }
    }
}
