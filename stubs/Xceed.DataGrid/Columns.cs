// Stand-in for the Xceed DataGrid for WPF, written for this project: the columns of a grid. A
// column names the item field its cells show, its title, width, visibility, position and sort.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Xceed.Wpf.DataGrid.Converters;

namespace Xceed.Wpf.DataGrid
{
    public enum SortDirection
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>A column width in device-independent pixels.</summary>
    [TypeConverter(typeof(ColumnWidthConverter))]
    public struct ColumnWidth : IEquatable<ColumnWidth>
    {
        public ColumnWidth(double value)
            : this()
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || value < 0)
                throw new ArgumentOutOfRangeException("value", "A column width is a finite, positive number.");
            Value = value;
        }

        public double Value { get; private set; }

        public static implicit operator ColumnWidth(double value)
        {
            return new ColumnWidth(value);
        }

        public bool Equals(ColumnWidth other)
        {
            return Value.Equals(other.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is ColumnWidth && Equals((ColumnWidth)obj);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public abstract class ColumnBase : DependencyObject
    {
        internal const double DefaultWidth = 125d;

        public static readonly DependencyProperty FieldNameProperty = Register("FieldName", typeof(string), null);
        public static readonly DependencyProperty TitleProperty = Register("Title", typeof(object), null);
        public static readonly DependencyProperty TitleTemplateProperty = Register("TitleTemplate", typeof(DataTemplate), null);
        public static readonly DependencyProperty CellContentTemplateProperty = Register("CellContentTemplate", typeof(DataTemplate), null);
        public static readonly DependencyProperty WidthProperty = Register("Width", typeof(ColumnWidth), new ColumnWidth(DefaultWidth));
        public static readonly DependencyProperty VisibleProperty = Register("Visible", typeof(bool), true);
        public static readonly DependencyProperty VisiblePositionProperty = Register("VisiblePosition", typeof(int), int.MaxValue);
        public static readonly DependencyProperty ReadOnlyProperty = Register("ReadOnly", typeof(bool), false);
        public static readonly DependencyProperty AllowSortProperty = Register("AllowSort", typeof(bool), true);
        public static readonly DependencyProperty SortDirectionProperty = Register("SortDirection", typeof(SortDirection), SortDirection.None);
        public static readonly DependencyProperty ShowInColumnChooserProperty = Register("ShowInColumnChooser", typeof(bool), true);

        private static readonly DependencyPropertyKey ActualWidthPropertyKey = DependencyProperty.RegisterReadOnly(
            "ActualWidth", typeof(double), typeof(ColumnBase), new PropertyMetadata(DefaultWidth, OnColumnPropertyChanged));

        public static readonly DependencyProperty ActualWidthProperty = ActualWidthPropertyKey.DependencyProperty;

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public DataTemplate TitleTemplate
        {
            get { return (DataTemplate)GetValue(TitleTemplateProperty); }
            set { SetValue(TitleTemplateProperty, value); }
        }

        public DataTemplate CellContentTemplate
        {
            get { return (DataTemplate)GetValue(CellContentTemplateProperty); }
            set { SetValue(CellContentTemplateProperty, value); }
        }

        public ColumnWidth Width
        {
            get { return (ColumnWidth)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>The width the column is drawn with, once the view's stretch mode is applied.</summary>
        public double ActualWidth
        {
            get { return (double)GetValue(ActualWidthProperty); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>The place of the column among the visible ones, left to right.</summary>
        public int VisiblePosition
        {
            get { return (int)GetValue(VisiblePositionProperty); }
            set { SetValue(VisiblePositionProperty, value); }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        public bool AllowSort
        {
            get { return (bool)GetValue(AllowSortProperty); }
            set { SetValue(AllowSortProperty, value); }
        }

        public SortDirection SortDirection
        {
            get { return (SortDirection)GetValue(SortDirectionProperty); }
            set { SetValue(SortDirectionProperty, value); }
        }

        public bool ShowInColumnChooser
        {
            get { return (bool)GetValue(ShowInColumnChooserProperty); }
            set { SetValue(ShowInColumnChooserProperty, value); }
        }

        /// <summary>The column's place in its collection.</summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        internal ColumnCollection Owner { get; set; }

        internal bool IsAutoCreated { get; set; }

        internal object DisplayTitle
        {
            get { return Title ?? FieldName; }
        }

        internal void SetActualWidth(double width)
        {
            SetValue(ActualWidthPropertyKey, width);
        }

        /// <summary>
        /// The width that shows the widest of the column's realized cells, title included, in
        /// full; -1 when none of its cells is shown.
        /// </summary>
        public double GetFittedWidth()
        {
            var grid = Owner == null ? null : Owner.DataGridControl;
            if (grid == null)
                return -1;

            double fitted = -1;
            foreach (var cell in grid.GetRealizedCells(this))
                fitted = Math.Max(fitted, cell.GetFittedWidth());
            return fitted;
        }

        internal virtual object GetCellContent(object item)
        {
            return FieldValueReader.GetValue(item, FieldName);
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(ColumnBase), new PropertyMetadata(defaultValue, OnColumnPropertyChanged));
        }

        private static void OnColumnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (ColumnBase)d;
            if (column.Owner != null)
                column.Owner.OnColumnChanged(column, e.Property);
        }
    }

    public class Column : ColumnBase
    {
        public static readonly DependencyProperty ForeignKeyConfigurationProperty = DependencyProperty.Register(
            "ForeignKeyConfiguration", typeof(ForeignKeyConfiguration), typeof(Column), new PropertyMetadata(null));

        /// <summary>When set, the column's cells are edited by picking one of its items.</summary>
        public ForeignKeyConfiguration ForeignKeyConfiguration
        {
            get { return (ForeignKeyConfiguration)GetValue(ForeignKeyConfigurationProperty); }
            set { SetValue(ForeignKeyConfigurationProperty, value); }
        }
    }

    /// <summary>A column bound to no field: its cells show the item itself through CellContentTemplate.</summary>
    public class UnboundColumn : Column
    {
        public UnboundColumn()
        {
            ReadOnly = true;
        }

        internal override object GetCellContent(object item)
        {
            return item;
        }
    }

    public class ForeignKeyConfiguration
    {
        public IEnumerable ItemsSource { get; set; }

        public string ValuePath { get; set; }
    }

    public class ColumnCollection : ObservableCollection<ColumnBase>
    {
        internal ColumnCollection(DataGridControl dataGridControl)
        {
            DataGridControl = dataGridControl;
        }

        internal DataGridControl DataGridControl { get; set; }

        /// <summary>The column showing the given field, or null.</summary>
        public ColumnBase this[string fieldName]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)); }
        }

        /// <summary>The visible columns, left to right.</summary>
        internal IList<ColumnBase> VisibleColumns
        {
            get
            {
                return this.Where(c => c.Visible)
                           .Select((c, i) => new { Column = c, Index = i })
                           .OrderBy(p => p.Column.VisiblePosition).ThenBy(p => p.Index)
                           .Select(p => p.Column).ToList();
            }
        }

        protected override void InsertItem(int index, ColumnBase item)
        {
            // A column declared for a field replaces the one created for it automatically.
            var existing = this[item.FieldName];
            if (existing != null && existing.IsAutoCreated && !item.IsAutoCreated)
            {
                int existingIndex = IndexOf(existing);
                RemoveAt(existingIndex);
                if (existingIndex < index)
                    index--;
            }

            item.Owner = this;
            if (item.ReadLocalValue(ColumnBase.VisiblePositionProperty) == DependencyProperty.UnsetValue)
                item.VisiblePosition = Count;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, ColumnBase item)
        {
            this[index].Owner = null;
            item.Owner = this;
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.Owner = null;
            base.ClearItems();
        }

        internal event EventHandler<ColumnChangedEventArgs> ColumnChanged;

        internal void OnColumnChanged(ColumnBase column, DependencyProperty property)
        {
            ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column, property));
        }
    }

    internal sealed class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(ColumnBase column, DependencyProperty property)
        {
            Column = column;
            Property = property;
        }

        public ColumnBase Column { get; private set; }

        public DependencyProperty Property { get; private set; }
    }

    /// <summary>Reads a dotted field path ("Symbol.Market.ShortName") from an item.</summary>
    internal static class FieldValueReader
    {
        public static object GetValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName) || fieldName == ".")
                return item;

            object value = item;
            foreach (var part in fieldName.Split('.'))
            {
                if (value == null)
                    return null;
                var property = TypeDescriptor.GetProperties(value)[part];
                if (property == null)
                    return null;
                value = property.GetValue(value);
            }
            return value;
        }
    }
}
