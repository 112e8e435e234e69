// Stand-in for the Xceed DataGrid for WPF, written for this project: the rows and cells a
// DataGridControl shows. A data row shows one item, a cell per visible column; a column manager
// row shows the column titles and sorts the grid when one is clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Xceed.Wpf.DataGrid
{
    public abstract class Row : ContentControl
    {
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(
            "ReadOnly", typeof(bool), typeof(Row), new FrameworkPropertyMetadata(false));

        private readonly List<Cell> _cells = new List<Cell>();
        private readonly StackPanel _cellsHost = new StackPanel { Orientation = Orientation.Horizontal };
        private readonly Border _selectorPane = new Border { Width = 12 };

        protected Row()
        {
            Cells = new CellCollection(this);
            var layout = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(_selectorPane, Dock.Left);
            layout.Children.Add(_selectorPane);
            ExtendLayout(layout);
            layout.Children.Add(_cellsHost);
            Content = layout;
        }

        public CellCollection Cells { get; private set; }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        internal DataGridContext Context { get; private set; }

        internal IEnumerable<Cell> CellList
        {
            get { return _cells; }
        }

        internal virtual void ExtendLayout(DockPanel layout)
        {
        }

        internal void Attach(DataGridContext context)
        {
            Context = context;
            DataGridControl.SetDataGridContext(this, context);
            RebuildCells();
        }

        internal virtual void Detach()
        {
            foreach (var cell in _cells)
                cell.ClearValue(ContentProperty);
            _cells.Clear();
            _cellsHost.Children.Clear();
            Context = null;
        }

        /// <summary>Lays out a cell for each visible column, left to right.</summary>
        internal void RebuildCells()
        {
            _cells.Clear();
            _cellsHost.Children.Clear();
            if (Context == null)
                return;

            var grid = Context.DataGridControl;
            var tableView = grid.View as Views.TableView;
            _selectorPane.Visibility = tableView != null && tableView.ShowRowSelectorPane ? Visibility.Visible : Visibility.Collapsed;

            var tableflowView = grid.View as Views.TableflowView;
            if (tableflowView != null && !double.IsNaN(tableflowView.ContainerHeight))
                Height = tableflowView.ContainerHeight;

            foreach (var column in Context.Columns.VisibleColumns)
            {
                var cell = CreateCell(column);
                cell.ParentRow = this;
                cell.ParentColumn = column;
                cell.SetBinding(WidthProperty, new Binding("ActualWidth") { Source = column, Mode = BindingMode.OneWay });
                _cells.Add(cell);
                _cellsHost.Children.Add(cell);
            }
        }

        internal abstract Cell CreateCell(ColumnBase column);
    }

    public class DataRow : Row
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(DataRow), new FrameworkPropertyMetadata(false));

        private StackPanel _detailsHost;
        private ToggleButton _expander;

        static DataRow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataRow), new FrameworkPropertyMetadata(typeof(DataRow)));
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            internal set { SetValue(IsSelectedProperty, value); }
        }

        public bool IsBeingEdited { get; private set; }

        internal object Item { get; private set; }

        internal void Prepare(DataGridContext context, object item)
        {
            Item = item;
            DataContext = item;
            Attach(context);
            IsSelected = context.DataGridControl.SelectedItems.Contains(item);
            UpdateDetails();
        }

        internal override void Detach()
        {
            if (IsBeingEdited)
                CancelEdit();
            if (_detailsHost != null)
                ClearDetails();
            Item = null;
            base.Detach();
        }

        internal override void ExtendLayout(DockPanel layout)
        {
            _expander = new ToggleButton { Width = 16, Height = 16, Content = "+", Visibility = Visibility.Collapsed, Focusable = false, VerticalAlignment = VerticalAlignment.Center };
            _expander.Click += (s, e) =>
            {
                if (Context != null && Item != null)
                    Context.ToggleDetailExpansion(Item);
            };
            DockPanel.SetDock(_expander, Dock.Left);
            layout.Children.Add(_expander);

            _detailsHost = new StackPanel { Margin = new Thickness(24, 0, 0, 0) };
            DockPanel.SetDock(_detailsHost, Dock.Bottom);
            layout.Children.Add(_detailsHost);
        }

        internal override Cell CreateCell(ColumnBase column)
        {
            var cell = new DataCell();
            cell.ContentTemplate = column.CellContentTemplate;
            if (column is UnboundColumn || string.IsNullOrEmpty(column.FieldName) || column.FieldName == ".")
                cell.Content = column.GetCellContent(Item);
            else
                cell.SetBinding(ContentProperty, new Binding(column.FieldName) { Source = Item, Mode = BindingMode.OneWay });
            return cell;
        }

        /// <summary>Shows the detail rows of the item's expanded relations under its cells.</summary>
        internal void UpdateDetails()
        {
            if (_detailsHost == null)
                return;

            ClearDetails();
            if (Context == null || Item == null)
                return;

            bool hasDetails = Context.HasDetailDescriptions;
            _expander.Visibility = hasDetails ? Visibility.Visible : Visibility.Collapsed;
            _expander.IsChecked = hasDetails && Context.AreDetailsExpanded(Item);
            _expander.Content = _expander.IsChecked == true ? "-" : "+";

            foreach (var child in Context.GetChildContexts(Item))
            {
                foreach (var detailItem in child.Items)
                {
                    var row = new DataRow();
                    row.Prepare(child, detailItem);
                    Context.DataGridControl.RegisterRow(row);
                    _detailsHost.Children.Add(row);
                }
            }
        }

        private void ClearDetails()
        {
            foreach (DataRow row in _detailsHost.Children.OfType<DataRow>().ToList())
            {
                if (Context != null)
                    Context.DataGridControl.UnregisterRow(row);
                row.Detach();
            }
            _detailsHost.Children.Clear();
        }

        /// <summary>Opens the row's cells for editing, each bound two-way to its field.</summary>
        public void BeginEdit()
        {
            if (IsBeingEdited || ReadOnly || Context == null || Context.DataGridControl.ReadOnly)
                return;

            var editable = Item as IEditableObject;
            if (editable != null)
                editable.BeginEdit();

            IsBeingEdited = true;
            foreach (DataCell cell in CellList.OfType<DataCell>())
                cell.BeginEdit(Item);
        }

        /// <summary>Writes the edited values to the item and closes the editors.</summary>
        public void EndEdit()
        {
            if (!IsBeingEdited)
                return;

            foreach (DataCell cell in CellList.OfType<DataCell>())
                cell.EndEdit(Item, true);

            IsBeingEdited = false;
            var editable = Item as IEditableObject;
            if (editable != null)
                editable.EndEdit();
        }

        /// <summary>Closes the editors and leaves the item as it was.</summary>
        public void CancelEdit()
        {
            if (!IsBeingEdited)
                return;

            foreach (DataCell cell in CellList.OfType<DataCell>())
                cell.EndEdit(Item, false);

            IsBeingEdited = false;
            var editable = Item as IEditableObject;
            if (editable != null)
                editable.CancelEdit();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (Context != null)
                Context.DataGridControl.OnRowClicked(this, Cell.FromElement(e.OriginalSource as DependencyObject));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!IsBeingEdited)
                return;

            if (e.Key == Key.Enter)
            {
                EndEdit();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                CancelEdit();
                e.Handled = true;
            }
        }
    }

    public class ColumnManagerRow : Row
    {
        public static readonly DependencyProperty AllowSortProperty = DependencyProperty.Register(
            "AllowSort", typeof(bool), typeof(ColumnManagerRow), new FrameworkPropertyMetadata(true));

        static ColumnManagerRow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnManagerRow), new FrameworkPropertyMetadata(typeof(ColumnManagerRow)));
        }

        public ColumnManagerRow()
        {
            ContextMenu = new ColumnChooserContextMenu();
            Loaded += (s, e) =>
            {
                var context = DataGridControl.GetDataGridContext(this);
                if (context == null)
                    return;
                Attach(context);
                context.DataGridControl.RegisterRow(this);
            };
            Unloaded += (s, e) =>
            {
                if (Context == null)
                    return;
                Context.DataGridControl.UnregisterRow(this);
                Detach();
            };
        }

        /// <summary>Whether a click on a title sorts the grid by that column.</summary>
        public bool AllowSort
        {
            get { return (bool)GetValue(AllowSortProperty); }
            set { SetValue(AllowSortProperty, value); }
        }

        internal override Cell CreateCell(ColumnBase column)
        {
            return new ColumnManagerCell
            {
                Content = column.DisplayTitle,
                ContentTemplate = column.TitleTemplate,
                SortDirection = column.SortDirection
            };
        }
    }

    public abstract class Cell : ContentControl
    {
        public static readonly DependencyProperty IsCurrentProperty = DependencyProperty.Register(
            "IsCurrent", typeof(bool), typeof(Cell), new FrameworkPropertyMetadata(false));

        public Row ParentRow { get; internal set; }

        public ColumnBase ParentColumn { get; internal set; }

        public string FieldName
        {
            get { return ParentColumn == null ? null : ParentColumn.FieldName; }
        }

        public bool ReadOnly
        {
            get { return (ParentColumn != null && ParentColumn.ReadOnly) || (ParentRow != null && ParentRow.ReadOnly); }
        }

        /// <summary>Whether the cell is the grid's current one.</summary>
        public bool IsCurrent
        {
            get { return (bool)GetValue(IsCurrentProperty); }
            internal set { SetValue(IsCurrentProperty, value); }
        }

        /// <summary>The width that shows the cell's content in full.</summary>
        public double GetFittedWidth()
        {
            if (VisualTreeHelper.GetChildrenCount(this) == 0)
                ApplyTemplate();
            if (VisualTreeHelper.GetChildrenCount(this) == 0)
                return -1;

            var child = VisualTreeHelper.GetChild(this, 0) as UIElement;
            if (child == null)
                return -1;

            double borders = Padding.Left + Padding.Right + BorderThickness.Left + BorderThickness.Right;
            var presenter = FindPresenter(child);
            var measured = presenter ?? child;
            measured.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return measured.DesiredSize.Width + (presenter != null ? borders : 0);
        }

        internal static Cell FromElement(DependencyObject element)
        {
            while (element != null && !(element is Cell))
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(element)
                    : LogicalTreeHelper.GetParent(element);
            return (Cell)element;
        }

        private static UIElement FindPresenter(DependencyObject element)
        {
            if (element is ContentPresenter)
                return (UIElement)element;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var found = FindPresenter(VisualTreeHelper.GetChild(element, i));
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class DataCell : Cell
    {
        private BindingBase _displayBinding;
        private object _displayContent;
        private FrameworkElement _editor;
        private DependencyProperty _editorProperty;

        static DataCell()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataCell), new FrameworkPropertyMetadata(typeof(DataCell)));
        }

        internal void BeginEdit(object item)
        {
            var column = ParentColumn;
            if (ReadOnly || column == null || column.CellContentTemplate != null || string.IsNullOrEmpty(column.FieldName) || column.FieldName == ".")
                return;

            var binding = new Binding(column.FieldName) { Source = item, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            var foreignKey = column is Column ? ((Column)column).ForeignKeyConfiguration : null;
            if (foreignKey != null)
            {
                var comboBox = new ComboBox { ItemsSource = foreignKey.ItemsSource };
                if (string.IsNullOrEmpty(foreignKey.ValuePath) || foreignKey.ValuePath == ".")
                    _editorProperty = Selector.SelectedItemProperty;
                else
                {
                    comboBox.SelectedValuePath = foreignKey.ValuePath;
                    _editorProperty = Selector.SelectedValueProperty;
                }
                _editor = comboBox;
            }
            else
            {
                _editor = new TextBox();
                _editorProperty = TextBox.TextProperty;
            }

            _displayBinding = BindingOperations.GetBindingBase(this, ContentProperty);
            _displayContent = Content;
            BindingOperations.ClearBinding(this, ContentProperty);
            _editor.SetBinding(_editorProperty, binding);
            Content = _editor;
        }

        internal void EndEdit(object item, bool commit)
        {
            if (_editor == null)
                return;

            var expression = BindingOperations.GetBindingExpression(_editor, _editorProperty);
            if (commit && expression != null)
                expression.UpdateSource();
            BindingOperations.ClearBinding(_editor, _editorProperty);
            _editor = null;

            if (_displayBinding != null)
                SetBinding(ContentProperty, _displayBinding);
            else
                Content = _displayContent;
            _displayBinding = null;
            _displayContent = null;
        }
    }

    public class ColumnManagerCell : Cell
    {
        public static readonly DependencyProperty SortDirectionProperty = DependencyProperty.Register(
            "SortDirection", typeof(SortDirection), typeof(ColumnManagerCell), new FrameworkPropertyMetadata(SortDirection.None));

        static ColumnManagerCell()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnManagerCell), new FrameworkPropertyMetadata(typeof(ColumnManagerCell)));
        }

        /// <summary>The sort of the cell's column, shown beside its title.</summary>
        public SortDirection SortDirection
        {
            get { return (SortDirection)GetValue(SortDirectionProperty); }
            internal set { SetValue(SortDirectionProperty, value); }
        }

        private Point? _pressedAt;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            _pressedAt = e.GetPosition(this);
        }

        /// <summary>Dragging a title carries its column, to be dropped on the group-by control.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_pressedAt == null || e.LeftButton != MouseButtonState.Pressed || ParentColumn == null)
                return;

            var moved = e.GetPosition(this) - _pressedAt.Value;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            _pressedAt = null;
            DragDrop.DoDragDrop(this, new DataObject(typeof(ColumnBase).FullName, ParentColumn), DragDropEffects.Move);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (_pressedAt == null)
                return;
            _pressedAt = null;
            var row = ParentRow as ColumnManagerRow;
            if (row == null || !row.AllowSort || ParentColumn == null || !ParentColumn.AllowSort || row.Context == null)
                return;

            row.Context.DataGridControl.ToggleSort(ParentColumn, (Keyboard.Modifiers & ModifierKeys.Shift) != 0);
            e.Handled = true;
        }
    }

    /// <summary>The cells of a row, found by column index or by field name.</summary>
    public class CellCollection : IEnumerable<Cell>
    {
        private readonly Row _row;

        internal CellCollection(Row row)
        {
            _row = row;
        }

        /// <summary>The cell of the column at the given index of the grid's columns; null when hidden.</summary>
        public Cell this[int columnIndex]
        {
            get
            {
                if (_row.Context == null || columnIndex < 0 || columnIndex >= _row.Context.Columns.Count)
                    return null;
                var column = _row.Context.Columns[columnIndex];
                return _row.CellList.FirstOrDefault(c => c.ParentColumn == column);
            }
        }

        public Cell this[string fieldName]
        {
            get { return _row.CellList.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)); }
        }

        public int Count
        {
            get { return _row.CellList.Count(); }
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            return _row.CellList.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
