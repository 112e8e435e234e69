// Stand-in for the Xceed DataGrid for WPF, written for this project: the grid itself, a plain WPF
// ItemsControl. It creates columns from its items' fields, shows a DataRow per item through its
// view, sorts on a click on a title, keeps the selection, current item and current column, shows
// master/detail relations, copies, prints and exports its rows, and saves and restores the
// settings of its columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid.Export;
using Xceed.Wpf.DataGrid.Settings;
using Xceed.Wpf.DataGrid.Views;
using ViewBase = Xceed.Wpf.DataGrid.Views.ViewBase;

namespace Xceed.Wpf.DataGrid
{
    public class DataGridControl : ItemsControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            "View", typeof(ViewBase), typeof(DataGridControl), new FrameworkPropertyMetadata(null, OnViewChanged));

        public static readonly DependencyProperty PrintViewProperty = DependencyProperty.Register(
            "PrintView", typeof(PrintTableView), typeof(DataGridControl), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(DataGridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
            "SelectedIndex", typeof(int), typeof(DataGridControl),
            new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedIndexChanged));

        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(
            "CurrentItem", typeof(object), typeof(DataGridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCurrentChanged));

        public static readonly DependencyProperty CurrentColumnProperty = DependencyProperty.Register(
            "CurrentColumn", typeof(ColumnBase), typeof(DataGridControl), new FrameworkPropertyMetadata(null, OnCurrentChanged));

        public static readonly DependencyProperty SelectionUnitProperty = DependencyProperty.Register(
            "SelectionUnit", typeof(SelectionUnit), typeof(DataGridControl), new FrameworkPropertyMetadata(SelectionUnit.Row, OnSelectionUnitChanged));

        public static readonly DependencyProperty AutoCreateColumnsProperty = DependencyProperty.Register(
            "AutoCreateColumns", typeof(bool), typeof(DataGridControl), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(
            "ReadOnly", typeof(bool), typeof(DataGridControl), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsRefreshCommandEnabledProperty = DependencyProperty.Register(
            "IsRefreshCommandEnabled", typeof(bool), typeof(DataGridControl), new FrameworkPropertyMetadata(true));

        /// <summary>The grid context an element of the grid belongs to; inherited down the tree.</summary>
        public static readonly DependencyProperty DataGridContextProperty = DependencyProperty.RegisterAttached(
            "DataGridContext", typeof(DataGridContext), typeof(DataGridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly ComponentResourceKey HeaderBackgroundKey = new ComponentResourceKey(typeof(DataGridControl), "HeaderBackground");
        public static readonly ComponentResourceKey RowBackgroundKey = new ComponentResourceKey(typeof(DataGridControl), "RowBackground");
        public static readonly ComponentResourceKey AlternateRowBackgroundKey = new ComponentResourceKey(typeof(DataGridControl), "AlternateRowBackground");
        public static readonly ComponentResourceKey SelectionBackgroundKey = new ComponentResourceKey(typeof(DataGridControl), "SelectionBackground");
        public static readonly ComponentResourceKey GridLineBrushKey = new ComponentResourceKey(typeof(DataGridControl), "GridLineBrush");
        public static readonly ComponentResourceKey ForegroundKey = new ComponentResourceKey(typeof(DataGridControl), "Foreground");

        private readonly HashSet<Row> _rows = new HashSet<Row>();
        private readonly ColumnCollection _columns;
        private readonly DetailConfigurationCollection _detailConfigurations = new DetailConfigurationCollection();
        private readonly ObservableCollection<object> _selectedItems = new ObservableCollection<object>();
        private List<object> _selectionSnapshot = new List<object>();
        private bool _updatingSelection;
        private object _selectionAnchor;
        private int _layoutSuspended;
        private bool _autoColumnsPending;
        private Panel _fixedHeadersHost;
        private ScrollViewer _scrollViewer;

        static DataGridControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridControl), new FrameworkPropertyMetadata(typeof(DataGridControl)));
        }

        public DataGridControl()
        {
            _columns = new ColumnCollection(this);
            Columns.CollectionChanged += (s, e) => OnColumnsLayoutChanged();
            Columns.ColumnChanged += OnColumnChanged;
            DetailConfigurations.CollectionChanged += OnDetailConfigurationsChanged;
            MasterContext = new DataGridContext(this);
            SetDataGridContext(this, MasterContext);
            _selectedItems.CollectionChanged += (s, e) => CommitSelection(true);
            ((INotifyCollectionChanged)Items.SortDescriptions).CollectionChanged += (s, e) => SyncColumnSortDirections();

            var groupHeader = new FrameworkElementFactory(typeof(GroupHeaderControl));
            groupHeader.SetBinding(ContentControl.ContentProperty, new Binding("Name"));
            GroupStyle.Add(new GroupStyle { HeaderTemplate = new DataTemplate { VisualTree = groupHeader } });

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, (s, e) => CopySelection(), (s, e) => e.CanExecute = GetCopiedItems().Any()));
            CommandBindings.Add(new CommandBinding(DataGridCommands.BeginEdit, (s, e) => BeginEditCurrentRow(), (s, e) => e.CanExecute = !ReadOnly && CurrentItem != null));
            CommandBindings.Add(new CommandBinding(NavigationCommands.Refresh, (s, e) => Items.Refresh(), (s, e) => e.CanExecute = IsRefreshCommandEnabled));

            SizeChanged += (s, e) => RecomputeColumnWidths();
            View = new TableView();
            PrintView = new PrintTableView();
        }

        public event EventHandler<DataGridSelectionChangedEventArgs> SelectionChanged;

        /// <summary>Tells of a change of one of the grid's own properties (CurrentItem, SelectedItem, View, ...).</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public ColumnCollection Columns
        {
            get { return _columns; }
        }

        public DetailConfigurationCollection DetailConfigurations
        {
            get { return _detailConfigurations; }
        }

        public ViewBase View
        {
            get { return (ViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>The view used to print the grid; its template shows the printing progress.</summary>
        public PrintTableView PrintView
        {
            get { return (PrintTableView)GetValue(PrintViewProperty); }
            set { SetValue(PrintViewProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>The selected items, in the order they were selected.</summary>
        public IList SelectedItems
        {
            get { return _selectedItems; }
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public ColumnBase CurrentColumn
        {
            get { return (ColumnBase)GetValue(CurrentColumnProperty); }
            set { SetValue(CurrentColumnProperty, value); }
        }

        public SelectionUnit SelectionUnit
        {
            get { return (SelectionUnit)GetValue(SelectionUnitProperty); }
            set { SetValue(SelectionUnitProperty, value); }
        }

        /// <summary>Whether a column is created for each field of the items that no column shows yet.</summary>
        public bool AutoCreateColumns
        {
            get { return (bool)GetValue(AutoCreateColumnsProperty); }
            set { SetValue(AutoCreateColumnsProperty, value); }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        /// <summary>Whether F5 (the Refresh command) refreshes the grid's items.</summary>
        public bool IsRefreshCommandEnabled
        {
            get { return (bool)GetValue(IsRefreshCommandEnabledProperty); }
            set { SetValue(IsRefreshCommandEnabledProperty, value); }
        }

        public DataGridContext CurrentContext
        {
            get { return MasterContext; }
        }

        internal DataGridContext MasterContext { get; private set; }

        public static DataGridContext GetDataGridContext(DependencyObject obj)
        {
            return (DataGridContext)obj.GetValue(DataGridContextProperty);
        }

        internal static void SetDataGridContext(DependencyObject obj, DataGridContext value)
        {
            obj.SetValue(DataGridContextProperty, value);
        }

        public IEnumerable<DataGridContext> GetChildContexts()
        {
            return MasterContext.GetChildContexts();
        }

        public DependencyObject GetContainerFromItem(object item)
        {
            if (item == null)
                return null;
            return ItemContainerGenerator.ContainerFromItem(item) ?? FindRegisteredDataRow(null, item);
        }

        public DependencyObject GetContainerFromIndex(int index)
        {
            return index < 0 || index >= Items.Count ? null : GetContainerFromItem(Items[index]);
        }

        /// <summary>The item shown by the row that holds the given element, or null.</summary>
        public object GetItemFromContainer(DependencyObject container)
        {
            for (var element = container; element != null; element = ParentOf(element))
            {
                var row = element as DataRow;
                if (row != null)
                    return row.Item;
                if (element == this)
                    break;
            }
            return null;
        }

        public void BringItemIntoView(object item)
        {
            var container = GetContainerFromItem(item) as FrameworkElement;
            if (container != null)
            {
                container.BringIntoView();
                return;
            }

            int index = Items.IndexOf(item);
            var panel = FindDescendant<VirtualizingPanel>(this);
            if (index >= 0 && panel != null)
                panel.BringIndexIntoViewPublic(index);
        }

        /// <summary>Stores the chosen settings of the columns, their sort and the grouping.</summary>
        public void SaveUserSettings(SettingsRepository settingsRepository, UserSettings settings)
        {
            settingsRepository.Capture(this, settings);
        }

        /// <summary>Gives the columns, the sort and the grouping back the settings stored earlier.</summary>
        public void LoadUserSettings(SettingsRepository settingsRepository, UserSettings settings)
        {
            _layoutSuspended++;
            try
            {
                settingsRepository.Apply(this, settings);
            }
            finally
            {
                _layoutSuspended--;
            }
            OnColumnsLayoutChanged();
        }

        /// <summary>Prints the grid as it is shown, after the print dialog when asked for.</summary>
        public void Print(string documentTitle, bool showPrintDialog)
        {
            var dialog = new PrintDialog();
            if (showPrintDialog && dialog.ShowDialog() != true)
                return;

            Window progressWindow = null;
            var progress = new PrintProgress { Description = documentTitle };
            if (PrintView != null && PrintView.ProgressWindowContentTemplate != null)
            {
                progressWindow = new Window
                {
                    Title = documentTitle,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = Window.GetWindow(this),
                    Content = progress,
                    ContentTemplate = PrintView.ProgressWindowContentTemplate
                };
                progressWindow.Show();
            }

            try
            {
                dialog.PrintVisual(this, documentTitle ?? string.Empty);
                progress.PercentCompleted = 100;
            }
            finally
            {
                if (progressWindow != null)
                    progressWindow.Close();
            }
        }

        public void ExportToExcel(string fileName)
        {
            new ExcelExporter(this).Export(fileName);
        }

        public void ExportToCsv(string fileName)
        {
            new CsvExporter(this).Export(fileName);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            var handler = PropertyChanged;
            if (handler != null && (e.Property.OwnerType == typeof(DataGridControl) || e.Property == ItemsSourceProperty))
                handler(this, new PropertyChangedEventArgs(e.Property.Name));
        }

        protected virtual void OnSelectionChanged(DataGridSelectionChangedEventArgs e)
        {
            var handler = SelectionChanged;
            if (handler != null)
                handler(this, e);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_scrollViewer != null)
                _scrollViewer.ScrollChanged -= OnScrollChanged;

            _fixedHeadersHost = GetTemplateChild("PART_FixedHeaders") as Panel;
            _scrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            if (_scrollViewer != null)
                _scrollViewer.ScrollChanged += OnScrollChanged;
            RebuildFixedHeaders();
            RecomputeColumnWidths();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is DataRow;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataRow();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            var row = element as DataRow;
            if (row == null || row == item)
            {
                base.PrepareContainerForItemOverride(element, item);
                return;
            }
            row.Prepare(MasterContext, item);
            UpdateCurrentCell(row);
            RegisterRow(row);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            var row = element as DataRow;
            if (row == null || row == item)
            {
                base.ClearContainerForItemOverride(element, item);
                return;
            }
            UnregisterRow(row);
            row.Detach();
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            MasterContext.ClearDetails();
            _selectionAnchor = null;
            _selectedItems.Clear();
            SetCurrentValue(CurrentItemProperty, null);
            if (AutoCreateColumns)
                GenerateColumns(newValue);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (_autoColumnsPending && AutoCreateColumns && Items.Count > 0)
                GenerateColumns(ItemsSource);

            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Move)
                return;

            // Items no longer in the grid leave the selection and the current item.
            var gone = _selectedItems.Where(i => !Items.Contains(i)).ToList();
            if (gone.Count > 0)
                ReplaceSelection(_selectedItems.Except(gone).ToList());
            if (CurrentItem != null && !Items.Contains(CurrentItem))
                SetCurrentValue(CurrentItemProperty, null);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || (e.Key != Key.Up && e.Key != Key.Down) || Items.Count == 0)
                return;
            if (Keyboard.FocusedElement is TextBox || Keyboard.FocusedElement is ComboBox)
                return;

            int index = CurrentItem == null ? -1 : Items.IndexOf(CurrentItem);
            index = e.Key == Key.Up ? Math.Max(0, index - 1) : Math.Min(Items.Count - 1, index + 1);
            var item = Items[index];
            SetCurrentValue(CurrentItemProperty, item);
            if (SelectionUnit == SelectionUnit.Row)
                ReplaceSelection(new[] { item });
            else
                RaiseSelectionChanged(new List<object>(), new List<object>());
            _selectionAnchor = item;
            BringItemIntoView(item);
            e.Handled = true;
        }

        internal void RegisterRow(Row row)
        {
            _rows.Add(row);
            if (_scrollViewer != null && row is ColumnManagerRow)
                row.RenderTransform = new TranslateTransform(-_scrollViewer.HorizontalOffset, 0);
        }

        internal void UnregisterRow(Row row)
        {
            _rows.Remove(row);
        }

        internal IEnumerable<Cell> GetRealizedCells(ColumnBase column)
        {
            return _rows.SelectMany(r => r.CellList).Where(c => c.ParentColumn == column).ToList();
        }

        internal DataRow FindRegisteredDataRow(DataGridContext context, object item)
        {
            return _rows.OfType<DataRow>().FirstOrDefault(r => Equals(r.Item, item) && (context == null || r.Context == context));
        }

        /// <summary>A click on a data row makes it current and selects it as the modifier keys ask.</summary>
        internal void OnRowClicked(DataRow row, Cell cell)
        {
            if (row.Context != MasterContext)
                return;

            if (!IsKeyboardFocusWithin)
                Focus();

            var item = row.Item;
            SetCurrentValue(CurrentItemProperty, item);
            if (cell != null && cell.ParentColumn != null)
                SetCurrentValue(CurrentColumnProperty, cell.ParentColumn);

            if (SelectionUnit == SelectionUnit.Cell)
            {
                if (_selectedItems.Count > 0)
                    ReplaceSelection(new object[0]);
                else
                    RaiseSelectionChanged(new List<object>(), new List<object>());
                return;
            }

            var modifiers = Keyboard.Modifiers;
            if ((modifiers & ModifierKeys.Shift) != 0 && _selectionAnchor != null && Items.Contains(_selectionAnchor))
            {
                int from = Items.IndexOf(_selectionAnchor), to = Items.IndexOf(item);
                ReplaceSelection(Enumerable.Range(Math.Min(from, to), Math.Abs(to - from) + 1).Select(i => Items[i]).ToList());
                return;
            }

            if ((modifiers & ModifierKeys.Control) != 0)
            {
                var selection = _selectedItems.ToList();
                if (!selection.Remove(item))
                    selection.Add(item);
                ReplaceSelection(selection);
            }
            else
            {
                ReplaceSelection(new[] { item });
            }
            _selectionAnchor = item;
        }

        /// <summary>Cycles the column's sort: ascending, descending, none; other sorts stay only when adding.</summary>
        internal void ToggleSort(ColumnBase column, bool addToSort)
        {
            if (string.IsNullOrEmpty(column.FieldName))
                return;

            var next = column.SortDirection == SortDirection.None ? SortDirection.Ascending
                     : column.SortDirection == SortDirection.Ascending ? SortDirection.Descending
                     : SortDirection.None;

            if (!addToSort)
                foreach (var other in Columns.Where(c => c != column))
                    other.SortDirection = SortDirection.None;
            column.SortDirection = next;

            if (!Items.CanSort)
                return;

            using (Items.DeferRefresh())
            {
                var sorts = addToSort ? Items.SortDescriptions.Where(s => s.PropertyName != column.FieldName).ToList() : new List<SortDescription>();
                if (next != SortDirection.None)
                    sorts.Add(new SortDescription(column.FieldName, next == SortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending));
                Items.SortDescriptions.Clear();
                foreach (var sort in sorts)
                    Items.SortDescriptions.Add(sort);
            }
        }

        private void SyncColumnSortDirections()
        {
            foreach (var column in Columns)
            {
                var sort = Items.SortDescriptions.Cast<SortDescription?>().FirstOrDefault(s => s.Value.PropertyName == column.FieldName);
                column.SortDirection = sort == null ? SortDirection.None
                                     : sort.Value.Direction == ListSortDirection.Ascending ? SortDirection.Ascending : SortDirection.Descending;
            }
        }

        private void ReplaceSelection(IList<object> items)
        {
            _updatingSelection = true;
            try
            {
                _selectedItems.Clear();
                foreach (var item in items)
                    _selectedItems.Add(item);
            }
            finally
            {
                _updatingSelection = false;
            }
            CommitSelection(false);
        }

        /// <summary>Brings SelectedItem, SelectedIndex and the rows in line with SelectedItems and tells of the change.</summary>
        private void CommitSelection(bool fromCollection)
        {
            if (fromCollection && _updatingSelection)
                return;

            var current = _selectedItems.ToList();
            var added = current.Where(i => !_selectionSnapshot.Contains(i)).ToList();
            var removed = _selectionSnapshot.Where(i => !current.Contains(i)).ToList();
            _selectionSnapshot = current;

            _updatingSelection = true;
            try
            {
                var first = current.FirstOrDefault();
                SetCurrentValue(SelectedItemProperty, first);
                SetCurrentValue(SelectedIndexProperty, first == null ? -1 : Items.IndexOf(first));
            }
            finally
            {
                _updatingSelection = false;
            }

            foreach (var row in _rows.OfType<DataRow>())
                row.IsSelected = row.Context == MasterContext && _selectedItems.Contains(row.Item);

            if (added.Count > 0 || removed.Count > 0)
                RaiseSelectionChanged(removed, added);
        }

        private void RaiseSelectionChanged(List<object> removed, List<object> added)
        {
            OnSelectionChanged(new DataGridSelectionChangedEventArgs(new List<SelectionInfo> { new SelectionInfo(MasterContext, removed, added) }));
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            if (grid._updatingSelection)
                return;
            if (e.NewValue != null)
                grid.SetCurrentValue(CurrentItemProperty, e.NewValue);
            grid.ReplaceSelection(e.NewValue == null ? new object[0] : new[] { e.NewValue });
        }

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            if (grid._updatingSelection)
                return;
            int index = (int)e.NewValue;
            grid.SetCurrentValue(SelectedItemProperty, index >= 0 && index < grid.Items.Count ? grid.Items[index] : null);
        }

        private static void OnSelectionUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            foreach (var row in grid._rows.OfType<DataRow>())
                grid.UpdateCurrentCell(row);
        }

        private static void OnCurrentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            foreach (var row in grid._rows.OfType<DataRow>())
            {
                if (row.IsBeingEdited && !Equals(row.Item, grid.CurrentItem))
                    row.EndEdit();
                grid.UpdateCurrentCell(row);
            }
        }

        private void UpdateCurrentCell(DataRow row)
        {
            bool currentRow = row.Context == MasterContext && CurrentItem != null && Equals(row.Item, CurrentItem);
            foreach (var cell in row.CellList)
                cell.IsCurrent = currentRow && SelectionUnit == SelectionUnit.Cell && cell.ParentColumn == CurrentColumn;
        }

        private void BeginEditCurrentRow()
        {
            var row = GetContainerFromItem(CurrentItem) as DataRow;
            if (row != null)
                row.BeginEdit();
        }

        private IEnumerable<object> GetCopiedItems()
        {
            if (_selectedItems.Count > 0)
                return Items.Cast<object>().Where(i => _selectedItems.Contains(i)).ToList();
            return CurrentItem != null ? new[] { CurrentItem } : new object[0];
        }

        /// <summary>Copies the chosen rows to the clipboard as tab-separated text, titles first.</summary>
        private void CopySelection()
        {
            var columns = Columns.VisibleColumns.Where(c => !(c is UnboundColumn)).ToList();
            var text = new StringBuilder();
            text.AppendLine(string.Join("\t", columns.Select(c => Convert.ToString(c.DisplayTitle))));
            foreach (var item in GetCopiedItems())
                text.AppendLine(string.Join("\t", columns.Select(c => Convert.ToString(c.GetCellContent(item)))));
            Clipboard.SetText(text.ToString());
        }

        /// <summary>Adds a column for each field of the items that has none, and drops the automatic ones of fields gone.</summary>
        private void GenerateColumns(IEnumerable source)
        {
            _autoColumnsPending = false;
            if (source == null)
                return;

            var properties = ItemProperties.Of(source);
            if (properties == null)
            {
                _autoColumnsPending = true;
                return;
            }

            _layoutSuspended++;
            try
            {
                var names = new HashSet<string>(properties.Cast<PropertyDescriptor>().Select(p => p.Name));
                foreach (var stale in Columns.Where(c => c.IsAutoCreated && !names.Contains(c.FieldName)).ToList())
                    Columns.Remove(stale);

                foreach (PropertyDescriptor property in properties)
                {
                    if (!property.IsBrowsable || Columns[property.Name] != null)
                        continue;
                    Columns.Add(new Column { FieldName = property.Name, Title = property.DisplayName, ReadOnly = property.IsReadOnly, IsAutoCreated = true });
                }
            }
            finally
            {
                _layoutSuspended--;
            }
            OnColumnsLayoutChanged();
        }

        private void OnColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            if (e.Property == ColumnBase.ActualWidthProperty)
                return;
            if (e.Property == ColumnBase.WidthProperty)
            {
                RecomputeColumnWidths();
                return;
            }
            if (e.Property == ColumnBase.SortDirectionProperty)
            {
                foreach (var cell in GetRealizedCells(e.Column).OfType<ColumnManagerCell>())
                    cell.SortDirection = e.Column.SortDirection;
                return;
            }
            if (e.Property == ColumnBase.ReadOnlyProperty || e.Property == ColumnBase.AllowSortProperty || e.Property == ColumnBase.ShowInColumnChooserProperty)
                return;
            OnColumnsLayoutChanged();
        }

        private void OnDetailConfigurationsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (DetailConfiguration configuration in e.OldItems)
                {
                    configuration.Columns.ColumnChanged -= OnColumnChanged;
                    configuration.Columns.DataGridControl = null;
                }
            if (e.NewItems != null)
                foreach (DetailConfiguration configuration in e.NewItems)
                {
                    configuration.Columns.ColumnChanged += OnColumnChanged;
                    configuration.Columns.DataGridControl = this;
                }
            OnColumnsLayoutChanged();
        }

        /// <summary>Lays every shown row out again after a change of columns, view or details.</summary>
        private void OnColumnsLayoutChanged()
        {
            if (_layoutSuspended > 0)
                return;

            RecomputeColumnWidths();
            foreach (var row in _rows.ToList())
            {
                var dataRow = row as DataRow;
                if (dataRow != null && dataRow.IsBeingEdited)
                    dataRow.CancelEdit();
                row.RebuildCells();
                if (dataRow != null)
                    UpdateCurrentCell(dataRow);
            }
        }

        /// <summary>Gives each column the width the view's stretch mode leaves it.</summary>
        private void RecomputeColumnWidths()
        {
            var tableView = View as TableView;
            var mode = tableView == null ? ColumnStretchMode.None : tableView.ColumnStretchMode;
            double available = _scrollViewer != null && _scrollViewer.ViewportWidth > 0 ? _scrollViewer.ViewportWidth : ActualWidth;
            if (tableView != null && tableView.ShowRowSelectorPane)
                available -= 12;

            foreach (var columns in new[] { Columns }.Concat(DetailConfigurations.Select(c => c.Columns)))
            {
                var visible = columns.VisibleColumns;
                foreach (var column in columns)
                    column.SetActualWidth(column.Width.Value);

                if (available <= 0 || visible.Count == 0)
                    continue;

                if (mode == ColumnStretchMode.All)
                {
                    double total = visible.Sum(c => c.Width.Value);
                    if (total > 0)
                        foreach (var column in visible)
                            column.SetActualWidth(Math.Floor(column.Width.Value * available / total));
                }
                else if (mode == ColumnStretchMode.Fill)
                {
                    var last = visible[visible.Count - 1];
                    double others = visible.Take(visible.Count - 1).Sum(c => c.Width.Value);
                    last.SetActualWidth(Math.Max(last.Width.Value, available - others));
                }
            }
        }

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            var oldView = e.OldValue as ViewBase;
            if (oldView != null)
            {
                oldView.FixedHeadersChanged -= grid.OnFixedHeadersChanged;
                oldView.LayoutSettingChanged -= grid.OnViewSettingChanged;
                grid.RemoveLogicalChild(oldView);
            }

            var newView = e.NewValue as ViewBase;
            if (newView != null)
            {
                if (newView.Parent == null)
                    grid.AddLogicalChild(newView);
                newView.FixedHeadersChanged += grid.OnFixedHeadersChanged;
                newView.LayoutSettingChanged += grid.OnViewSettingChanged;
            }

            grid.OnViewSettingChanged(newView, EventArgs.Empty);
        }

        private void OnFixedHeadersChanged(object sender, EventArgs e)
        {
            RebuildFixedHeaders();
        }

        private void OnViewSettingChanged(object sender, EventArgs e)
        {
            RebuildFixedHeaders();
            var tableView = View as TableView;
            SetCurrentValue(AlternationCountProperty, tableView != null && tableView.IsAlternatingRowStyleEnabled ? 2 : 0);
            OnColumnsLayoutChanged();
        }

        /// <summary>Shows the view's header templates above the rows, then the default column title row when the view uses it.</summary>
        private void RebuildFixedHeaders()
        {
            if (_fixedHeadersHost == null)
                return;

            _fixedHeadersHost.Children.Clear();
            if (View == null)
                return;
            foreach (var template in View.FixedHeaders.ToList())
            {
                var header = template == null ? null : template.LoadContent() as UIElement;
                if (header != null)
                    _fixedHeadersHost.Children.Add(header);
            }
            if (View.UseDefaultHeadersFooters)
                _fixedHeadersHost.Children.Add(new ColumnManagerRow());
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportWidthChange != 0)
                RecomputeColumnWidths();
            if (e.HorizontalChange != 0 || e.ViewportWidthChange != 0)
                foreach (var row in _rows.OfType<ColumnManagerRow>())
                    row.RenderTransform = new TranslateTransform(-_scrollViewer.HorizontalOffset, 0);
        }

        private static DependencyObject ParentOf(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
                return VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            return LogicalTreeHelper.GetParent(element);
        }

        private static T FindDescendant<T>(DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var found = child as T ?? FindDescendant<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private sealed class PrintProgress : INotifyPropertyChanged
        {
            private double _percentCompleted;

            public event PropertyChangedEventHandler PropertyChanged;

            public string Description { get; set; }

            public double PercentCompleted
            {
                get { return _percentCompleted; }
                set
                {
                    _percentCompleted = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PercentCompleted"));
                }
            }
        }
    }

    /// <summary>Finds the fields of the items of a source, before or after it holds any item.</summary>
    internal static class ItemProperties
    {
        public static PropertyDescriptorCollection Of(IEnumerable source)
        {
            var view = source as CollectionView;
            if (view != null && view.SourceCollection != null)
                source = view.SourceCollection;

            var typedList = source as ITypedList;
            if (typedList != null)
                return typedList.GetItemProperties(null);

            var itemType = source.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0])
                .FirstOrDefault(t => t != typeof(object));
            if (itemType != null)
                return TypeDescriptor.GetProperties(itemType);

            var first = source.Cast<object>().FirstOrDefault();
            return first == null ? null : TypeDescriptor.GetProperties(first);
        }
    }
}
