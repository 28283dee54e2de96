// Stand-in for WMI's ManagementObjectSearcher (Windows only; Mono throws NotImplementedException).
// It answers the two queries the drivers make from this machine's own facts:
//   SELECT * FROM Win32_OperatingSystem                 -> one row, Caption from /etc/os-release
//   SELECT * from Win32_Printer WHERE Name LIKE '%x%'   -> one row per CUPS queue whose name
//                                                          contains x (lpstat / lpoptions), or none
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            if (Regex.IsMatch(_query, @"FROM\s+Win32_OperatingSystem", RegexOptions.IgnoreCase))
            {
                return new ManagementObjectCollection(new[] { OperatingSystem() });
            }
            var printer = Regex.Match(_query, @"FROM\s+Win32_Printer(\s+WHERE\s+Name\s+LIKE\s+'%(?<name>.*)%')?", RegexOptions.IgnoreCase);
            if (printer.Success)
            {
                var name = printer.Groups["name"].Value.Replace(@"\'", "'").Replace(@"\\", @"\");
                return new ManagementObjectCollection(Printers().Where(p => ((string)p["Name"]).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            throw new ArgumentException("Invalid query: " + _query);
        }

        private static ManagementObject OperatingSystem()
        {
            var caption = Environment.OSVersion.VersionString;
            if (File.Exists("/etc/os-release"))
            {
                var pretty = File.ReadAllLines("/etc/os-release").FirstOrDefault(l => l.StartsWith("PRETTY_NAME="));
                if (pretty != null)
                {
                    caption = pretty.Substring("PRETTY_NAME=".Length).Trim('"');
                }
            }
            return new ManagementObject(new Dictionary<string, object> { { "Caption", caption } });
        }

        private static IEnumerable<ManagementObject> Printers()
        {
            foreach (var name in Run("lpstat", "-e").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var options = Run("lpoptions", "-p " + name);
                yield return new ManagementObject(new Dictionary<string, object>
                {
                    { "Name", name.Trim() },
                    { "DriverName", Option(options, "printer-make-and-model") },
                    { "PortName", Option(options, "device-uri") },
                    { "ShareName", null },
                    { "Location", Option(options, "printer-location") }
                });
            }
        }

        private static string Option(string options, string key)
        {
            var match = Regex.Match(options, "(^| )" + key + "=('(?<v>[^']*)'|(?<v>[^ ]*))");
            return match.Success && match.Groups["v"].Value.Length > 0 ? match.Groups["v"].Value : null;
        }

        private static string Run(string program, string arguments)
        {
            try
            {
                var info = new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
                using (var process = Process.Start(info))
                {
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode == 0 ? output : string.Empty;
                }
            }
            catch (ComponentModel.Win32Exception)
            {
                return string.Empty;
            }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> items)
        {
            _items = items.ToList();
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly IDictionary<string, object> _properties;

        internal ManagementObject(IDictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        public object GetPropertyValue(string propertyName)
        {
            object value;
            if (!_properties.TryGetValue(propertyName, out value))
            {
                throw new ArgumentException("Not found: " + propertyName);
            }
            return value;
        }

        public void Dispose()
        {
        }
    }
}
