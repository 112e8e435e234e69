// Stand-in for the Xceed DataGrid for WPF, written for this project: the collection views a grid
// is fed with, and the master/detail descriptions and configurations they carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>
    /// A sortable, groupable, editable view of a source collection. A source that reports its
    /// changes only as an IBindingList is refreshed on each added, removed or reset item.
    /// </summary>
    public abstract class DataGridCollectionViewBase : ListCollectionView
    {
        private DataGridDetailDescriptionCollection _detailDescriptions = new DataGridDetailDescriptionCollection();
        private bool _refreshPending;

        protected DataGridCollectionViewBase(IEnumerable source)
            : base(AsList(source))
        {
            var bindingList = source as IBindingList;
            if (bindingList != null && !(source is System.Collections.Specialized.INotifyCollectionChanged))
                bindingList.ListChanged += OnSourceListChanged;
        }

        /// <summary>The relations whose details the grid shows under each item.</summary>
        public DataGridDetailDescriptionCollection DetailDescriptions
        {
            get { return _detailDescriptions; }
        }

        internal void ShareDetailDescriptions(DataGridDetailDescriptionCollection detailDescriptions)
        {
            _detailDescriptions = detailDescriptions;
        }

        private static IList AsList(IEnumerable source)
        {
            return source as IList ?? source.Cast<object>().ToList();
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || _refreshPending)
                return;
            _refreshPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _refreshPending = false;
                Refresh();
            }));
        }
    }

    public class DataGridCollectionView : DataGridCollectionViewBase
    {
        public DataGridCollectionView(IEnumerable collection)
            : base(collection)
        {
        }
    }

    /// <summary>A CollectionViewSource whose views are DataGridCollectionViews sharing its detail descriptions.</summary>
    public class DataGridCollectionViewSource : CollectionViewSource
    {
        private readonly DataGridDetailDescriptionCollection _detailDescriptions = new DataGridDetailDescriptionCollection();

        public DataGridCollectionViewSource()
        {
            CollectionViewType = typeof(DataGridCollectionView);
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ViewProperty, typeof(CollectionViewSource))
                .AddValueChanged(this, (s, e) =>
                {
                    var view = View as DataGridCollectionViewBase;
                    if (view != null)
                        view.ShareDetailDescriptions(_detailDescriptions);
                });
        }

        public DataGridDetailDescriptionCollection DetailDescriptions
        {
            get { return _detailDescriptions; }
        }
    }

    /// <summary>Tells which items are the details of a parent item under a named relation.</summary>
    public abstract class DataGridDetailDescription : DependencyObject
    {
        public string RelationName { get; set; }

        protected internal abstract IEnumerable GetDetailsForParentItem(DataGridCollectionViewBase parentCollectionView, object parentItem);
    }

    public class DataGridDetailDescriptionCollection : ObservableCollection<DataGridDetailDescription>
    {
    }

    /// <summary>How the details of one relation are shown: the columns of their rows.</summary>
    public class DetailConfiguration : DependencyObject
    {
        private readonly ColumnCollection _columns = new ColumnCollection(null);

        public string RelationName { get; set; }

        public ColumnCollection Columns
        {
            get { return _columns; }
        }
    }

    public class DetailConfigurationCollection : ObservableCollection<DetailConfiguration>
    {
        /// <summary>The configuration of the given relation, or null.</summary>
        public DetailConfiguration this[string relationName]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.RelationName, relationName, StringComparison.Ordinal)); }
        }
    }

    public class AutoFilterValuesChangedEventArgs : EventArgs
    {
    }
}
