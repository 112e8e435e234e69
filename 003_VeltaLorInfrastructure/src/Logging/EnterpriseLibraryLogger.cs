/*
 * Prism logging facade forwarding each message to Enterprise Library's static Logger, with the
 * category name as category and the priority as an integer.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.Infrastructure.Logging
{
    public class EnterpriseLibraryLogger : ILoggerFacade
    {
        public void Log(string message, Category category, Priority priority)
        {
            Logger.Write(message, category.ToString(), (int)priority);
        }
    }
}
