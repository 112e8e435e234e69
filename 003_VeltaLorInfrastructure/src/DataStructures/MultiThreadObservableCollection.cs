using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Observable collection that may be changed from any thread: its change notifications are
    /// raised on the thread that created it (the UI thread for a screen).
    /// </summary>
    public class MultiThreadObservableCollection<T> : ObservableCollection<T>
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        public MultiThreadObservableCollection()
        {
        }

        public MultiThreadObservableCollection(List<T> list)
            : base(list ?? new List<T>())
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_dispatcher.CheckAccess())
                base.OnCollectionChanged(e);
            else
                _dispatcher.Invoke(new Action(() => base.OnCollectionChanged(e)));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_dispatcher.CheckAccess())
                base.OnPropertyChanged(e);
            else
                _dispatcher.Invoke(new Action(() => base.OnPropertyChanged(e)));
        }
    }
}
