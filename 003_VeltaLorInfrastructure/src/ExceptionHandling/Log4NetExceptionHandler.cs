/*
 * Enterprise Library exception handler that writes each exception's full text to exceptions.log
 * through the application's logger.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace VeltaLor.Infrastructure.ExceptionHandling
{
    /// <summary>
    /// Exception handler interface implementation that publishes <see cref="T:System.Exception"/> to a log4net <see cref="T:Microsoft.Practices.Prism.Logging.ILoggerFacade"/>
    /// </summary>
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class Log4NetExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// Custom handlers configured with CustomHandlerData need this constructor; the
        /// configuration values are not used.
        /// </summary>
        public Log4NetExceptionHandler(NameValueCollection configurationData)
        {
        }

        /// <summary>
        /// Handles an exception by publishing to log4net.
        /// </summary>
        /// <param name="exception">The exception to handle.</param>
        /// <param name="handlingInstanceId">The exception id handled by the <see cref="T:Microsoft.Practices.Prism.Logging.ILoggerFacade"/></param>
        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            // Logs ToString(), which includes the type, message, stack trace and inner exceptions,
            // as a high-priority Exception-category entry. It then returns the same exception, so
            // the handling policy continues with it unchanged.
            InfrastructureFacade.Instance.Logger.Log(exception.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");

            return exception;
        }
    }
}
