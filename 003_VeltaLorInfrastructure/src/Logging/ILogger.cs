using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.Infrastructure.Logging
{
    /// <summary>
    /// Prism logger that can also write to a named log file.
    /// </summary>
    public interface ILogger : ILoggerFacade
    {
        void Log(string message, Category category, Priority priority, string fileName);
    }
}
