/*
 * Stand-in for Microsoft.Practices.EnterpriseLibrary logging, written for this project: Logger hands
 * each entry to System.Diagnostics.Trace, whose listeners the configuration file sets.
 */
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        public static void Write(object message, string category, int priority)
        {
            Trace.WriteLine("[" + priority + "] " + message, category);
        }
    }
}
