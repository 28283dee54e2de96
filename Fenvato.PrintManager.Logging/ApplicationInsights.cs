using System;
using System.Collections.Generic;
using System.Configuration;
using System.Management;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;

namespace Fenvato.PrintManager.Logging
{
    /// <summary>
    /// Telemetry for the print manager. The instrumentation key comes from the program's
    /// AppSettings ("InstrumentationKey"); without one, telemetry is switched off.
    /// </summary>
    public sealed class ApplicationInsights
    {
        private static readonly ApplicationInsights _instance = new ApplicationInsights();
        private readonly TelemetryClient _client;

        public static ApplicationInsights Instance => _instance;

        private ApplicationInsights()
        {
            var key = ConfigurationManager.AppSettings["InstrumentationKey"];
            var configuration = new TelemetryConfiguration { DisableTelemetry = string.IsNullOrEmpty(key) };
            if (!string.IsNullOrEmpty(key))
            {
                configuration.InstrumentationKey = key;
            }
            _client = new TelemetryClient(configuration);
        }

        public void LogException(ExceptionTelemetry exception)
        {
            _client.TrackException(exception);
        }

        public void LogEvent(string eventName, IDictionary<string, string> properties)
        {
            _client.TrackEvent(eventName, properties);
        }

        /// <summary>
        /// Records the driver of each printer whose name holds printerName (WMI Win32_Printer),
        /// with the client the job came from.
        /// </summary>
        public static void GetPrinterDriverInfo(string printerName, string clientId)
        {
            using (var searcher = new ManagementObjectSearcher("SELECT * from Win32_Printer WHERE Name LIKE '%" + printerName.Replace(@"\", @"\\").Replace("'", @"\'") + "%'"))
            {
                foreach (ManagementObject printer in searcher.Get())
                {
                    Instance.LogEvent("Printer Driver", new Dictionary<string, string> { { "Printer", Convert.ToString(printer["Name"]) }, { "Driver Name", Convert.ToString(printer["DriverName"]) }, { "Client ID", clientId } });
                }
            }
        }
    }
}
