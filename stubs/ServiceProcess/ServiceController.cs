// Stand-in for the Service Control Manager's ServiceController (Windows only; Mono throws
// NotImplementedException). Each service is a file in the folder named by SCM_STANDIN_DIR
// (default: <temp>/scm-standin), named after the service and holding its status on the first
// line ("Running", "Stopped", "Paused"); a second line "CanPauseAndContinue" marks a service that
// accepts Pause/Continue. No file means no such service: InvalidOperationException, as on Windows.
// Each status change is appended to <service>.log, as the SCM logs it to the event log.
// Status is cached until Refresh, as the real one does.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        private readonly string _name;
        private ServiceControllerStatus? _status;

        public ServiceController(string name)
        {
            _name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (_status == null)
                {
                    _status = Read();
                }
                return _status.Value;
            }
        }

        public bool CanPauseAndContinue
        {
            get
            {
                Read();
                return File.ReadAllLines(StateFile).Skip(1).Contains("CanPauseAndContinue");
            }
        }

        public void Start()
        {
            if (Read() != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Cannot start service " + _name + ": an instance of the service is already running.");
            }
            Write(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Read() == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Cannot stop " + _name + " service: the service has not been started.");
            }
            Write(ServiceControllerStatus.Stopped);
        }

        public void Pause()
        {
            Control(ServiceControllerStatus.Paused);
        }

        public void Continue()
        {
            Control(ServiceControllerStatus.Running);
        }

        public void Refresh()
        {
            _status = null;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            Refresh();
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow >= end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
                Refresh();
            }
        }

        public void Dispose()
        {
        }

        private string StateFile => Path.Combine(Environment.GetEnvironmentVariable("SCM_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "scm-standin"), _name);

        private void Control(ServiceControllerStatus status)
        {
            if (Read() == ServiceControllerStatus.Stopped || !CanPauseAndContinue)
            {
                throw new InvalidOperationException("Cannot control " + _name + " service: the service does not accept this control.");
            }
            Write(status);
        }

        private ServiceControllerStatus Read()
        {
            if (!File.Exists(StateFile))
            {
                throw new InvalidOperationException("Service " + _name + " was not found on computer '.'.");
            }
            return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllLines(StateFile)[0].Trim());
        }

        private void Write(ServiceControllerStatus status)
        {
            var lines = File.ReadAllLines(StateFile);
            lines[0] = status.ToString();
            File.WriteAllLines(StateFile, lines);
            File.AppendAllText(StateFile + ".log", "The " + _name + " service entered the " + status + " state." + Environment.NewLine);
        }
    }
}
