/*
 * Moves log writes off the calling thread. Log only queues a LogInfo, and one background thread
 * takes entries in order. For each entry it checks the log4net level of the logger named after the
 * target file, points the shared rolling file appender at that file and writes the message.
 * Loggers are cached per file name, and the appender and its folder are found once and reused, so
 * all files share one appender whose File is switched before each write. In tracing mode each
 * message is also copied to a Logs folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.Infrastructure.Logging
{
     [DebuggerStepThrough]
    public class LoggerThread
    {
        /// <summary>
        /// Touched only from the background thread, so the dictionary needs no lock.
        /// </summary>
        private readonly Dictionary<String, ILog> _loggers = new Dictionary<string, ILog>();
        /// <summary>
        /// Unbounded thread-safe queue: any thread may add, and Take blocks the writer until an
        /// entry arrives.
        /// </summary>
        private readonly BlockingCollection<LogInfo> _logs = new BlockingCollection<LogInfo>();
        private readonly Thread _internalLogginThread; 

        public LoggerThread()
        {
            // log4net is configured from log4net.Config, resolved against the current directory,
            // before the writer thread can take anything.
            XmlConfigurator.Configure(new FileInfo(Log4NetLogger.ConfigurationFile));
            
            // start logger thread
            if (_internalLogginThread == null)
            {
                // As a background thread it does not keep the process alive at exit.
                _internalLogginThread = new Thread(InternalLog)
                {
                    Name = "Logger Main Thread.",
                    IsBackground = true
                };
                _internalLogginThread.Start(); 
            }
        }

        /// <summary>
        /// Only builds and queues the entry, so callers never wait on file I/O; a failure while
        /// queuing goes to InfrastructureFacade's exception handler.
        /// </summary>
        public void Log(string message, Category category, Priority priority, string fileName)
        {
            try
            {
                var logInfo = new LogInfo {Message = message, Category = category, Priority = priority, FileName = fileName};
                _logs.Add(logInfo);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        /// <summary>
        /// The file name doubles as the log4net logger name, so each distinct file gets one cached
        /// ILog.
        /// </summary>
        private ILog GetLogger(String fileName)
        {
            if (_loggers.ContainsKey(fileName))
                return _loggers[fileName];

            var logger = LogManager.GetLogger(fileName);
            _loggers.Add(fileName, logger);

            return logger;
        }

        /// <summary>
        /// Lowercased name of the logger's effective level, or an empty string when none is set;
        /// the cast assumes loggers from the default log4net hierarchy.
        /// </summary>
        private String GetEffectiveLevel(ILog logger)
        {
            return ((log4net.Repository.Hierarchy.Logger) logger.Logger).EffectiveLevel != null ? ((log4net.Repository.Hierarchy.Logger) logger.Logger).EffectiveLevel.Name.ToLower() : String.Empty;
        }

        /// <summary>
        /// Logger Thread Internal Method
        /// </summary>
        private void InternalLog()
        {
            // Runs for the life of the thread, writing entries one at a time in queue order.
            while (true)
            {
                try
                {
                    // take next log
                    var info = _logs.Take();
                    Log(info);
                }
                catch (InvalidOperationException) // collection was marked complete while waiting on it.
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Matches levels exactly, not as thresholds. With effective level WARN a Warn entry is
        /// written but Debug or Exception entries are not, since "warn" equals only Category.Warn
        /// lowercased. ALL enables every category, ERROR also enables Exception, and OFF or no
        /// level disables all.
        /// </summary>
        private bool IsLoggingEnabled(ILog logger, Category category)
        {
            var effectiveLevel = GetEffectiveLevel(logger);

            // Off 
            if (String.IsNullOrEmpty(effectiveLevel) || effectiveLevel == Level.Off.Name.ToLower())
                return false;

            // All
            if (effectiveLevel == Level.All.Name.ToLower())
                return true;

            // Category Match
            if (effectiveLevel == category.ToString().ToLower())
                return true;

            // Error Case
            if (effectiveLevel == Level.Error.Name.ToLower() && category == Category.Exception)
                return true;

            return false;
        }

        /// <summary>
        /// Computed once per process from the appender's File the first time it is redirected, so
        /// with ArchivingLogs the day in the folder name stays that of the first computation.
        /// </summary>
        private static string _logFolderPath = null; // for caching purposes, otherwise we might face performance issues while running on server over LAN
        private RollingFileAppender rfa = null;
        
        /// <summary>
        /// The tracing copy is written before the level check, so it includes messages the level
        /// filters out. The appender is redirected before the write so the message lands in its own
        /// file.
        /// </summary>
        private void Log(LogInfo info)
        {
            if (Constants.Constants.TracingMode)
                WriteLogToXBAPCache(info.Message, info.FileName);

            var logger = GetLogger(info.FileName);
            if (!IsLoggingEnabled(logger, info.Category))
                return;

            try
            {
                
                // The first message that passes the level check finds and configures the
                // appender. The folder is built from its original File plus the machine name,
                // and optionally the date.
                // An entry for trades.log then goes to that folder followed by trades.log.
                if(rfa == null)
                {
                    // If no appender is named RollingFileAppender the lookup yields null, and the
                    // next line throws into the empty catch. rfa then stays null, and the lookup
                    // is tried again on the next message.
                    rfa = (RollingFileAppender)LogManager.GetRepository().GetAppenders().FirstOrDefault(c => c.Name == "RollingFileAppender");
                    rfa.StaticLogFileName = true;
                    rfa.AppendToFile = true;
                    // Rolls by size at 100000KB with no kept backups, appending to a single fixed
                    // file name.
                    rfa.RollingStyle = RollingFileAppender.RollingMode.Size;
                    rfa.MaximumFileSize = "100000KB";
                    rfa.MaxSizeRollBackups = 0;
                }

                if (_logFolderPath == null)
                {
                    if(Constants.Constants.ArchivingLogs)
                        _logFolderPath = rfa.File + @"\" + Environment.MachineName + " " + DateTime.Now.Day.ToString("d2") + "_" + DateTime.Now.Month.ToString("d2") + "_" + DateTime.Now.Year.ToString() + @"\";
                    else
                        _logFolderPath = rfa.File + @"\" + Environment.MachineName + @"\";
                }

                rfa.File = _logFolderPath + info.FileName;

                // Reapplies the options so the changed File and settings take effect before this
                // entry is written.
                rfa.ActivateOptions();
            }
            catch { }

            // Maps Prism categories to log4net methods: Exception is written at Error level, and
            // any category without its own case at Info.
            switch (info.Category)
            {
                case Category.Debug:
                    logger.Debug(info.Message);
                    break;
                case Category.Exception:
                    logger.Error(info.Message);
                    break;
                case Category.Warn:
                    logger.Warn(info.Message);
                    break;
                default:
                    logger.Info(info.Message);
                    break;
            }
        }

        /// <summary>
        /// Appends a timestamped line to Logs\&lt;fileName&gt; under the application base
        /// directory, only when running as XBAP. The folder is created if missing, and any I/O
        /// error is swallowed so tracing never stops logging.
        /// </summary>
        private static void WriteLogToXBAPCache(string message, string fileName)
        {
            try
            {
                if (InfrastructureFacade.IsXbap)
                {
                    if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Logs"))
                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Logs");

                    using (StreamWriter sw = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + fileName))
                    {
                        sw.WriteLine(DateTime.Now.ToString() + " : " + message);
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Value copied into the queue for each Log call, carrying what the writer thread needs.
    /// </summary>
    public struct LogInfo
    {
        public string Message { get; set; }
        public Category Category { get; set; }
        public Priority Priority { get; set; }
        public string FileName { get; set; }
    }
}
