/*
 * Code-behind for a market depth screen that shows bids and offers in two Xceed data grids bound
 * to a MarketDepthViewModel. The constructor links view and view model both ways: the view model
 * gets references to this view, and the view model becomes the DataContext. It then optionally
 * preselects a symbol and hooks mouse, context menu and keyboard command handlers. Clicks on
 * either grid record in the view model which side was clicked, and double-clicking a cell starts
 * an order entry: a buy from the offer grid, a sell from the bid grid. The offer grid's vertical
 * position is kept equal to the bid grid's by handlers attached lazily on mouse down and on symbol
 * commit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.MarketDepthModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Controls.Grid;
using System.Windows.Controls.Primitives;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using Microsoft.Practices.Unity;
using VeltaLor.WindowsManagerServiceFacade;
using System.Windows.Automation;
using Xceed.Wpf.DataGrid.Converters;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using System.Windows.Interop;

using Microsoft.Practices.Prism.Unity.Utility;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.TradingModelInfrastructure;
using VeltaLor.LogInInfrastructure.Services;

using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;

namespace VeltaLor.FoxX.MarketDepthModule.Views
{
    /// <summary>
    /// Interaction logic for MarketDepthView.xaml
    /// </summary>
    public partial class MarketDepthView : FoxViewBase
    {
        #region members

        public const string FunctionCode = "FOXX10210";

        private readonly DelegateCommand<Object> _filterCommand;     
        private readonly MarketDepthViewModel _viewModel;
        private DelegateCommand<Object> _settingsCommand;
        
        #endregion members

        #region ctor
        //constructor
        public MarketDepthView(MarketDepthViewModel viewModel,Symbol si)
        {
            // The grid views can only be configured after InitializeComponent has created the
            // grids. For both grids, deferred loading is switched off and the row fade and
            // scrolling animations are set to zero, so rows show at once and scrolling jumps
            // straight to its target.
            InitializeComponent();
            TableflowView tableFlowViewbid = dataGridBid.View as TableflowView;
            tableFlowViewbid.IsDeferredLoadingEnabled = false;
            tableFlowViewbid.RowFadeInAnimationDuration = 0;
            tableFlowViewbid.ScrollingAnimationDuration = 0;
            TableflowView tableFlowViewOffer = dataGridOffer.View as TableflowView;
            tableFlowViewOffer.IsDeferredLoadingEnabled = false;
            tableFlowViewOffer.RowFadeInAnimationDuration = 0;
            tableFlowViewOffer.ScrollingAnimationDuration = 0;


            _viewModel = viewModel;
            _filterCommand = new DelegateCommand<Object>(ExecuteFilterCommand); 
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            // The view model receives this view through both View and OwnerView before any symbol
            // is selected.
            _viewModel.View = this;
            DataContext = viewModel;
           
            _viewModel.OwnerView = this;
          
            AutoCompleteBoxUserSymbolName.CommitRequested += new EventHandler(AutoCompleteBoxUserSymbolName_CommitRequested);
            // The symbol panel starts expanded. It collapses only when the passed symbol has both
            // an ID and a market ID. That symbol is then looked up again through the view model
            // rather than used as given.
            expander1.IsExpanded = true;
          
            if (si != null && !string.IsNullOrEmpty(si.MarketID) && !string.IsNullOrEmpty(si.ID))
            {
                _viewModel.SelectedSymbol = _viewModel.GetSymbol(si.ID, si.MarketID);
                expander1.IsExpanded = false;
            }         
            
            this.dataGridBid.PreviewMouseDoubleClick += new MouseButtonEventHandler(dataGridBid_PreviewMouseDoubleClick);
            this.dataGridOffer.PreviewMouseDoubleClick += new MouseButtonEventHandler(dataGridOffer_PreviewMouseDoubleClick);

            this.dataGridBid.PreviewMouseRightButtonDown += new MouseButtonEventHandler(dataGridBid_PreviewMouseRightButtonDown);
            this.dataGridOffer.PreviewMouseRightButtonDown += new MouseButtonEventHandler(dataGridOffer_PreviewMouseRightButtonDown);

            this.dataGridBid.ContextMenuClosing += new ContextMenuEventHandler(dataGridBid_ContextMenuClosing);
            this.dataGridOffer.ContextMenuClosing += new ContextMenuEventHandler(dataGridOffer_ContextMenuClosing);


            // The first row is selected only if a grid already has items at construction time. An
            // empty grid is left with no selection.
            if (dataGridBid.HasItems)
            {
                dataGridBid.SelectedIndex = 0;
            }

            if (dataGridOffer.HasItems)
            {
                dataGridOffer.SelectedIndex = 0;
            }

            #region SelectSymbol

            // These routed commands are bound on this view, so their Alt+S and Alt+C gestures act
            // only while focus is inside it.
            CommandBinding SelectSymbolCommandBinding = new CommandBinding(SelectSymbolCommand, ExecuteSelectSymbolCommand, CanExecuteSelectSymbolCommand);
            this.CommandBindings.Add(SelectSymbolCommandBinding);

            #endregion               

            #region ClearSymbol

            CommandBinding ClearSymbolCommandBinding = new CommandBinding(ClearSymbolCommand, ExecuteClearSymbolCommand, CanExecuteClearSymbolCommand);
            this.CommandBindings.Add(ClearSymbolCommandBinding);

            #endregion
        }
        #endregion ctor


        void dataGridBid_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            // Either grid's context menu closing re-enables the view model's commands.
            _viewModel.EnableCommands();
        }

        void dataGridOffer_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            _viewModel.EnableCommands();
        }

        void dataGridOffer_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Without a view model nothing is recorded and no menu items are built. Otherwise the
            // offer side is marked as clicked before the grid builds its context menu items.
            if (_viewModel == null) return;
            _viewModel.IsBidColumnClicked = false;
            _viewModel.IsOfferColumnClicked = true;
            dataGridOffer.BuildContextMenuItem();
        }
        void dataGridBid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same as the offer handler, with the flags reversed to mark the bid side.
            if (_viewModel == null) return;
            _viewModel.IsBidColumnClicked = true;
            _viewModel.IsOfferColumnClicked = false;
            dataGridBid.BuildContextMenuItem();
        }
            
        void dataGridOffer_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
             #region MoveOrder

                // Only double-clicks whose source is the grid control count. The loop starts at
                // the element actually clicked and climbs the visual tree to the root. Each
                // DataCell met on the way triggers a buy order entry, so a click on anything not
                // inside a DataCell starts nothing.
                if (e.Source is DataGridControl)
                    if (e.OriginalSource is DependencyObject)
                    {
                        DependencyObject rowVisual = e.OriginalSource as DependencyObject;
                        while (rowVisual != null)
                        {
                            if (rowVisual is DataCell)
                            {
                                _viewModel.ExecuteBuyOrderEntry();
                            }
                            rowVisual = VisualTreeHelper.GetParent(rowVisual);
                        }               
                    }                
                #endregion MoveOrder

                // The double-click is marked handled whether or not an order entry started, so the
                // grid's own bubbling double-click handling does not run.
                e.Handled = true;
        }

        void dataGridBid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
             #region MoveOrder

                // The bid grid uses the same walk up from the clicked element, but each DataCell
                // found starts a sell order entry.
                if (e.Source is DataGridControl)
                    if (e.OriginalSource is DependencyObject)
                    {
                        DependencyObject rowVisual = e.OriginalSource as DependencyObject;
                        while (rowVisual != null)
                        {
                            if (rowVisual is DataCell)
                            {
                                _viewModel.ExecuteSellOrderEntry();
                            }
                            rowVisual = VisualTreeHelper.GetParent(rowVisual);
                        }           
                    }
               
                #endregion MoveOrder

                e.Handled = true;
        }

        void AutoCompleteBoxUserSymbolName_CommitRequested(object sender, EventArgs e)
        {
            // After the view model refreshes for the committed symbol, the offer grid's scroll
            // handlers are attached. Removing each one before adding it keeps a single
            // subscription per handler across repeated commits.
            _viewModel.RefreshArgs();

            var scrollOffer = GetScrollViewer(this.dataGridOffer);
            if (scrollOffer != null)
            {
                scrollOffer.ScrollChanged -= offerScroll_ScrollChanged;
                scrollOffer.ScrollChanged += offerScroll_ScrollChanged;
            }

            var scrollBarOffer = GetScrollBar(this.dataGridOffer);
            if (scrollBarOffer != null)
            {
                scrollBarOffer.PreviewMouseDown -= offerScrollBar_MouseDown;
                scrollBarOffer.PreviewMouseDown += offerScrollBar_MouseDown;
            }
        }

        private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Copies both the vertical and the horizontal offset of the scrolled bid viewer onto
            // the offer grid's template scroll viewer.
            var scrollOffer = dataGridOffer.Template.FindName("PART_ScrollViewer", dataGridOffer) as ScrollViewer;
            scrollOffer.ScrollToVerticalOffset((sender as ScrollViewer).VerticalOffset);
            scrollOffer.ScrollToHorizontalOffset((sender as ScrollViewer).HorizontalOffset);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // The bid grid's scroll viewer is looked up in its template on every mouse down. The
            // -=/+= pair keeps the mirroring handler attached exactly once however many clicks
            // occur. Nothing is attached while the template has no viewer yet.
            var scroll = this.dataGridBid.Template.FindName("PART_ScrollViewer", this.dataGridBid) as ScrollViewer;
            if (scroll != null)
            {
                scroll.ScrollChanged -= scrollViewer_ScrollChanged;
                scroll.ScrollChanged += scrollViewer_ScrollChanged;
            }
        }

        #region RelayCommands
        protected void ExecuteFilterCommand(Object args)
        {
            // The filter command only opens or closes the symbol panel.
            expander1.ToggleExpansion();
        }

        public override ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            // Assignments are ignored, so this always returns the command built in the
            // constructor.
            set
            {
            }
        }

        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // The symbol box is the control that receives first focus.
                return AutoCompleteBoxUserSymbolName;
            }
        }

        protected void ExecuteSettingsCommand(Object args)
        {
            settingexpander.ToggleExpansion();
        }
        #endregion

        #region Properties

        public override VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase. Setting Model replaces
                // the DataContext but not _viewModel, which the handlers keep using.
                return this.DataContext as VeltaLor.Infrastructure.PrismExtensions.ViewModelBase;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
        }

        private ICommand _selectSymbolCommand;
        public ICommand SelectSymbolCommand
        {
            get
            {
                // Created once per view on first access, which happens when the constructor builds
                // its command binding. The Alt+S gesture belongs to the command itself.
                if (_selectSymbolCommand == null)
                {
                    _selectSymbolCommand = new RoutedUICommand("SelectSymbol", "SelectSymbol", this.GetType(), new InputGestureCollection() { new KeyGesture(Key.S, ModifierKeys.Alt) });
                }
                return _selectSymbolCommand;
            }
        }

        void ExecuteSelectSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Focuses the symbol box and selects its text, so typing replaces the current symbol.
            AutoCompleteBoxUserSymbolName.Focus();
            AutoCompleteBoxUserSymbolName.SelectAllText();
        }

        void CanExecuteSelectSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private ICommand _clearSymbolCommand;
        public ICommand ClearSymbolCommand
        {
            get
            {
                if (_clearSymbolCommand == null)
                {
                    // Created lazily in the same way, carrying the Alt+C gesture.
                    _clearSymbolCommand = new RoutedUICommand("ClearSymbol", "ClearSymbol", this.GetType(), new InputGestureCollection() { new KeyGesture(Key.C, ModifierKeys.Alt) });
                }
                return _clearSymbolCommand;
            }
        }

        void ExecuteClearSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Clears the view model's selected symbol and returns focus to the box for the next
            // entry.
            _viewModel.SelectedSymbol = null;
            AutoCompleteBoxUserSymbolName.Focus();
        }

        void CanExecuteClearSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region StackPanelHandling

        private void dataGridBid_Scroll(object sender, ScrollEventArgs e)
        {
            // These three handlers all force the offer grid to the bid grid's vertical offset.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset(GetScrollViewer(dataGridBid).VerticalOffset);
        }

        private void offerScroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Even a scroll change made on the offer grid itself is reset to the bid offset, so
            // the offer grid cannot hold a position of its own once this handler is attached.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset(GetScrollViewer(dataGridBid).VerticalOffset);
        }

        void offerScrollBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset(GetScrollViewer(dataGridBid).VerticalOffset);
        }

        /// <summary>
        /// Depth-first search of the visual tree. The element itself is tested first, then each
        /// child's subtree in child order. The first ScrollBar found is returned, and a subtree
        /// without one yields null. With two scroll bars present, whichever comes first in that
        /// order wins.
        /// </summary>
        public static System.Windows.Controls.Primitives.ScrollBar GetScrollBar(DependencyObject o)
        {
            // Return the DependencyObject if it is a ScrollBar
            if (o is System.Windows.Controls.Primitives.ScrollBar)
                return o as System.Windows.Controls.Primitives.ScrollBar;


            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                // Get the child
                var child = VisualTreeHelper.GetChild(o, i);

                // Return the child if it is a ScrollBar
                System.Windows.Controls.Primitives.ScrollBar result = GetScrollBar(child);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Same depth-first search, returning the first ScrollViewer in visual-tree order, or null
        /// if there is none.
        /// </summary>
        public static ScrollViewer GetScrollViewer(DependencyObject o)
        {
            // Return the DependencyObject if it is a ScrollViewer
            if (o is ScrollViewer)
                return o as ScrollViewer;


            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                // Get the child
                var child = VisualTreeHelper.GetChild(o, i);

                // Return the child if it is a ScrollViewer
                ScrollViewer result = GetScrollViewer(child);
                if (result != null)
                    return result;
            }
            return null;
        }
        #endregion

        private void dataGridBid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var scrollOffer = GetScrollViewer(dataGridOffer);
            var scrollBarOffer = GetScrollBar(dataGridOffer);
            // The offer offset is synced before the null check, so syncing happens even without a
            // view model. After the check, the bid side is marked as clicked.
            scrollOffer.ScrollToVerticalOffset(GetScrollViewer(dataGridBid).VerticalOffset);
         
            if (_viewModel == null) return;
            _viewModel.IsBidColumnClicked = true;
            _viewModel.IsOfferColumnClicked = false;
        }

        private void dataGridBid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var scrollOffer = GetScrollViewer(dataGridOffer);
            var scrollBarOffer = GetScrollBar(dataGridOffer);
            // Syncs again on release, so a scroll made while the button was held is copied too.
            scrollOffer.ScrollToVerticalOffset(GetScrollViewer(dataGridBid).VerticalOffset);
        }

        private void dataGridOffer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An offer-side left click only changes the side flags; it does not touch scrolling.
            if (_viewModel == null) return;
            _viewModel.IsBidColumnClicked = false;
            _viewModel.IsOfferColumnClicked = true;
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // After a font family or font size change, both grids get RowAutoFit.
            dataGridBid.RowAutoFit();
            dataGridOffer.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            dataGridBid.RowAutoFit();
            dataGridOffer.RowAutoFit();
        }
    }
}
