/*
 * Wraps log4net behind ILogger. Constructing a Log4NetLoggingService configures log4net from the
 * application's XML config once per process, guarded by a static lock and flag. GetLogger then
 * returns a private adapter that forwards each call to a log4net ILog of the given name.
 */
using System;
using log4net;
using log4net.Config;

namespace Fenvato.PrintManager.Logging
{
    /// <summary>
    /// Hands out loggers backed by log4net, configured once from the program's config file.
    /// </summary>
    public class Log4NetLoggingService
    {
        private static readonly object Sync = new object();
        private static bool _configured;

        public Log4NetLoggingService()
        {
            lock (Sync)
            {
                // The flag is checked under the lock, so services constructed at the same moment
                // on several threads call XmlConfigurator.Configure only once; later instances
                // skip it.
                if (!_configured)
                {
                    XmlConfigurator.Configure();
                    _configured = true;
                }
            }
        }

        public ILogger GetLogger(string name)
        {
            // The ILog comes from this assembly's repository, so every logger shares the
            // configuration loaded above; a new adapter is returned on each call.
            return new Log4NetLogger(LogManager.GetLogger(typeof(Log4NetLoggingService).Assembly, name));
        }

        private sealed class Log4NetLogger : ILogger
        {
            private readonly ILog _log;

            public Log4NetLogger(ILog log)
            {
                _log = log;
            }

            public void Debug(object message) => _log.Debug(message);
            public void Debug(object message, Exception exception) => _log.Debug(message, exception);
            public void Info(object message) => _log.Info(message);
            public void Info(object message, Exception exception) => _log.Info(message, exception);
            public void Warn(object message) => _log.Warn(message);
            public void Warn(object message, Exception exception) => _log.Warn(message, exception);
            public void Error(object message) => _log.Error(message);
            public void Error(object message, Exception exception) => _log.Error(message, exception);
            public void Fatal(object message) => _log.Fatal(message);
            public void Fatal(object message, Exception exception) => _log.Fatal(message, exception);
        }
    }
}
