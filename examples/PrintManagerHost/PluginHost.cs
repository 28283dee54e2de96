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
    /// result back to the host, and prints every event of both. A device is given one host job at a
    /// time: the next waits for the previous one's result, which goes back to that job's own host
    /// with its own TCN.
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
        // Per device: the host job it is printing, then the jobs waiting for it. Hosts route from
        // their own threads, so the queues are used under their own lock.
        private readonly Dictionary<IFenvatoDeviceDriverInterface, Queue<Job>> _jobs = new Dictionary<IFenvatoDeviceDriverInterface, Queue<Job>>();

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
                _jobs.Add(driver, new Queue<Job>());
                PrintEvents(driver, section.SectionName);
                // The PDF driver's DeviceStatusEventArgs only says the print was queued; its
                // result follows as a second WriteCompleted or WriteFailed.
                driver.WriteCompleted += (s, e) => { if (!(e is DeviceStatusEventArgs)) Finalize(driver, HostAnswerback.Success); };
                driver.WriteFailed += (s, e) => Finalize(driver, HostAnswerback.Fail);
                driver.AcquisitionFailed += (s, e) => Finalize(driver, HostAnswerback.Fail);
                driver.AsyncDataFromDevice += (s, e) => Reply(driver, e);
                _out.WriteLine($"device {section.SectionName}: ordinal {_ordinals[driver]}, {driver.DetailedDescription}, {driver.Status}");
            }
        }

        /// <summary>
        /// Loads the host handlers of folder\Host.Config, tells them the device ordinals and
        /// connects them one after another: each is given up to 10 s to settle its connection
        /// (a status other than Connecting, or ConnectFailed) before the next one starts, since
        /// Mono's WCF fails when two handlers create their first web-service clients at once. A
        /// section whose DLL is missing is reported and skipped.
        /// </summary>
        public void Start()
        {
            foreach (var section in Sections("Host.Config", "HostHandlers"))
            {
                IFenvatoHostHandler host;
                try
                {
                    host = (IFenvatoHostHandler)Create(section, "Assembly", typeof(HostHandlerPluginAttribute));
                }
                catch (FileNotFoundException e)
                {
                    _out.WriteLine($"host {section.SectionName}: not started, cannot load {section.GetElementValue("Assembly")} ({e.Message})");
                    continue;
                }
                host.ConfiguredName = section.SectionName;
                Hosts.Add(section.SectionName, host);
                PrintEvents(host, section.SectionName);
                host.AsyncDataFromHost += (s, e) => Route(host, e);
                host.SetValidOrdinals(_ordinals.Values.ToArray());
                _out.WriteLine($"host {section.SectionName}: {host.DetailedDescription}, connecting");
                var settled = new ManualResetEvent(false);
                EventHandler<HostStatus> status = (s, e) => { if (e.Text != "Connecting") settled.Set(); };
                EventHandler<HostConnectErrorInfo> failed = (s, e) => settled.Set();
                host.HostStatusResponse += status;
                host.ConnectFailed += failed;
                host.ConnectAsync();
                settled.WaitOne(10000);
                host.HostStatusResponse -= status;
                host.ConnectFailed -= failed;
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
        /// Sends the file to the device; the device's WriteCompleted or WriteFailed arguments, its
        /// reply (AsyncDataFromDevice, which the ATB2 driver raises instead of WriteCompleted), a
        /// failure when it raised AcquisitionFailed, or null when it gave none within the timeout.
        /// </summary>
        public EventArgs Print(string device, string file, int timeoutMilliseconds = 30000)
        {
            var driver = Find(device);
            var data = File.ReadAllBytes(file);
            EventArgs result = null;
            var done = new ManualResetEvent(false);
            EventHandler<DeviceWriteSuccessEventArgs> completed = (s, e) => { result = e; done.Set(); };
            EventHandler<DeviceWriteErrorEventArgs> failed = (s, e) => { result = e; done.Set(); };
            EventHandler<DeviceData> replied = (s, e) => { result = e; done.Set(); };
            EventHandler notAcquired = (s, e) => { result = new DeviceWriteErrorEventArgs(Name, HostAnswerback.Fail, "AcquisitionFailed"); done.Set(); };
            driver.WriteCompleted += completed;
            driver.WriteFailed += failed;
            driver.AsyncDataFromDevice += replied;
            driver.AcquisitionFailed += notAcquired;
            driver.WriteDataAsync(Name, data, data.Length);
            done.WaitOne(timeoutMilliseconds);
            driver.WriteCompleted -= completed;
            driver.WriteFailed -= failed;
            driver.AsyncDataFromDevice -= replied;
            driver.AcquisitionFailed -= notAcquired;
            return result;
        }

        /// <summary>
        /// Runs the device's test print; its TestComplete arguments, a failure when it raised
        /// AcquisitionFailed, or null on timeout.
        /// </summary>
        public DeviceTestCompleteEventArgs Test(string device, int timeoutMilliseconds = 30000)
        {
            var driver = Find(device);
            DeviceTestCompleteEventArgs result = null;
            var done = new ManualResetEvent(false);
            EventHandler<DeviceTestCompleteEventArgs> complete = (s, e) => { result = e; done.Set(); };
            EventHandler notAcquired = (s, e) => { result = new DeviceTestCompleteEventArgs(HostAnswerback.Fail, "AcquisitionFailed"); done.Set(); };
            driver.TestComplete += complete;
            driver.AcquisitionFailed += notAcquired;
            driver.TestDeviceAsync();
            done.WaitOne(timeoutMilliseconds);
            driver.TestComplete -= complete;
            driver.AcquisitionFailed -= notAcquired;
            return result;
        }

        private void Route(IFenvatoHostHandler host, HostData data)
        {
            var driver = _ordinals.Where(o => o.Value == data.TargetOrdinal).Select(o => o.Key).FirstOrDefault();
            if (driver == null)
            {
                _out.WriteLine($"{host.ConfiguredName}: no device for ordinal {data.TargetOrdinal}, answered as failed");
                host.FinalizeTransaction(data.TargetOrdinal, new AnswerBack { HostAnswerBack = HostAnswerback.Fail, TcnNumber = data.TcnReference }, null);
                return;
            }
            var job = new Job { Host = host, Data = data };
            var jobs = _jobs[driver];
            lock (jobs)
            {
                jobs.Enqueue(job);
                if (jobs.Count > 1)
                {
                    return;
                }
            }
            Send(driver, job);
        }

        private void Send(IFenvatoDeviceDriverInterface driver, Job job)
        {
            var data = job.Data;
            driver.WriteDataAsync(job.Host.ConfiguredName, data.Data, data.Data.Length, data.DocumentId, data.HostDataIsIncomplete, data.TcnReference ?? string.Empty, data.ClientID);
        }

        /// <summary>
        /// Ends the device's current host job, hands its result to the job's host (answer), then
        /// gives the device its next job. False when no host job was in progress.
        /// </summary>
        private bool EndJob(IFenvatoDeviceDriverInterface driver, Action<Job> answer)
        {
            var jobs = _jobs[driver];
            Job job;
            Job next = null;
            lock (jobs)
            {
                if (jobs.Count == 0)
                {
                    return false;
                }
                job = jobs.Dequeue();
                if (jobs.Count > 0)
                {
                    next = jobs.Peek();
                }
            }
            answer(job);
            if (next != null)
            {
                Send(driver, next);
            }
            return true;
        }

        /// <summary>
        /// Hands the device's reply (the ATB printers answer this way) to the host of its job, or,
        /// when no job is in progress, to the host that sent the device's last job.
        /// </summary>
        private void Reply(IFenvatoDeviceDriverInterface driver, DeviceData reply)
        {
            IFenvatoHostHandler host;
            if (!EndJob(driver, job => job.Host.FinalizeTransaction(_ordinals[driver], reply.Data, driver.ShortName, job.Data.TcnReference ?? reply.TcnReference))
                && reply.OriginatingHost != null && Hosts.TryGetValue(reply.OriginatingHost, out host))
            {
                host.FinalizeTransaction(_ordinals[driver], reply.Data, driver.ShortName, reply.TcnReference);
            }
        }

        /// <summary>
        /// Hands the device's result to the host of its job, as the host's answer (Success or
        /// Fail) with the job's TCN.
        /// </summary>
        private void Finalize(IFenvatoDeviceDriverInterface driver, HostAnswerback hostAnswerback)
        {
            EndJob(driver, job => job.Host.FinalizeTransaction(_ordinals[driver], new AnswerBack { HostAnswerBack = hostAnswerback, TcnNumber = job.Data.TcnReference }, driver.ShortName));
        }

        private class Job
        {
            public IFenvatoHostHandler Host;
            public HostData Data;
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
