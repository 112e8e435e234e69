// Stand-in for the Infragistics WPF event arguments Infragistics.Windows.DockManager.Events.PaneToolWindowEventArgs, written for this project from its callers.
using System;

namespace Infragistics.Windows.DockManager.Events
{
    public class PaneToolWindowEventArgs : EventArgs
    {
        public PaneToolWindowEventArgs(PaneToolWindow window)
        {
            Window = window;
        }

        public PaneToolWindow Window { get; private set; }
    }
}
