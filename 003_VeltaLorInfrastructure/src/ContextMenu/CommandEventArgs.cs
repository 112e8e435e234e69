/*
 * Event data for context-menu commands. The base class carries the function code and command mode,
 * the executed variant adds nothing, and the executing variant lets a handler ask for
 * cancellation.
 */
using System;

namespace VeltaLor.Infrastructure.ContextMenu
{
    public class CommandEventArgs : EventArgs
    {
        public string FunctionCode { get; set; }
        public string CommandMode { get; set; }
    }

    public class CommandExecutedEventArgs : CommandEventArgs
    {
    }

    public class CommandExecutingEventArgs : CommandEventArgs
    {
        public bool CancelExecution { get; set; }
    }
}
