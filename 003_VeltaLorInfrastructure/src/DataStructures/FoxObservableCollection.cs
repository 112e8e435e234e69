using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Observable collection whose change notifications can be held back while it is refilled:
    /// with RaiseListChangedEvents off, changes are made silently, and RestBinding then tells the
    /// bound views to read the whole collection again.
    /// </summary>
    [Serializable]
    public class FoxObservableCollection<T> : ObservableCollection<T>
    {
        public FoxObservableCollection()
        {
            RaiseListChangedEvents = true;
        }

        public FoxObservableCollection(List<T> list)
            : base(list ?? new List<T>())
        {
            RaiseListChangedEvents = true;
        }

        public FoxObservableCollection(IEnumerable<T> collection)
            : base(collection ?? new List<T>())
        {
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Whether changes raise CollectionChanged and PropertyChanged.
        /// </summary>
        public bool RaiseListChangedEvents { get; set; }

        /// <summary>
        /// Adds the items and raises one reset for them all.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                return;

            CheckReentrancy();
            foreach (T item in items)
                Items.Add(item);
            RestBinding();
        }

        /// <summary>
        /// Tells the bound views that the whole collection changed.
        /// </summary>
        public void RestBinding()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (RaiseListChangedEvents)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (RaiseListChangedEvents)
                base.OnPropertyChanged(e);
        }
    }
}
