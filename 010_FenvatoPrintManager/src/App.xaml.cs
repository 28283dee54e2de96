/*
 * At application startup, sets the culture used for localized language resources to the current
 * culture.
 */
using System.Globalization;
using System.Windows;
using LanguageResources = Fenvato.PrintManager.Common.Common.Resources.Languages.Resources;

namespace Fenvato.PrintManager
{
    public partial class App
    {
        public App()
        {
            // Discards cached culture information before the current culture's name is read below.
            CultureInfo.CurrentCulture.ClearCachedData();

            LanguageResources.Culture = new CultureInfo(CultureInfo.CurrentCulture.Name);
        }
    }
}
