namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Defaults shared by the itinerary driver and the tools that configure it.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// A fixed-pitch font, so the driver's characters per line line up on paper.
        /// </summary>
        public const string DefaultFontName = "Courier New";

        /// <summary>
        /// Kept as text, as the configuration stores it; the driver falls back to 12 as well.
        /// </summary>
        public const string DefaultFontSize = "12";
    }
}
