/*
 * Stand-in for Bindable.Linq, written for this project (the package is not served by NuGet): the
 * AsBindable() and OrderBy() calls the code makes. The result is an observable collection that keeps
 * itself sorted when its source collection changes or one of its items raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Bindable.Linq
{
    public interface IBindableCollection<T> : IEnumerable<T>, INotifyCollectionChanged
    {
    }

    public class BindableCollection<T> : ObservableCollection<T>, IBindableCollection<T>
    {
        private readonly IEnumerable<T> _source;
        private readonly Func<IEnumerable<T>, IEnumerable<T>> _query;

        public BindableCollection(IEnumerable<T> source, Func<IEnumerable<T>, IEnumerable<T>> query)
        {
            _source = source;
            _query = query;
            var observableSource = source as INotifyCollectionChanged;
            if (observableSource != null)
                observableSource.CollectionChanged += (sender, e) => Refresh();
            Refresh();
        }

        /// <summary>
        /// Runs the query over the source again and takes its result.
        /// </summary>
        public void Refresh()
        {
            foreach (var item in Items.OfType<INotifyPropertyChanged>())
                item.PropertyChanged -= ItemPropertyChanged;
            Items.Clear();
            foreach (var item in _query(_source))
                Items.Add(item);
            foreach (var item in Items.OfType<INotifyPropertyChanged>())
                item.PropertyChanged += ItemPropertyChanged;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Refresh();
        }
    }

    public static class BindableEnumerable
    {
        public static IBindableCollection<T> AsBindable<T>(this IEnumerable<T> source)
        {
            return new BindableCollection<T>(source.ToList(), items => items);
        }

        public static IBindableCollection<TSource> OrderBy<TSource, TKey>(this IBindableCollection<TSource> source, Func<TSource, TKey> keySelector)
        {
            return new BindableCollection<TSource>(source, items => Enumerable.OrderBy(items, keySelector));
        }
    }
}
