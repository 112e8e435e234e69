// Stand-in for the Infragistics WPF event arguments Infragistics.Windows.Controls.Events.ExecutingCommandEventArgs, written for this project from its callers.
using System.ComponentModel;
using System.Windows.Input;

namespace Infragistics.Windows.Controls.Events
{
    /// <summary>
    /// Raised by a control before it runs one of its commands; a handler that sets Cancel keeps
    /// the control from running it.
    /// </summary>
    public class ExecutingCommandEventArgs : CancelEventArgs
    {
        public ExecutingCommandEventArgs(RoutedCommand command)
        {
            Command = command;
        }

        public RoutedCommand Command { get; private set; }
    }
}
