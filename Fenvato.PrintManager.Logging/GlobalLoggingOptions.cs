using System.Configuration;

namespace Fenvato.PrintManager.Logging
{
    /// <summary>
    /// Logging switches shared by the drivers. IsDiagnostic is read once from the program's
    /// AppSettings ("Diagnostic" = true); when on, the drivers write their trace of each step to
    /// the log at Error level so it shows whatever level log4net is set to.
    /// </summary>
    public static class GlobalLoggingOptions
    {
        private static readonly bool _isDiagnostic = bool.TryParse(ConfigurationManager.AppSettings["Diagnostic"], out var value) && value;

        public static bool IsDiagnostic => _isDiagnostic;
    }
}
