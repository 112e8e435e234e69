// Stand-in for the Xceed DataGrid for WPF, written for this project: a level of a grid's
// master/detail hierarchy. The master context holds the grid's own items; each expanded item of a
// context has a child context per detail relation, holding the detail items its description gives.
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
    public class DataGridContext
    {
        private readonly Dictionary<object, List<DataGridContext>> _expanded = new Dictionary<object, List<DataGridContext>>();

        internal DataGridContext(DataGridControl dataGridControl)
        {
            DataGridControl = dataGridControl;
        }

        private DataGridContext(DataGridContext parent, object parentItem, DataGridDetailDescription description, IEnumerable detailItems)
        {
            DataGridControl = parent.DataGridControl;
            ParentDataGridContext = parent;
            ParentItem = parentItem;
            DetailDescription = description;
            _items = detailItems == null ? new ArrayList() : detailItems.Cast<object>().ToList();
        }

        private readonly IList _items;

        public DataGridControl DataGridControl { get; private set; }

        public DataGridContext ParentDataGridContext { get; private set; }

        public object ParentItem { get; private set; }

        internal DataGridDetailDescription DetailDescription { get; private set; }

        /// <summary>The items of this level: the grid's items for the master context.</summary>
        public IList Items
        {
            get { return ParentDataGridContext == null ? (IList)DataGridControl.Items : _items; }
        }

        /// <summary>The columns of this level: a detail level uses its configuration's columns when it has some.</summary>
        public ColumnCollection Columns
        {
            get
            {
                if (ParentDataGridContext == null)
                    return DataGridControl.Columns;
                var configuration = DataGridControl.DetailConfigurations[DetailDescription.RelationName];
                return configuration != null && configuration.Columns.Count > 0 ? configuration.Columns : ParentDataGridContext.Columns;
            }
        }

        public object CurrentItem
        {
            get { return ParentDataGridContext == null ? DataGridControl.CurrentItem : null; }
        }

        public int CurrentItemIndex
        {
            get
            {
                var current = CurrentItem;
                return current == null ? -1 : Items.IndexOf(current);
            }
        }

        internal bool HasDetailDescriptions
        {
            get { return ParentDataGridContext == null && DetailDescriptions.Any(); }
        }

        private IEnumerable<DataGridDetailDescription> DetailDescriptions
        {
            get
            {
                var view = DataGridControl.ItemsSource as DataGridCollectionViewBase;
                if (view == null)
                    return Enumerable.Empty<DataGridDetailDescription>();

                // With detail configurations, only the relations they name are shown.
                var configurations = DataGridControl.DetailConfigurations;
                return view.DetailDescriptions.Where(d => configurations.Count == 0 || configurations[d.RelationName] != null);
            }
        }

        public bool AreDetailsExpanded(object item)
        {
            return item != null && _expanded.ContainsKey(item);
        }

        /// <summary>Asks each detail description for the item's details and shows them under it.</summary>
        public void ExpandDetails(object item)
        {
            if (item == null || _expanded.ContainsKey(item) || !HasDetailDescriptions)
                return;

            var parentView = (DataGridCollectionViewBase)DataGridControl.ItemsSource;
            var children = new List<DataGridContext>();
            foreach (var description in DetailDescriptions.ToList())
                children.Add(new DataGridContext(this, item, description, description.GetDetailsForParentItem(parentView, item)));

            _expanded[item] = children;
            RefreshRowOf(item);
        }

        public void CollapseDetails(object item)
        {
            if (item == null || !_expanded.Remove(item))
                return;
            RefreshRowOf(item);
        }

        public void ToggleDetailExpansion(object item)
        {
            if (AreDetailsExpanded(item))
                CollapseDetails(item);
            else
                ExpandDetails(item);
        }

        /// <summary>The child contexts of every expanded item of this level.</summary>
        public IEnumerable<DataGridContext> GetChildContexts()
        {
            return _expanded.Values.SelectMany(c => c).ToList();
        }

        internal IEnumerable<DataGridContext> GetChildContexts(object item)
        {
            List<DataGridContext> children;
            return item != null && _expanded.TryGetValue(item, out children) ? children : Enumerable.Empty<DataGridContext>();
        }

        internal void ClearDetails()
        {
            _expanded.Clear();
        }

        public object GetItemFromContainer(DependencyObject container)
        {
            return DataGridControl.GetItemFromContainer(container);
        }

        public DependencyObject GetContainerFromItem(object item)
        {
            if (ParentDataGridContext == null)
                return DataGridControl.GetContainerFromItem(item);
            return DataGridControl.FindRegisteredDataRow(this, item);
        }

        private void RefreshRowOf(object item)
        {
            var row = GetContainerFromItem(item) as DataRow;
            if (row != null)
                row.UpdateDetails();
        }
    }
}
