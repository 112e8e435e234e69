// Stand-in for the Xceed DataGrid for WPF, written for this project: a weak event manager for a
// static event. Its listeners are held weakly; it listens to the event while it has listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Xceed.Utils.Wpf
{
    public abstract class WeakStaticEventManager
    {
        private static readonly Dictionary<Type, WeakStaticEventManager> Managers = new Dictionary<Type, WeakStaticEventManager>();
        private readonly List<WeakReference> _listeners = new List<WeakReference>();
        private bool _listening;

        public static WeakStaticEventManager GetCurrentManager(Type managerType)
        {
            lock (Managers)
            {
                WeakStaticEventManager manager;
                return Managers.TryGetValue(managerType, out manager) ? manager : null;
            }
        }

        public static void SetCurrentManager(Type managerType, WeakStaticEventManager manager)
        {
            lock (Managers)
                Managers[managerType] = manager;
        }

        protected abstract void StartListening();

        protected abstract void StopListening();

        protected void AddListenerProtected(WeakStaticEventManager manager, IWeakEventListener listener)
        {
            if (listener == null)
                throw new ArgumentNullException("listener");
            lock (_listeners)
            {
                Prune();
                _listeners.Add(new WeakReference(listener));
                if (!_listening)
                {
                    _listening = true;
                    StartListening();
                }
            }
        }

        protected void RemoveListenerProtected(WeakStaticEventManager manager, IWeakEventListener listener)
        {
            lock (_listeners)
            {
                _listeners.RemoveAll(r => !r.IsAlive || r.Target == listener);
                StopWhenUnused();
            }
        }

        /// <summary>Hands the event to every listener still alive.</summary>
        protected void DeliverStaticEvent(object sender, EventArgs e)
        {
            List<IWeakEventListener> listeners;
            lock (_listeners)
            {
                Prune();
                listeners = _listeners.Select(r => r.Target).OfType<IWeakEventListener>().ToList();
                StopWhenUnused();
            }
            foreach (var listener in listeners)
                listener.ReceiveWeakEvent(GetType(), sender, e);
        }

        private void Prune()
        {
            _listeners.RemoveAll(r => !r.IsAlive);
        }

        private void StopWhenUnused()
        {
            if (_listening && _listeners.Count == 0)
            {
                _listening = false;
                StopListening();
            }
        }
    }
}
