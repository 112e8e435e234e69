/*
 * Prism logging facade that hands every message to a LoggerThread for writing on a background
 * thread; the Prism call goes to log.log, the other overload to a named file.
 */
using System.Diagnostics;
using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.Infrastructure.Logging
{
    [DebuggerStepThrough]
    public class Log4NetLogger : ILogger, ILoggerFacade
    {
        public const string DefaultLoggerFile = "log.log";
        public const string ConfigurationFile = "log4net.Config";
        /// <summary>
        /// Created with each logger, so every instance configures log4net and starts its own writer
        /// thread.
        /// </summary>
        private readonly LoggerThread _loggerThread = new LoggerThread();

        #region ILoggerFacade Members

        public void Log(string message, Category category, Priority priority)
        {
            _loggerThread.Log(message, category, priority, DefaultLoggerFile);
        }

        #endregion

        public void Log(string message, Category category, Priority priority, string fileName)
        {
            _loggerThread.Log(message, category, priority, fileName);
        }
    }
}
