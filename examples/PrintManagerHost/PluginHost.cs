using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.DeviceDrivers;
using Fenvato.PrintManager.DeviceDrivers.Interfaces;
using Fenvato.PrintManager.HostHandlers.Interfaces;

namespace PrintManagerHost
{
    /// <summary>
    /// The print manager service's part: creates the device drivers of Driver.Config and the host
    /// handlers of Host.Config, hands host data to the device of its ordinal and the device's
    /// result back to the host, and prints every event of both.
    /// </summary>
    public class PluginHost : IDisposable
    {
        /// <summary>
        /// The host name given to a device for a job sent by this program rather than by a host.
        /// </summary>
        public const string Name = "PrintManagerHost";

        private readonly string _folder;
        private readonly TextWriter _out;
        private readonly Dictionary<IFenvatoDeviceDriverInterface, int> _ordinals = new Dictionary<IFenvatoDeviceDriverInterface, int>();

        /// <summary>
        /// Devices by section name.
        /// </summary>
        public Dictionary<string, IFenvatoDeviceDriverInterface> Devices { get; } = new Dictionary<string, IFenvatoDeviceDriverInterface>();

        /// <summary>
        /// Host handlers by section name, once started.
        /// </summary>
        public Dictionary<string, IFenvatoHostHandler> Hosts { get; } = new Dictionary<string, IFenvatoHostHandler>();

        /// <summary>
        /// Loads the devices of folder\Driver.Config.
        /// </summary>
        public PluginHost(string folder, TextWriter output)
        {
            _folder = Path.GetFullPath(folder);
            _out = TextWriter.Synchronized(output);
            foreach (var section in Sections("Driver.Config", "DeviceDrivers"))
            {
                var driver = (IFenvatoDeviceDriverInterface)Create(section, "Driver", typeof(DeviceDriverPluginAttribute));
                driver.ConfiguredName = section.SectionName;
                Devices.Add(section.SectionName, driver);
                _ordinals.Add(driver, Convert.ToInt32(section.GetElementValue("Ordinal")));
                PrintEvents(driver, section.SectionName);
                driver.WriteCompleted += (s, e) => Finalize(driver, e.OriginatingHost, e.AnswerBack, e.HostAnswerback);
                driver.WriteFailed += (s, e) => Finalize(driver, e.OriginatingHost, e.AnswerBack, e.HostAnswerback);
                _out.WriteLine($"device {section.SectionName}: ordinal {_ordinals[driver]}, {driver.DetailedDescription}, {driver.Status}");
            }
        }

        /// <summary>
        /// Loads the host handlers of folder\Host.Config, tells them the device ordinals and
        /// connects them.
        /// </summary>
        public void Start()
        {
            foreach (var section in Sections("Host.Config", "HostHandlers"))
            {
                var host = (IFenvatoHostHandler)Create(section, "Assembly", typeof(HostHandlerPluginAttribute));
                host.ConfiguredName = section.SectionName;
                Hosts.Add(section.SectionName, host);
                PrintEvents(host, section.SectionName);
                host.AsyncDataFromHost += (s, e) => Route(host, e);
                host.SetValidOrdinals(_ordinals.Values.ToArray());
                _out.WriteLine($"host {section.SectionName}: {host.DetailedDescription}, connecting");
                host.ConnectAsync();
            }
        }

        /// <summary>
        /// A device by section name or ordinal.
        /// </summary>
        public IFenvatoDeviceDriverInterface Find(string device)
        {
            IFenvatoDeviceDriverInterface driver;
            if (Devices.TryGetValue(device, out driver))
            {
                return driver;
            }
            driver = _ordinals.Where(o => o.Value.ToString() == device).Select(o => o.Key).FirstOrDefault();
            if (driver == null)
            {
                throw new ArgumentException($"No device {device} in {Path.Combine(_folder, "Driver.Config")}");
            }
            return driver;
        }

        /// <summary>
        /// Sends the file to the device; the device's WriteCompleted or WriteFailed arguments, or
        /// null when it gave neither within the timeout.
        /// </summary>
        public EventArgs Print(string device, string file, int timeoutMilliseconds = 30000)
        {
            var driver = Find(device);
            var data = File.ReadAllBytes(file);
            EventArgs result = null;
            var done = new ManualResetEvent(false);
            EventHandler<DeviceWriteSuccessEventArgs> completed = (s, e) => { result = e; done.Set(); };
            EventHandler<DeviceWriteErrorEventArgs> failed = (s, e) => { result = e; done.Set(); };
            driver.WriteCompleted += completed;
            driver.WriteFailed += failed;
            driver.WriteDataAsync(Name, data, data.Length);
            done.WaitOne(timeoutMilliseconds);
            driver.WriteCompleted -= completed;
            driver.WriteFailed -= failed;
            return result;
        }

        /// <summary>
        /// Runs the device's test print; its TestComplete arguments, or null on timeout.
        /// </summary>
        public DeviceTestCompleteEventArgs Test(string device, int timeoutMilliseconds = 30000)
        {
            var driver = Find(device);
            DeviceTestCompleteEventArgs result = null;
            var done = new ManualResetEvent(false);
            EventHandler<DeviceTestCompleteEventArgs> complete = (s, e) => { result = e; done.Set(); };
            driver.TestComplete += complete;
            driver.TestDeviceAsync();
            done.WaitOne(timeoutMilliseconds);
            driver.TestComplete -= complete;
            return result;
        }

        private void Route(IFenvatoHostHandler host, HostData data)
        {
            var driver = _ordinals.Where(o => o.Value == data.TargetOrdinal).Select(o => o.Key).FirstOrDefault();
            if (driver == null)
            {
                _out.WriteLine($"{host.ConfiguredName}: no device for ordinal {data.TargetOrdinal}");
                return;
            }
            driver.WriteDataAsync(host.ConfiguredName, data.Data, data.Data.Length, data.DocumentId, data.HostDataIsIncomplete, data.TcnReference ?? string.Empty, data.ClientID);
        }

        private void Finalize(IFenvatoDeviceDriverInterface driver, string hostName, AnswerBack answerBack, HostAnswerback hostAnswerback)
        {
            IFenvatoHostHandler host;
            if (hostName == null || !Hosts.TryGetValue(hostName, out host))
            {
                return;
            }
            if (answerBack != null)
            {
                host.FinalizeTransaction(_ordinals[driver], answerBack, driver.ShortName);
            }
            else
            {
                host.FinalizeTransaction(_ordinals[driver], hostAnswerback, driver.ShortName);
            }
        }

        private IEnumerable<PrintManagerConfigurationSection> Sections(string file, string group)
        {
            var sectionGroup = XmlManager.GetConfiguration(Path.Combine(_folder, file)).GetSectionGroup(group);
            if (sectionGroup == null)
            {
                return Enumerable.Empty<PrintManagerConfigurationSection>();
            }
            return sectionGroup.Sections.Keys.Cast<string>().Select(key => sectionGroup.Sections[key]).OfType<PrintManagerConfigurationSection>().ToList();
        }

        /// <summary>
        /// Loads the DLL the section names under key from beside this program and creates its
        /// plug-in class with the section's settings.
        /// </summary>
        private static object Create(PrintManagerConfigurationSection section, string key, Type pluginAttribute)
        {
            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, section.GetElementValue(key)));
            var type = assembly.GetTypes().First(t => t.IsDefined(pluginAttribute, true));
            return Activator.CreateInstance(type, section.ToNameValueCollection());
        }

        private void PrintEvents(object plugin, string name)
        {
            foreach (var info in plugin.GetType().GetEvents())
            {
                var printer = new EventPrinter { Out = _out, Source = name, Event = info.Name };
                info.AddEventHandler(plugin, Delegate.CreateDelegate(info.EventHandlerType, printer, typeof(EventPrinter).GetMethod("Print")));
            }
        }

        private class EventPrinter
        {
            public TextWriter Out;
            public string Source;
            public string Event;

            public void Print(object sender, EventArgs e)
            {
                var details = e == null ? new string[0] : e.GetType().GetProperties().Select(p => p.Name + "=" + Format(p.GetValue(e)));
                Out.WriteLine($"{DateTime.Now:HH:mm:ss} {Source} {Event} {string.Join(" ", details)}");
            }

            private static string Format(object value)
            {
                var bytes = value as byte[];
                var answerBack = value as AnswerBack;
                return bytes != null ? bytes.Length + " bytes" : answerBack != null ? answerBack.HostAnswerBack + "/" + answerBack.TcnNumber : Convert.ToString(value);
            }
        }

        public void Dispose()
        {
            foreach (var host in Hosts.Values)
            {
                host.DisconnectAsync();
                host.Dispose();
            }
            foreach (var driver in Devices.Values)
            {
                driver.Dispose();
            }
        }
    }
}
