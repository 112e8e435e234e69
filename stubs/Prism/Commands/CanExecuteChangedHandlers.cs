// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// The CanExecuteChanged handlers of a command. Each handler keeps the dispatcher of the thread
    /// that added it, so a change raised on another thread reaches it on its own thread.
    /// </summary>
    internal class CanExecuteChangedHandlers
    {
        private readonly List<KeyValuePair<EventHandler, Dispatcher>> handlers = new List<KeyValuePair<EventHandler, Dispatcher>>();

        public void Add(EventHandler handler)
        {
            lock (handlers)
                handlers.Add(new KeyValuePair<EventHandler, Dispatcher>(handler, Dispatcher.FromThread(Thread.CurrentThread)));
        }

        public void Remove(EventHandler handler)
        {
            lock (handlers)
                handlers.RemoveAll(h => h.Key == handler);
        }

        public void Raise(object sender)
        {
            KeyValuePair<EventHandler, Dispatcher>[] current;
            lock (handlers)
                current = handlers.ToArray();
            foreach (var h in current)
            {
                EventHandler handler = h.Key;
                if (h.Value != null && !h.Value.CheckAccess())
                    h.Value.BeginInvoke(DispatcherPriority.Normal, new Action(() => handler(sender, EventArgs.Empty)));
                else
                    handler(sender, EventArgs.Empty);
            }
        }
    }
}
