// Stand-in for the Xceed DataGrid for WPF, written for this project: the controls shown around
// the rows. The group-by control lists the grid's groups, takes a column title dropped on it as a
// new group and drops a group when its button is clicked; the column chooser menu shows or hides
// columns; the group header shows a group's name.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Xceed.Wpf.DataGrid
{
    public class HierarchicalGroupByControl : Control
    {
        public static readonly DependencyProperty NoGroupContentProperty = DependencyProperty.Register(
            "NoGroupContent", typeof(object), typeof(HierarchicalGroupByControl), new FrameworkPropertyMetadata(null));

        private static readonly DependencyPropertyKey HasGroupsPropertyKey = DependencyProperty.RegisterReadOnly(
            "HasGroups", typeof(bool), typeof(HierarchicalGroupByControl), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty HasGroupsProperty = HasGroupsPropertyKey.DependencyProperty;

        public static readonly RoutedCommand RemoveGroupCommand = new RoutedCommand("RemoveGroup", typeof(HierarchicalGroupByControl));

        private readonly ObservableCollection<GroupEntry> _groups = new ObservableCollection<GroupEntry>();
        private DataGridControl _grid;

        static HierarchicalGroupByControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HierarchicalGroupByControl), new FrameworkPropertyMetadata(typeof(HierarchicalGroupByControl)));
        }

        public HierarchicalGroupByControl()
        {
            AllowDrop = true;
            CommandBindings.Add(new CommandBinding(RemoveGroupCommand, (s, e) => RemoveGroup(e.Parameter as string)));
            Loaded += (s, e) => Attach();
            Unloaded += (s, e) => Detach();
        }

        /// <summary>Shown while the grid has no group.</summary>
        public object NoGroupContent
        {
            get { return GetValue(NoGroupContentProperty); }
            set { SetValue(NoGroupContentProperty, value); }
        }

        public bool HasGroups
        {
            get { return (bool)GetValue(HasGroupsProperty); }
        }

        /// <summary>The grid's groups, outermost first.</summary>
        public ObservableCollection<GroupEntry> Groups
        {
            get { return _groups; }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var column = e.Data.GetData(typeof(ColumnBase).FullName) as ColumnBase;
            if (_grid == null || column == null || string.IsNullOrEmpty(column.FieldName) || !_grid.Items.CanGroup)
                return;
            if (!_grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>().Any(g => g.PropertyName == column.FieldName))
                _grid.Items.GroupDescriptions.Add(new PropertyGroupDescription(column.FieldName));
            e.Handled = true;
        }

        private void Attach()
        {
            var context = DataGridControl.GetDataGridContext(this);
            _grid = context == null ? null : context.DataGridControl;
            if (_grid == null)
                return;
            ((INotifyCollectionChanged)_grid.Items.GroupDescriptions).CollectionChanged += OnGroupsChanged;
            OnGroupsChanged(null, null);
        }

        private void Detach()
        {
            if (_grid != null)
                ((INotifyCollectionChanged)_grid.Items.GroupDescriptions).CollectionChanged -= OnGroupsChanged;
            _grid = null;
        }

        private void OnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _groups.Clear();
            foreach (var group in _grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>())
            {
                var column = _grid.Columns[group.PropertyName];
                _groups.Add(new GroupEntry(group.PropertyName, column == null ? group.PropertyName : column.DisplayTitle));
            }
            SetValue(HasGroupsPropertyKey, _groups.Count > 0);
        }

        private void RemoveGroup(string fieldName)
        {
            if (_grid == null)
                return;
            var group = _grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>().FirstOrDefault(g => g.PropertyName == fieldName);
            if (group != null)
                _grid.Items.GroupDescriptions.Remove(group);
        }

        public sealed class GroupEntry
        {
            internal GroupEntry(string fieldName, object title)
            {
                FieldName = fieldName;
                Title = title;
            }

            public string FieldName { get; private set; }

            public object Title { get; private set; }
        }
    }

    public class GroupHeaderControl : ContentControl
    {
        static GroupHeaderControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupHeaderControl), new FrameworkPropertyMetadata(typeof(GroupHeaderControl)));
        }
    }

    /// <summary>The menu of a column title row: a checkable entry per column that shows or hides it.</summary>
    public class ColumnChooserContextMenu : ContextMenu
    {
        protected override void OnOpened(RoutedEventArgs e)
        {
            Items.Clear();
            var row = PlacementTarget as Row;
            var context = row == null ? null : DataGridControl.GetDataGridContext(row);
            if (context != null)
            {
                foreach (var column in context.Columns.Where(c => c.ShowInColumnChooser))
                {
                    var target = column;
                    var item = new MenuItem { Header = target.DisplayTitle, IsCheckable = true, IsChecked = target.Visible };
                    item.Click += (s, args) => target.Visible = ((MenuItem)s).IsChecked;
                    Items.Add(item);
                }
            }
            base.OnOpened(e);
        }
    }
}
