using System;
using System.Windows.Threading;

namespace VeltaLor.Infrastructure.Dispatchers
{
    /// <summary>
    /// Runs work on the dispatcher of the thread that first used it (the UI thread) and pumps
    /// that dispatcher's pending work on request.
    /// </summary>
    public class ThreadDispatcher
    {
        private static readonly Lazy<ThreadDispatcher> _instance = new Lazy<ThreadDispatcher>(() => new ThreadDispatcher(Dispatcher.CurrentDispatcher));
        private readonly Dispatcher _dispatcher;

        public ThreadDispatcher(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public static ThreadDispatcher Instance
        {
            get { return _instance.Value; }
        }

        public Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CheckAccess()
        {
            return _dispatcher.CheckAccess();
        }

        public void Invoke(DispatcherPriority priority, Action<object> action, object argument)
        {
            if (_dispatcher.CheckAccess())
                action(argument);
            else
                _dispatcher.Invoke(priority, action, argument);
        }

        /// <summary>
        /// Processes the work already queued on the dispatcher down to background priority.
        /// </summary>
        public void DoEvents()
        {
            if (!_dispatcher.CheckAccess())
                return;
            var frame = new DispatcherFrame();
            _dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
