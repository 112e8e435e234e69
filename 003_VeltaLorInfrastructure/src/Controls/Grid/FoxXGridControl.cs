/*
 * Extends the Xceed data grid with application behaviours: theme switching, localized flow
 * direction, a context menu of grid commands, auto-fit sizing and row highlighting during cell
 * selection. The constructor resolves the event aggregator and subscribes to theme changes, and
 * Dispose releases that subscription. Loaded applies the theme, records the group-by header state,
 * hooks localization and sort-description changes, and registers the grid with its nearest
 * FoxViewBase ancestor; Unloaded undoes those hooks. The menu model is created lazily through
 * MenuViewModel, or on right-button down, which merges the parent view's command items into it and
 * binds it to the ContextMenu. Static class handlers set hover tooltips on every Cell and the flow
 * direction of every ColumnChooserContextMenu in the process.
 */
namespace VeltaLor.Infrastructure.Controls.Grid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Prism.Events;

    using VeltaLor.Infrastructure.PrismExtensions;
    using VeltaLor.Infrastructure.Theming.Events;
    using VeltaLor.Infrastructure.Utilities;
    using VeltaLor.Infrastructure.DataStructures;
    using VeltaLor.Infrastructure.Controls.Grid.ContextMenu;

    using Xceed.Wpf.DataGrid;
    using Xceed.Wpf.DataGrid.Views;

    using ViewBase = Xceed.Wpf.DataGrid.Views.ViewBase;

    /// <summary>
    /// Implements IDisposable only to drop the theme-changed subscription. Unloaded does not remove
    /// that subscription, so owners must call Dispose to release it.
    /// </summary>
    public class FoxXGridControl : DataGridControl, IDisposable
    {       
        public ICommand F5Command { get; set; }
        public object F5CommandArg { get; set; }
        public ICommand F2Command { get; set; }
        public object F2CommandArg { get; set; }

        /// <summary>
        /// Checked by ColumnAutoFit. It starts true, so columns are fitted unless a caller turns it
        /// off.
        /// </summary>
        private bool _inAutoFitMode = true;

        /// <summary>
        /// Returns the value cached by the last SetGroupByHeaderStatus or ToggleGroupByHeader call.
        /// It does not scan FixedHeaders again.
        /// </summary>
        public bool GroupByHeaderExpanded
        {
            get
            {
                return _groupByHeaderExpanded;
            }
        }

        public bool InAutoFitMode
        {
            get
            {
                return _inAutoFitMode;
            }
            set
            {
                _inAutoFitMode = value;
            }
        }

        /// <summary>
        /// Read only while ConstructContextMenu builds the menu. When false, the auto-fit item (ID
        /// 103) is left out. A later change takes effect only when the menu is rebuilt, for example
        /// by ReconstructMenu after a localization change.
        /// </summary>
        private bool _allowAutoFitMenuCommand = true;

        public bool AllowAutoFitMenuCommand
        {
            get { return _allowAutoFitMenuCommand; }
            set { _allowAutoFitMenuCommand = value; }
        }

        /// <summary>
        /// Read only while ConstructContextMenu runs. When false, the selection-type entry (ID 105)
        /// and its Row and Cell children are left out.
        /// </summary>
        private bool _allowSetSelectionTypeCommand = true;

        public bool AllowSetSelectionTypeCommand
        {
            get { return _allowSetSelectionTypeCommand; }
            set { _allowSetSelectionTypeCommand = value; }
        }

        /// <summary>
        /// Read only while ConstructContextMenu runs. When false, the column stretch item (ID 104)
        /// is left out.
        /// </summary>
        private bool _allowColumnStretchCommand = true;

        public bool AllowColumnStretchCommand
        {
            get { return _allowColumnStretchCommand; }
            set { _allowColumnStretchCommand = value; }
        }

        /// <summary>
        /// Resolved once in the constructor and kept so Dispose can unsubscribe with the token it
        /// returned.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly SubscriptionToken _subscribtiontoken;

        /// <summary>
        /// Stays null until the MenuViewModel getter, BuildContextMenuItem or
        /// InitializeMenuViewModel creates it.
        /// </summary>
        private MenuViewModel _menuViewModel;

        /// <summary>
        /// The first read has side effects. It creates the model, replaces ContextMenu with a new
        /// empty menu, and fills the model through AddPredefinedItems.
        /// </summary>
        public MenuViewModel MenuViewModel
        {
            get
            {
                if (_menuViewModel == null)
                {
                    this.InitializeMenuViewModel();                   
                }

                return _menuViewModel;
            }
        }

        /// <summary>
        /// Holds the nearest FoxViewBase logical ancestor. AddGridToParentView sets it on load, and
        /// Unloaded clears it so the next load searches again.
        /// </summary>
        private FoxViewBase _parentView;

        /// <summary>
        /// OnItemsSourceChanged sets this back to true whenever AutoCreateColumns is on.
        /// </summary>
        public bool RunAutoFit
        {
            get { return _runAutoFit; }
            set { _runAutoFit = value; }
        }

        bool _runAutoFit = true;

        public FoxXGridControl()
        {

            // Theme, localization and sort hooks are attached on Loaded rather than here, so
            // Unloaded can detach them and a later load can attach them again.
            this.Loaded += new RoutedEventHandler(FoxXGridControl_Loaded);
            this.Unloaded += new RoutedEventHandler(FoxXGridControl_Unloaded);

            // Turns off the grid's built-in refresh command for this instance.
            this.IsRefreshCommandEnabled = false;

            // BeginEdit is a static command shared by all Xceed grids. Clearing its input gestures
            // therefore removes its key bindings for every grid in the application, and this runs
            // again each time a grid is constructed.
            Xceed.Wpf.DataGrid.DataGridCommands.BeginEdit.InputGestures.Clear();


            // Resolved from the shared container during construction, so InfrastructureFacade must
            // be initialized before any grid is created.
            _eventAggregator = InfrastructureFacade.Instance.Container.Resolve<IEventAggregator>();

            // The handler runs on the UI thread. It points the View's Theme at the ThreeDViewTheme
            // resource for CardflowView3D and at GridTheme for any other view. Resource references
            // pick up whatever dictionary currently holds those keys. A null View is skipped.
            _subscribtiontoken = _eventAggregator.GetEvent<ApplicationThemeChangedEvent>().Subscribe(a =>
             {
                 if (View != null)
                 {
                     if (View.GetType().Equals(typeof(CardflowView3D)))
                     {
                         this.Dispatcher.Invoke(() =>
                        {
                            if (View.GetType().Equals(typeof(CardflowView3D)))
                             {
                                 View.SetResourceReference(ViewBase.ThemeProperty, "ThreeDViewTheme");
                             }
                        });
                     }
                     else
                         View.SetResourceReference(ViewBase.ThemeProperty, "GridTheme");
                 }
             }, ThreadOption.UIThread);



            // The binding's Source is the FlowDirection value read at this moment, not a path, so
            // it does not follow later changes by itself. Localization_PropertyChanged rebinds it
            // each time the localization changes.
            SetBinding(FlowDirectionProperty, new Binding()
            {
                Source = InfrastructureFacade.Instance.Localization.FlowDirection
            });
        }

        /// <summary>
        /// Registers this grid once in the parent view's ViewGrids list. It returns at once if a
        /// parent is already recorded. When there is no FoxViewBase ancestor, _parentView stays
        /// null and the next Loaded tries again.
        /// </summary>
        private void AddGridToParentView()
        {
            if (_parentView != null)
                return;

            _parentView = this.FindLogicalAnchestor<FoxViewBase>();

            if (_parentView != null)
            {
                // Unloaded clears _parentView, so a reloaded grid searches again. The Contains
                // check stops that second search from adding the grid to the list twice.
                if (!_parentView.ViewGrids.Contains(this))
                {
                    _parentView.ViewGrids.Add(this);
                }
            }
        }

        /// <summary>
        /// Runs on every right-button down. With no parent view, or a parent that has no command
        /// items, it makes sure a model exists and binds the menu to it. Otherwise it removes grid
        /// items whose IDs match the parent's command items and then adds the parent items again,
        /// so repeated right-clicks do not pile up duplicates.
        /// </summary>
        public void BuildContextMenuItem()
        {
            if (_parentView == null || _parentView.Model.CommandMenuItems.Count.Equals(0))
            {
                // The SaveOrdersGridCo grid rebuilds its model on every call, because its items
                // depend on the status of the selected row. Other grids build the model only once.
                if (this.Name == "SaveOrdersGridCo")
                {
                    this.InitializeMenuViewModel();
                }
                else if (_menuViewModel == null)
                {
                    this.InitializeMenuViewModel();
                }

                // The binding must be set again here, because creating the model also assigns a
                // new ContextMenu that has no ItemsSource.
                this.ContextMenu.SetBinding(ItemsControl.ItemsSourceProperty, new Binding()
                {
                    Source = this.MenuViewModel.Items
                });
            }
            else
            {
                // For each parent command item, finds the first grid menu item with the same ID
                // and removes it. For example, parent items 200 and 201 added by the previous
                // right-click are both found and taken out before being added again.
                foreach (DataItem itemToRemove in _parentView.Model.CommandMenuItems.Select(cmdMenuItem => this.MenuViewModel.Items.FirstOrDefault(d => d.ID == cmdMenuItem.ID)).Where(item => item != null))
                {
                    this.MenuViewModel.Items.Remove(itemToRemove);
                }

                if (!_parentView.IsDefaultCommandMenuItemsFirst)
                {
                    // Places the parent's command items after the predefined grid items.
                    this.MenuViewModel.Items.Append(_parentView.Model.CommandMenuItems);
                }
                else
                {
                    // Inserting at index 0 from the last item backward keeps the parent items in
                    // their original order at the top. For items A, B and C, inserting C, then B,
                    // then A gives A, B, C, followed by the predefined items.
                    for (int i = _parentView.Model.CommandMenuItems.Count - 1; i >= 0; i--)
                    {
                        this.MenuViewModel.Items.Insert(0, _parentView.Model.CommandMenuItems[i]);
                    }
                }

                this.ContextMenu.SetBinding(ItemsControl.ItemsSourceProperty, new Binding()
                {
                    Source = this.MenuViewModel.Items
                });
            }
        }

        /// <summary>
        /// Handles changes to the grid's SortDescriptions. It acts only when ItemsSource's runtime
        /// type name is FoxBindingList`1; any other source, or no source, is ignored.
        /// </summary>
        private void col_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.ItemsSource == null)
            {
                return;
            }
            else
            {
                if (this.ItemsSource.GetType().Name != "FoxBindingList`1")
                {
                    return;
                }
            }

            this.UpdateSorting();
        }

        /// <summary>
        /// Writes the field name of each sorted column into the source's ResortField property by
        /// reflection, so the source type must expose a writable ResortField. When several columns
        /// are sorted, each is written in column order, so the last sorted column's field is the
        /// one left set.
        /// </summary>
        private void UpdateSorting()
        {
            if (this.ItemsSource == null)
            {
                return;
            }
            else
            {
                if (this.ItemsSource.GetType().Name != "FoxBindingList`1")
                {
                    return;
                }


            }

            foreach (Column column in this.Columns)
            {
                if (column.SortDirection != SortDirection.None)
                {
                    string fieldName = column.FieldName;
                    // Nested field paths are cut to their last segment. For
                    // "Symbol.Market.ShortName", the last dot is at index 13, so the substring
                    // starts at 14 and takes 9 characters, giving "ShortName".
                    if (fieldName.Contains("."))
                    {
                        fieldName = fieldName.Substring(fieldName.LastIndexOf(".") + 1,
                            fieldName.Length - (fieldName.LastIndexOf(".") + 1));
                    }
                    this.ItemsSource.GetType().GetProperty("ResortField").SetValue(this.ItemsSource, fieldName, null);
                }
            }
        }

        /// <summary>
        /// Runs after XAML initialization, when View and PrintView have been assigned. It hides the
        /// row selector pane and the fixed-column splitter, turns on alternating row styles, and
        /// then adds the grid's style resources.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (this.View is TableView)
            {
                ((TableView)this.View).ShowRowSelectorPane = false;
                ((TableView)this.View).ShowFixedColumnSplitter = false;
                ((TableView)this.View).IsAlternatingRowStyleEnabled = true;
            }
            else if (this.View is TableflowView)
            {
                ((TableView)this.View).ShowRowSelectorPane = false;
                ((TableView)this.View).ShowFixedColumnSplitter = false;
                ((TableView)this.View).IsAlternatingRowStyleEnabled = true;
            }

            // Resources.Add throws if the same type key is already present, so this must run only
            // once per instance.
            this.AddXceedGridGeneralCustomizedResources();
        }

        /// <summary>
        /// Cached value returned by GroupByHeaderExpanded.
        /// </summary>
        private bool _groupByHeaderExpanded;

        /// <summary>
        /// The row whose cells OnSelectionChanged last restyled. The next selection change resets
        /// that row to transparent.
        /// </summary>
        private DataRow PreviousSelectedRow;

        /// <summary>
        /// Scans View.FixedHeaders for a group-by control and caches whether one was found. Returns
        /// immediately in the designer. If View or FixedHeaders is null, the cached value is left
        /// unchanged.
        /// </summary>
        public void SetGroupByHeaderStatus()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            var i = 0;
            int headerIndex = -1;

            if (this.View != null)
            {
                if (this.View.FixedHeaders != null)
                {
                    foreach (DataTemplate template in this.View.FixedHeaders)
                    {
                        try
                        {
                            // A template matches if its DataType is HierarchicalGroupByControl, or
                            // if instantiating it with LoadContent produces one. Any exception
                            // from loading is reported, and the scan moves on to the next
                            // template.
                            if (template.DataType == typeof(HierarchicalGroupByControl) || template.LoadContent() is HierarchicalGroupByControl)
                            {
                                headerIndex = i;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            InfrastructureFacade.Instance.HandleException(ex);
                        }

                        i++;
                    }

                    // headerIndex is still -1 only when no template matched.
                    _groupByHeaderExpanded = !(headerIndex == -1);
                }
            }
        }

        /// <summary>
        /// Adds style resources built in code. Group headers get content presenters at least 25
        /// units tall, and column header cells center their content. When a PrintView is set, a
        /// progress-window template is also built.
        /// </summary>
        private void AddXceedGridGeneralCustomizedResources()
        {
            Style contentStyle = new Style(typeof(ContentPresenter));
            contentStyle.Setters.Add(new Setter
            {
                Property = MinHeightProperty,
                Value = 25.0
            });

            Style g = new Style(typeof(GroupHeaderControl));
            // The ContentPresenter style is placed inside the group header style's resources, so
            // it reaches only presenters within group headers, not every presenter in the grid.
            g.Resources.Add(typeof(ContentPresenter), contentStyle);
            this.Resources.Add(typeof(GroupHeaderControl), g);

            Style s = new Style(typeof(ColumnManagerCell));
            s.Setters.Add(new Setter { Property = HorizontalContentAlignmentProperty, Value = HorizontalAlignment.Center });
            this.Resources.Add(typeof(ColumnManagerCell), s);

            if (this.PrintView != null)
            {
                // The template shows, from top to bottom, the Description, a 0–100 bar bound
                // one-way to PercentCompleted, and a Cancel button, each with a 4-unit margin.
                // Both bindings resolve against the data context that the progress window
                // supplies.
                DataTemplate dt = new DataTemplate();
                Thickness t = new Thickness(4);

                FrameworkElementFactory sp = new FrameworkElementFactory(typeof(StackPanel));
                sp.SetValue(MarginProperty, t);

                FrameworkElementFactory cp = new FrameworkElementFactory(typeof(ContentPresenter));
                cp.SetValue(MarginProperty, t);
                cp.SetBinding(ContentPresenter.ContentProperty, new Binding("Description"));


                FrameworkElementFactory pg = new FrameworkElementFactory(typeof(ProgressBar));
                pg.SetValue(MarginProperty, t);
                pg.SetValue(HeightProperty, 24d);
                pg.SetValue(ProgressBar.MinimumProperty, (double)0);
                pg.SetValue(ProgressBar.MaximumProperty, (double)100);
                pg.SetBinding(ProgressBar.ValueProperty, new Binding()
                {
                    Path = new PropertyPath("PercentCompleted"),
                    Mode = BindingMode.OneWay
                });


                FrameworkElementFactory btn = new FrameworkElementFactory(typeof(Button));
                btn.SetValue(MarginProperty, t);
                btn.SetValue(ContentControl.ContentProperty, "Cancel");
                // IsCancel makes the Escape key activate this button.
                btn.SetValue(Button.IsCancelProperty, true);

                sp.AppendChild(cp);
                sp.AppendChild(pg);
                sp.AppendChild(btn);

                dt.VisualTree = sp;

                this.PrintView.ProgressWindowContentTemplate = dt;
            }
        }

        /// <summary>
        /// Registers class handlers once per process. They run for every Cell and every
        /// ColumnChooserContextMenu, not only those inside this grid type.
        /// </summary>
        static FoxXGridControl()
        {
            EventManager.RegisterClassHandler(typeof(Cell), UIElement.MouseEnterEvent, new RoutedEventHandler(OnCellMouseEnter));
            EventManager.RegisterClassHandler(typeof(ColumnChooserContextMenu), System.Windows.Controls.ContextMenu.OpenedEvent, new RoutedEventHandler(OnColumnChooserContextMenuOpening));
        }

        /// <summary>
        /// Replaces any existing model and, through AddPredefinedItems, the ContextMenu as well.
        /// Any menu binding to the older model must be set again.
        /// </summary>
        private void InitializeMenuViewModel()
        {
            _menuViewModel = new MenuViewModel();
            this.AddPredefinedItems();
        }

        /// <summary>
        /// Removes the group-by header if one is present; otherwise inserts a new one. It updates
        /// the cached flag either way and uses the same match test as SetGroupByHeaderStatus. View
        /// and FixedHeaders must be non-null before calling.
        /// </summary>
        public void ToggleGroupByHeader()
        {
            var i = 0;
            int headerIndex = -1;
            foreach (DataTemplate template in View.FixedHeaders)
            {
                try
                {
                    if (template.DataType == typeof(HierarchicalGroupByControl) || template.LoadContent() is HierarchicalGroupByControl)
                    {
                        headerIndex = i;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }

                i++;
            }

            if (headerIndex != -1)
            {
                View.FixedHeaders.RemoveAt(headerIndex);
                _groupByHeaderExpanded = false;
                return;
            }

            // The new template creates a HierarchicalGroupByControl whose empty-state content is
            // bound to GroupHeader. Because its DataType is set, the next scan matches it without
            // loading content.
            FrameworkElementFactory controlTemplate = new FrameworkElementFactory(typeof(HierarchicalGroupByControl));
            Binding grpHeaderBinding = new Binding("GroupHeader");
            controlTemplate.SetValue(HierarchicalGroupByControl.NoGroupContentProperty, grpHeaderBinding);
            DataTemplate groupByTemplate = new DataTemplate(typeof(HierarchicalGroupByControl)) { VisualTree = controlTemplate };

            // Index 0 puts the group-by header above any other fixed headers.
            View.FixedHeaders.Insert(0, groupByTemplate);
            _groupByHeaderExpanded = true;
        }

        /// <summary>
        /// In cell selection mode, highlights the row of the current cell. It first clears the
        /// styling on the row highlighted before. Then, if no item is selected, it selects the
        /// current row's item and recolors that row's other cells.
        /// </summary>
        protected override void OnSelectionChanged(DataGridSelectionChangedEventArgs e)
        {            
            if (PreviousSelectedRow != null)
            {
                ChangeRowSelectionBackground(null, PreviousSelectedRow);
            }

            // In row mode, the grid's own row selection shows the row, so no row is tracked.
            if (SelectionUnit == SelectionUnit.Row)
            {
                PreviousSelectedRow = null;
            }

            if (this.SelectedItem == null && SelectionUnit == SelectionUnit.Cell)
            {
                PreviousSelectedRow = null;
                // Reads the current index from the first selection info, so e.SelectionInfos must
                // have at least one entry whenever this branch runs.
                var curIndex = e.SelectionInfos[0].DataGridContext.CurrentItemIndex;
                
                var newRow = GetContainerFromIndex(curIndex) as DataRow;
                PreviousSelectedRow = newRow;

                if (newRow != null)
                {
                    var curcell = newRow.Cells[CurrentColumn.Index];
                    if (curcell is DataCell)
                    {
                        DataCell celltoSelect = curcell as DataCell;






                        // Acts only when fewer than two items are selected, so a multi-selection
                        // is left untouched.
                        if (SelectedItems.Count < 2)
                        {
                            var item = GetItemFromContainer(celltoSelect.ParentRow);
                            if (item != null)
                            {
                                // Makes the row's item the selected item while the cell stays
                                // current, then colors the row's other cells.
                                SelectedItem = item;
                                ChangeRowSelectionBackground(celltoSelect, newRow);
                            }
                        }
                    }
                }
            }

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Gives every cell of the row except currentCell one shared new style, which replaces any
        /// style those cells had. A null currentCell means a transparent background; this is how a
        /// previous highlight is cleared. Otherwise the row's background is used, or the grid's
        /// background when the row is transparent.
        /// </summary>
        public void ChangeRowSelectionBackground(DataCell currentCell, DataRow row)
        {
            Style style = new Style(typeof(DataCell));

            if (currentCell == null)
            {
                style.Setters.Add(new Setter { Property = System.Windows.Controls.Control.BackgroundProperty, Value = Brushes.Transparent });
            }
            else
            {
                // Compares by reference with the shared Brushes.Transparent. A different brush
                // instance that is also transparent takes the else branch.
                if (row.Background == Brushes.Transparent)
                {
                    style.Setters.Add(new Setter { Property = System.Windows.Controls.Control.BackgroundProperty, Value = this.Background });
                }
                else
                {
                    style.Setters.Add(new Setter { Property = System.Windows.Controls.Control.BackgroundProperty, Value = row.Background });
                }
            }

            foreach (var item in row.Cells)
            {
                if (item != currentCell)
                    item.Style = style;
            }
        }

        /// <summary>
        /// Builds or merges the menu items when the right button goes down, so the menu is ready
        /// before it opens. The base handler is not called.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            this.BuildContextMenuItem();
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element. At each Xceed DataCell it passes, it
        /// focuses that cell and, when fewer than two items are selected, makes the cell's item the
        /// selected item. The walk stops at a standard WPF DataGridCell or DataGridColumnHeader, or
        /// at the root.
        /// </summary>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while ((dep != null) && !(dep is System.Windows.Controls.DataGridCell) && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
            {
                dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);
                // The test is applied to each parent, so the clicked element itself is never
                // checked.
                if (dep is DataCell)
                {
                    DataCell cell = dep as DataCell;
                    if (this.SelectionUnit == SelectionUnit.Cell)
                    {
                        if (this.SelectedItems.Count < 2)
                        {
                            cell.Focus();
                            object item = GetItemFromContainer(cell.ParentRow);

                            // If the row gives no item, the cell itself is tried as the container.
                            if (item == null)
                            {
                                item = GetItemFromContainer(cell);
                            }

                            if (item != null)
                            {
                                SelectedItem = item;
                            }
                        }
                    }
                    else
                    {
                        if (this.SelectedItems.Count < 2)
                        {
                            cell.Focus();
                            object item = GetItemFromContainer(cell.ParentRow);

                            if (item == null)
                            {
                                item = GetItemFromContainer(cell);
                            }

                            if (item != null)
                            {
                                SelectedItem = item;
                            }
                        }
                    }
                }
            }
            base.OnMouseRightButtonUp(e);
        }

        /// <summary>
        /// With StaysOpen false, the menu closes when it loses focus. The base handler is not
        /// called.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                this.ContextMenu.StaysOpen = false;
            }
        }

        /// <summary>
        /// On each load, registers the implicit DataItem template, applies the theme for the
        /// current view type, refreshes the group-by flag, hooks localization and sort events, and
        /// joins the parent view.
        /// </summary>
        private void FoxXGridControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The DataTemplateKey makes the hdt resource the implicit template for DataItem
            // content within this grid's resource scope.
            this.Resources[new DataTemplateKey(typeof(DataItem))] = InfrastructureFacade.Instance.GetResource("hdt");
            if (View.GetType().Equals(typeof(CardflowView3D)))
            {
                View.SetResourceReference(ViewBase.ThemeProperty, "ThreeDViewTheme");
            }
            else
                View.SetResourceReference(ViewBase.ThemeProperty, "GridTheme");

            // Refreshes the cached group-by flag from the headers the view now has.
            this.SetGroupByHeaderStatus();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Removing the handler before adding it keeps a grid that loads more than once
                // from subscribing twice.
                InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
                InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;

                ((INotifyCollectionChanged)Items.SortDescriptions).CollectionChanged += col_CollectionChanged;
            }

            AddGridToParentView();
        }

        /// <summary>
        /// Detaches the localization and sort handlers and forgets the parent view. Nothing is done
        /// in the designer. The theme subscription remains until Dispose.
        /// </summary>
        private void FoxXGridControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
            ((INotifyCollectionChanged)Items.SortDescriptions).CollectionChanged -= col_CollectionChanged;

            _parentView = null;
        }

        /// <summary>
        /// Binds the grid and its menu to the new FlowDirection value and rebuilds the menu so item
        /// names come from the new language. It then raises a Name change on every item so bound
        /// text refreshes.
        /// </summary>
        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SetBinding(FlowDirectionProperty, new Binding()
            {
                Source = InfrastructureFacade.Instance.Localization.FlowDirection
            });

            if (this.ContextMenu != null)
            {
                this.ContextMenu.SetBinding(FlowDirectionProperty, new Binding()
                {
                    Source = InfrastructureFacade.Instance.Localization.FlowDirection
                });
            }

            // ReconstructMenu does nothing until a menu model exists.
            this.ReconstructMenu();

            // The MenuViewModel getter creates the model when it is null, so the loop runs on
            // every localization change.
            if (this.MenuViewModel != null && this.MenuViewModel.Items != null)
            {
                foreach (var item in this.MenuViewModel.Items)
                {
                    item.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Always assigns a fresh ContextMenu, then fills the model. The SaveOrdersGridCo grid gets
        /// status-based order actions; any other grid gets the standard items.
        /// </summary>
        private void AddPredefinedItems()
        {
            this.ContextMenu = new System.Windows.Controls.ContextMenu();
            if (this.Name == "SaveOrdersGridCo")
            {                
                this.ConstructCoBasketContextMenu();
                return;
            }
            this.ConstructContextMenu();
        }

        public void AutoFit()
        {
            // Columns are fitted first, then row heights are set from the font.
            this.ColumnAutoFit();
            this.RowAutoFit();
        }

        /// <summary>
        /// Measures one line of sample text, chosen by the IsEnglish flag, in the grid's font. Row
        /// height is that height plus 6, so a 16-unit line gives 22-unit rows. TableflowView
        /// applies the height to all rows through ContainerHeight. TableView sets it on each
        /// realized DataRow, so rows without a container keep their old height.
        /// </summary>
        public void RowAutoFit()
        {
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);

            FormattedText formattedText = new FormattedText(
                InfrastructureFacade.Instance.Localization.IsEnglish ? "SAMPLE123" : "ااتجربة123",
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                typeface,
                this.FontSize,
                Brushes.Black);

            if (this.View is TableflowView)
            {
                (this.View as TableflowView).ContainerHeight = formattedText.Height + 6;
            }
            else if (this.View is TableView)
            {
                foreach (DataRow row in this.Items.Cast<object>().Where(item => item != null).Select(item => this.GetContainerFromItem(item)).OfType<DataRow>())
                {
                    row.Height = formattedText.Height + 6;
                }
            }
        }

        /// <summary>
        /// Does nothing when InAutoFitMode is false. Each column whose fitted width is positive
        /// gets that width plus 2, so 118 becomes 120. Columns reporting 0 or less keep their
        /// width. Any exception silently ends the loop, leaving earlier columns resized and later
        /// ones unchanged.
        /// </summary>
        private void ColumnAutoFit()
        {
            try
            {
                if (this.InAutoFitMode)
                {
                    foreach (ColumnBase col in this.Columns)
                    {                        
                        double fittedWidth = col.GetFittedWidth();
                        if (fittedWidth > 0)
                        {
                            col.Width = fittedWidth + 2;
                        }
                    }
                }
            }
            catch { }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // When a new source is set with auto-created columns, RunAutoFit is turned back on.
            if (this.AutoCreateColumns == true)
            {
                this._runAutoFit = true;
            }
        }

        /// <summary>
        /// Adds order actions that depend on the selected item's status. The status is read by
        /// reflection from its itemStatus string property and upper-cased, so "e" becomes "E" and
        /// adds Activate, SendNow, Duplicate and Delete. Nothing is added without a model or a
        /// selected item, or for an unknown status. A null itemStatus throws.
        /// </summary>
        private void ConstructCoBasketContextMenu()
        {
            if (_menuViewModel != null)
            {
                if (this.SelectedItem != null)
                {
                    string status = ((string)this.SelectedItem.GetType().GetProperty("itemStatus").GetValue(this.SelectedItem, null)).ToUpper();
                    switch (status)
                    {
                        case "A":
                            {
                                AttachEventToCoMenue("SendNow", "A");
                                AttachEventToCoMenue("Modify", "A");
                                AttachEventToCoMenue("Duplicate", "A");
                                AttachEventToCoMenue("Suspended", "A");
                                AttachEventToCoMenue("Delete", "A");
                                break;
                            }
                        case "S":
                            {
                                AttachEventToCoMenue("Activate", "S");
                                AttachEventToCoMenue("SendNow", "S");
                                AttachEventToCoMenue("Modify", "S");
                                AttachEventToCoMenue("Duplicate", "S");
                                AttachEventToCoMenue("Delete", "S");
                                break;
                            }
                        case "E":
                            {
                                AttachEventToCoMenue("Activate", "E");
                                AttachEventToCoMenue("SendNow", "E");
                                AttachEventToCoMenue("Duplicate", "E");
                                AttachEventToCoMenue("Delete", "E");
                                break;
                            }
                        case "P":
                            {
                                AttachEventToCoMenue("Duplicate", "P");
                                AttachEventToCoMenue("Delete", "P");
                                break;
                            }
                        case "F":
                            {
                                AttachEventToCoMenue("Activate", "F");
                                AttachEventToCoMenue("Duplicate", "F");
                                AttachEventToCoMenue("Delete", "F");
                                break;
                            }
                        case "I":
                            {
                                AttachEventToCoMenue("Activate", "I");
                                AttachEventToCoMenue("SendNow", "I");
                                AttachEventToCoMenue("Modify", "I");
                                AttachEventToCoMenue("Duplicate", "I");
                                AttachEventToCoMenue("Delete", "I");
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the command chosen by the most recent AttachEventToCoMenue call.
        /// </summary>
        private ICommand Cocommand { get; set; }

        /// <summary>
        /// Chooses the model command for EvtName and appends an item named from the resource keyed
        /// by EvtName, with the grid as its parameter. Every order action shares ID 108. An
        /// unrecognized EvtName reuses the command from the previous call.
        /// </summary>
        private void AttachEventToCoMenue(string EvtName, string State)
        {
            switch (EvtName)
            {
                case "Activate":
                    this.Cocommand = _menuViewModel.ActivateOrder;
                    break;
                case "SendNow":
                    this.Cocommand = _menuViewModel.SendNow;
                    break;
                case "Suspended":
                    this.Cocommand = _menuViewModel.SuspendOrder;
                    break;
                case "Modify":
                    this.Cocommand = _menuViewModel.ModifyOrder;
                    break;
                case "Delete":
                    this.Cocommand = _menuViewModel.DeleteOrder;
                    break;
                case "Duplicate":
                    this.Cocommand = _menuViewModel.DuplicateOrder;
                    break;
            }

            DataItem preItem = new DataItem()
            {
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", EvtName),
                ID = 108,
                IsCheckable = false,
                IsChecked = false,
                Command = Cocommand
            };
            preItem.CommandParameter = this;
            // Each call overwrites StateName. All calls for one status pass the same letter, so
            // StateName ends up as that status code.
            _menuViewModel.StateName = State;
            _menuViewModel.Items.Add(preItem);
        }

        /// <summary>
        /// Adds the standard items in a fixed order with IDs 100 to 107: Print, Copy and Export to
        /// Excel, followed by the optional auto-fit, stretch and selection-type entries controlled
        /// by the Allow flags. Names come from the resource table when the menu is built, so a
        /// language change needs a rebuild to update them.
        /// </summary>
        private void ConstructContextMenu()
        {
            if (_menuViewModel != null)
            {
                DataItem preItem = new DataItem()
                {
                    Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Print"),
                    ID = 100,
                    IsCheckable = false,
                    IsChecked = false,
                    Command = _menuViewModel.PrintGrid
                };

                // Each item gets its own new Image, because a WPF element can have only one
                // parent.
                var icon = new System.Windows.Controls.Image();
                icon.Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridPrintIcon");

                preItem.Icon = icon;

                preItem.CommandParameter = this;

                _menuViewModel.Items.Add(preItem);

                preItem = new DataItem()
                {
                    Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Copy"),
                    ID = 101,
                    IsCheckable = false,
                    IsChecked = false,
                    Command = _menuViewModel.Copy
                };

                icon = new System.Windows.Controls.Image { Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridCopyIcon") };

                preItem.Icon = icon;

                preItem.CommandParameter = this;

                _menuViewModel.Items.Add(preItem);

                preItem = new DataItem()
                {
                    Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "ExportToExcel"),
                    ID = 102,
                    IsCheckable = false,
                    IsChecked = false,
                    Command = _menuViewModel.ExportToExcel                    
                };

                icon = new System.Windows.Controls.Image();
                icon.Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridExcelIcon");

                preItem.Icon = icon;

                preItem.CommandParameter = this;

                _menuViewModel.Items.Add(preItem);

                if (this._allowAutoFitMenuCommand)
                {
                    preItem = new DataItem()
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "GridAutoFit"),
                        ID = 103,
                        IsCheckable = false,
                        IsChecked = false,
                        Command = _menuViewModel.GridAutoFit                        
                    };

                    icon = new System.Windows.Controls.Image();
                    icon.Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridAutoFitIcon");

                    preItem.Icon = icon;

                    preItem.CommandParameter = this;

                    _menuViewModel.Items.Add(preItem);

                }

                if (this._allowColumnStretchCommand)
                {
                    // The stretch item has no icon and sets its CommandParameter inside the
                    // initializer.
                    preItem = new DataItem()
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "SetStretchMode"),
                        ID = 104,
                        IsCheckable = false,
                        IsChecked = false,
                        Command = _menuViewModel.SetGridColumnStretchMode,
                        CommandParameter = this
                    };

                    _menuViewModel.Items.Add(preItem);
                }

                if (this._allowSetSelectionTypeCommand)
                {
                    preItem = new DataItem()
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "SetSelectionType"),
                        ID = 105,
                        IsCheckable = false,
                        IsChecked = false
                    };

                    // Row and Cell are checkable children of the selection-type entry; Row starts
                    // checked and Cell unchecked. Each child's SelectionTypeArg holds the parent
                    // entry, the child itself, its SelectionUnit and this grid, so the shared
                    // SetSelectionType command receives all four.
                    DataItem subItem = new DataItem()
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Row"),
                        ID = 106,
                        IsCheckable = true,
                        IsChecked = true,
                        Command = _menuViewModel.SetSelectionType
                    };

                    icon = new System.Windows.Controls.Image { Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridRowIcon") };

                    subItem.Icon = icon;

                    subItem.CommandParameter = new SelectionTypeArg()
                    {
                        ParentItem = preItem,
                        SelectedItem = subItem,
                        SelectionType = SelectionUnit.Row,
                        Grid = this
                    };

                    preItem.Children = new DataItemCollection();
                    preItem.Children.Add(subItem);

                    subItem = new DataItem()
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Cell"),
                        ID = 107,
                        IsCheckable = true,
                        Command = _menuViewModel.SetSelectionType
                    };

                    icon = new System.Windows.Controls.Image { Source = (ImageSource)InfrastructureFacade.Instance.GetResource("FoxX_GridCellIcon") };

                    subItem.Icon = icon;

                    subItem.CommandParameter = new SelectionTypeArg()
                    {
                        ParentItem = preItem,
                        SelectedItem = subItem,
                        SelectionType = SelectionUnit.Cell,
                        Grid = this
                    };

                    preItem.Children.Add(subItem);

                    _menuViewModel.Items.Add(preItem);

                    
                }
            }
        }

        /// <summary>
        /// Swaps in an empty item collection on the same model and fills it again.
        /// AddPredefinedItems also creates a new ContextMenu, whose ItemsSource stays unbound until
        /// BuildContextMenuItem runs again.
        /// </summary>
        private void ReconstructMenu()
        {
            if (_menuViewModel != null)
            {
                _menuViewModel.Items = new DataItemCollection();
                this.AddPredefinedItems();
            }
        }

        /// <summary>
        /// Sets tooltips on hover. A header cell shows its content only when it is narrower than
        /// its fitted width. A data cell in an identifier or short-name column shows the row's
        /// matching full-name cell when that column exists. Any other data cell shows its text only
        /// when truncated; otherwise its tooltip is cleared.
        /// </summary>
        private static void OnCellMouseEnter(object sender, RoutedEventArgs e)
        {
            var cell = e.Source as Cell;
            if (cell == null) return;

            var w = cell.GetFittedWidth();
            if (cell is ColumnManagerCell)
            {
                var colHeader = (ColumnManagerCell)cell;
                if (cell.Width < w && cell.Content != null)
                {
                    // For example, a header 60 wide whose fitted width is 95 shows its full text
                    // as a tooltip.
                    colHeader.ToolTip = colHeader.Content.ToString();

                }
                else
                    colHeader.ToolTip = null;
            }
            else if (cell is DataCell)
            {
                // The "id" test ignores case, so Id and ID both qualify. It also requires both
                // ShortName and FullName cells in the row. The remaining field names are matched
                // exactly.
                if (cell.FieldName.ToLower().Equals("id") && cell.ParentRow != null && cell.ParentRow.Cells != null && cell.ParentRow.Cells["ShortName"] != null && cell.ParentRow.Cells["FullName"] != null)
                {
                    // The tooltip is set to the full-name cell's content object, not to a string
                    // made from it.
                    cell.ToolTip = cell.ParentRow.Cells["FullName"].Content;
                }
                else if (cell.FieldName.Equals("Symbol.ID") && cell.ParentRow != null && cell.ParentRow.Cells != null && cell.ParentRow.Cells["Symbol.FullName"] != null)
                {
                    cell.ToolTip = cell.ParentRow.Cells["Symbol.FullName"].Content;
                }
                else if (cell.FieldName.Equals("ShortName") && cell.ParentRow != null && cell.ParentRow.Cells != null && cell.ParentRow.Cells["FullName"] != null)
                {
                    cell.ToolTip = cell.ParentRow.Cells["FullName"].Content;
                }                
                else if (cell.FieldName.Equals("Symbol.Market.ShortName") && cell.ParentRow != null && cell.ParentRow.Cells != null && cell.ParentRow.Cells["Symbol.Market.FullName"] != null)
                {
                    cell.ToolTip = cell.ParentRow.Cells["Symbol.Market.FullName"].Content;
                }
                else if (cell.FieldName.Equals("Market.ShortName") && cell.ParentRow != null && cell.ParentRow.Cells != null && cell.ParentRow.Cells["Market.FullName"] != null)
                {
                    cell.ToolTip = cell.ParentRow.Cells["Market.FullName"].Content;
                }
                else if (cell.Width < w && cell.Content != null)
                {
                    cell.ToolTip = cell.Content.ToString();

                }
                else
                    cell.ToolTip = null;
            }
        }

        /// <summary>
        /// Rebinds the menu each time it opens, so a column chooser opened after a language change
        /// uses the current FlowDirection value. Events from anything other than a
        /// ColumnChooserContextMenu are ignored.
        /// </summary>
        private static void OnColumnChooserContextMenuOpening(object sender, RoutedEventArgs e)
        {
            var columnChooserContextMenu = e.Source as ColumnChooserContextMenu;
            if (columnChooserContextMenu == null)
            {
                return;
            }

            columnChooserContextMenu.SetBinding(FlowDirectionProperty, new Binding()
            {
                Source = InfrastructureFacade.Instance.Localization.FlowDirection
            });
        }

        #region IDisposable Members

        /// <summary>
        /// Whether the item's detail rows are shown (top-level items).
        /// </summary>
        public bool AreDetailsExpanded(object item)
        {
            return CurrentContext.AreDetailsExpanded(item);
        }

        /// <summary>
        /// Forwards to CurrentContext, as AreDetailsExpanded does.
        /// </summary>
        public void ExpandDetails(object item)
        {
            CurrentContext.ExpandDetails(item);
        }

        /// <summary>
        /// Forwards to CurrentContext, as ExpandDetails does.
        /// </summary>
        public void CollapseDetails(object item)
        {
            CurrentContext.CollapseDetails(item);
        }

        /// <summary>
        /// Removes only the theme-changed subscription from the constructor. The localization and
        /// sort handlers are managed by Loaded and Unloaded.
        /// </summary>
        public void Dispose()
        {
            _eventAggregator.GetEvent<ApplicationThemeChangedEvent>().Unsubscribe(_subscribtiontoken);
        }

        #endregion
    }
}
