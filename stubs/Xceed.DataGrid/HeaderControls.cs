// Stand-in for the Xceed DataGrid for WPF, written for this project: the controls shown around
// the rows. The group-by control takes a column title dropped on it as a new group; the column
// chooser menu shows or hides columns; the group header shows a group's name.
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

        static HierarchicalGroupByControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HierarchicalGroupByControl), new FrameworkPropertyMetadata(typeof(HierarchicalGroupByControl)));
        }

        public HierarchicalGroupByControl()
        {
            AllowDrop = true;
        }

        /// <summary>Shown in the group-by area.</summary>
        public object NoGroupContent
        {
            get { return GetValue(NoGroupContentProperty); }
            set { SetValue(NoGroupContentProperty, value); }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var context = DataGridControl.GetDataGridContext(this);
            var grid = context == null ? null : context.DataGridControl;
            var column = e.Data.GetData(typeof(ColumnBase).FullName) as ColumnBase;
            if (grid == null || column == null || string.IsNullOrEmpty(column.FieldName) || !grid.Items.CanGroup)
                return;
            if (!grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>().Any(g => g.PropertyName == column.FieldName))
                grid.Items.GroupDescriptions.Add(new PropertyGroupDescription(column.FieldName));
            e.Handled = true;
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
