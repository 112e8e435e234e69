using System;
using System.Collections.Generic;
using System.Threading;

namespace VeltaLor.Infrastructure.Utilities
{
    /// <summary>
    /// Runs work items one after another on a background thread, in the order they were queued.
    /// Each item's completion callback gets the item's result or its exception, on the
    /// synchronization context of the thread that queued it (the UI thread for a screen), or on
    /// the background thread when that thread has none.
    /// </summary>
    public class QueuedBackgroundWorker
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _running;

        /// <summary>
        /// True while an item runs or waits.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (_queue)
                {
                    return _running || _queue.Count > 0;
                }
            }
        }

        public void RunAsync(Func<object, object> work, object argument, Action<object, Exception> completed = null)
        {
            RunAsync<object, object>(work, argument, completed);
        }

        /// <summary>
        /// Untyped work with a typed argument: a method group that takes and returns object binds here
        /// rather than being ambiguous between the two forms above and below.
        /// </summary>
        public void RunAsync<TArg>(Func<object, object> work, TArg argument, Action<object, Exception> completed = null)
        {
            RunAsync<TArg, object>(arg => work(arg), argument, completed);
        }

        public void RunAsync<TArg, TResult>(Func<TArg, TResult> work, TArg argument, Action<TResult, Exception> completed = null)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Action item = () =>
            {
                TResult result = default(TResult);
                Exception error = null;
                try
                {
                    result = work(argument);
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                if (completed == null)
                    return;
                if (context != null)
                    context.Post(state => completed(result, error), null);
                else
                    completed(result, error);
            };

            lock (_queue)
            {
                _queue.Enqueue(item);
                if (_running)
                    return;
                _running = true;
            }
            ThreadPool.QueueUserWorkItem(state => ProcessQueue());
        }

        private void ProcessQueue()
        {
            while (true)
            {
                Action item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    item = _queue.Dequeue();
                }
                item();
            }
        }
    }
}
