/*
 * Code-behind for a view that shows order depth in two Xceed grids, bids and offers. The
 * constructor turns off deferred loading and animation in both grids and wires the view model in
 * both directions. It can preselect a symbol and the special flag, then hooks mouse, context-menu
 * and routed-command handlers. Clicks and right-clicks tell the view model which side is active.
 * Double-clicking a cell starts an order entry: a buy from the offer grid, a sell from the bid
 * grid. The bid grid leads scrolling: several handlers copy its vertical offset into the offer
 * grid's ScrollViewer. Those scroll hooks are attached late, after a symbol commit or a mouse
 * down, because they need the grids' built templates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.MarketDepthByOrderModule.ViewModels;
using Xceed.Wpf.DataGrid;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Threading;
using Xceed.Wpf.DataGrid.Views;
using Xceed.Wpf.DataGrid.Settings;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.MarketDepthByOrderModule.Views
{
    /// <summary>
    /// Interaction logic for DepthByOrderView.xaml
    /// </summary>
    public partial class DepthByOrderView : FoxViewBase
    {
        public const string FunctionCode = "FOXX10205";

        #region Fields

        private readonly DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;
        DepthByOrderViewModel _viewModel;

        #region Constructors
        /// <summary>
        /// isspecial is typed object so the module's ParameterOverride can supply it. A symbol is
        /// preselected only when si is non-null and has both MarketID and ID. In that case the
        /// filter expander collapses, and otherwise it stays open so the user can pick a symbol.
        /// </summary>
        public DepthByOrderView(DepthByOrderViewModel viewModel, Symbol si, object isspecial)
        {
            InitializeComponent();

            // Both grids must use a TableflowView in XAML; otherwise the 'as' cast yields null and
            // the next assignment throws.
            var bidView = dataGridBid.View as TableflowView;
            // Deferred loading is off and the animation durations are zero, so updated depth rows
            // render at once without fades or scroll animation.
            bidView.IsDeferredLoadingEnabled = false;
            bidView.RowFadeInAnimationDuration = 0d;
            bidView.ScrollingAnimationDuration = 0d;

            var offerView = dataGridOffer.View as TableflowView;
            offerView.IsDeferredLoadingEnabled = false;
            offerView.RowFadeInAnimationDuration = 0d;
            offerView.ScrollingAnimationDuration = 0d;

            this.DataContext = viewModel;
            _viewModel = viewModel;
            // The view model gets this view as both OwnerView and View.
            _viewModel.OwnerView = this;
            _viewModel.View = this;

            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);

            AutoCompleteBoxUserSymbolName.CommitRequested += new EventHandler(AutoCompleteBoxUserSymbolName_CommitRequested);
            expander1.IsExpanded = true;

            if (si != null && !string.IsNullOrEmpty(si.MarketID) && !string.IsNullOrEmpty(si.ID))
            {
                _viewModel.SelectedSymbol = _viewModel.GetSymbol(si.ID, si.MarketID);
                // IsSpecial changes only when the argument is actually a bool; any other value
                // leaves the view model's default.
                if (isspecial != null && isspecial is bool)
                {
                    _viewModel.IsSpecial = (bool)isspecial;
                }
                expander1.IsExpanded = false;
            }

            dataGridBid.PreviewMouseDoubleClick += new MouseButtonEventHandler(dataGridBid_PreviewMouseDoubleClick);
            dataGridOffer.PreviewMouseDoubleClick += new MouseButtonEventHandler(dataGridOffer_PreviewMouseDoubleClick);
            dataGridBid.PreviewMouseRightButtonDown += new MouseButtonEventHandler(dataGridBid_PreviewMouseRightButtonDown);
            dataGridOffer.PreviewMouseRightButtonDown += new MouseButtonEventHandler(dataGridOffer_PreviewMouseRightButtonDown);
            dataGridBid.ContextMenuClosing += new ContextMenuEventHandler(dataGridBid_ContextMenuClosing);
            dataGridOffer.ContextMenuClosing += new ContextMenuEventHandler(dataGridOffer_ContextMenuClosing);

            // Both bindings sit on the view itself, so Alt+S and Alt+C work wherever focus is
            // inside it.
            var selectSymbolBinding = new CommandBinding(SelectSymbolCommand, ExecuteSelectSymbolCommand, CanExecuteSelectSymbolCommand);
            this.CommandBindings.Add(selectSymbolBinding);
            var clearSymbolBinding = new CommandBinding(ClearSymbolCommand, ExecuteClearSymbolCommand, CanExecuteClearSymbolCommand);
            this.CommandBindings.Add(clearSymbolBinding);
        }
        #endregion Constructors

        #region Commands

        #region SelectSymbol
        ICommand _selectSymbolCommand;
        public ICommand SelectSymbolCommand
        {
            get
            {
                // Each view instance lazily creates one RoutedUICommand, and the binding and any
                // later reads share that instance.
                if (_selectSymbolCommand == null)
                {
                    _selectSymbolCommand = new RoutedUICommand(
                            "SelectSymbol",
                            "SelectSymbol",
                            GetType(),
                            new InputGestureCollection() { new KeyGesture(Key.S, ModifierKeys.Alt) }
                        );
                }
                return _selectSymbolCommand;
            }
        }

        private void ExecuteSelectSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Selecting all text after focusing lets the next typed symbol replace the current
            // one.
            AutoCompleteBoxUserSymbolName.Focus();
            AutoCompleteBoxUserSymbolName.SelectAllText();
        }

        private void CanExecuteSelectSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion SelectSymbol

        #region ClearSymbol
        ICommand _clearSymbolCommand;
        public ICommand ClearSymbolCommand
        {
            get
            {
                if (_clearSymbolCommand == null)
                {
                    _clearSymbolCommand = new RoutedUICommand(
                            "ClearSymbol",
                            "ClearSymbol",
                            GetType(),
                            new InputGestureCollection() { new KeyGesture(Key.C, ModifierKeys.Alt) }
                        );
                }
                return _clearSymbolCommand;
            }
        }

        private void ExecuteClearSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Clearing goes through the view model's SelectedSymbol; focus then returns to the
            // symbol box for new input.
            _viewModel.SelectedSymbol = null;
            AutoCompleteBoxUserSymbolName.Focus();
        }

        private void CanExecuteClearSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion ClearSymbol
        #endregion Commands

        #region Context Menu Logic

        private void dataGridBid_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
          
            // Re-enables the view model's commands once a context menu on either grid closes.
            _viewModel.EnableCommands();
        }

        private void dataGridOffer_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            _viewModel.EnableCommands();
        }

        private void dataGridOffer_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null)
            {
                // The side flags are set before the context menu is built, so its items act on the
                // grid that was right-clicked.
                _viewModel.IsBidColumnClicked = false;
                _viewModel.IsOfferColumnClicked = true;
                dataGridOffer.BuildContextMenuItem();

            }
        }

        private void dataGridBid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.IsBidColumnClicked = true;
                _viewModel.IsOfferColumnClicked = false;
                dataGridBid.BuildContextMenuItem();
            }
        }
        #endregion Context Menu Logic

        public OrderSide CurrentSelectedSide { get; set; }
        #endregion

        #region Event Handler
         private void dataGridOffer_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The loop walks up the visual tree from the clicked element and fires once if it
            // meets a DataCell before the root. Double-clicks on headers or empty space therefore
            // start no order. The event is marked handled in every case, so the grid's own
            // double-click handling does not run.
            if (e.Source is DataGridControl && e.OriginalSource is DependencyObject)
            {
                DependencyObject DC = e.OriginalSource as DependencyObject;
                while (VisualTreeHelper.GetParent(DC) != null)
                {
                    if (DC is DataCell)
                    {
                        // A double-click on the offer side opens a buy order entry.
                        _viewModel.ExecuteBuyOrderEntry();
                        break;
                    }

                    DC = VisualTreeHelper.GetParent(DC);

                }
            }
            e.Handled = true;
        }

         private void dataGridBid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.Source is DataGridControl && e.OriginalSource is DependencyObject)
            {
                DependencyObject DC = e.OriginalSource as DependencyObject;
                while (VisualTreeHelper.GetParent(DC) != null)
                {
                    if (DC is DataCell)
                    {
                        // A double-click on the bid side opens a sell order entry.
                        _viewModel.ExecuteSellOrderEntry();
                        break;
                    }

                    DC = VisualTreeHelper.GetParent(DC);

                }
            }
            e.Handled = true;
        } 
        #endregion Event Handler

        #region Command Handling

        /// <summary>
        /// The setter ignores assigned values; the getter always returns the command that toggles
        /// the settings expander.
        /// </summary>
        public override ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            set
            {

            }
        }
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                return AutoCompleteBoxUserSymbolName;
            }
        }
        /// <summary>
        /// Executes the settings command.
        /// </summary>
        /// <param name="args">The args.</param>
        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();
        }

        void AutoCompleteBoxUserSymbolName_CommitRequested(object sender, EventArgs e)
        {
            // The view model refreshes its arguments before the offer grid's scroll hooks are
            // attached.
            _viewModel.RefreshArgs();

            var scrollViewer = GetScrollViewer(dataGridOffer);
            if (scrollViewer != null)
            {
                // Removing the handler before adding it keeps one subscription per target, however
                // many times a symbol is committed, because delegates to the same method on the
                // same instance compare equal.
                scrollViewer.ScrollChanged -= new ScrollChangedEventHandler(offerScroll_ScrollChanged);
                scrollViewer.ScrollChanged += new ScrollChangedEventHandler(offerScroll_ScrollChanged);
            }

            var scrollbar = GetScrollBar(dataGridOffer);
            if (scrollbar != null)
            {
                scrollbar.PreviewMouseDown -= new MouseButtonEventHandler(offerScrollBar_MouseDown);
                scrollbar.PreviewMouseDown += new MouseButtonEventHandler(offerScrollBar_MouseDown);
            }
        }

        void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Copies the sender's vertical and horizontal offsets into the offer grid's template
            // ScrollViewer. OnMouseDown attaches this handler to the bid grid's ScrollViewer.
            ScrollViewer sv = dataGridOffer.Template.FindName("PART_ScrollViewer", dataGridOffer) as ScrollViewer;

            if (sv != null)
            {
                sv.ScrollToVerticalOffset((sender as ScrollViewer).VerticalOffset);
                sv.ScrollToHorizontalOffset((sender as ScrollViewer).HorizontalOffset);
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);


            // The template part can only be found once the bid grid is templated, so the hook is
            // (re)attached on each mouse down. The remove/add pair prevents it being attached
            // twice.
            var scrollViewer = dataGridBid.Template.FindName("PART_ScrollViewer", dataGridBid) as ScrollViewer;
            if (scrollViewer != null)
            {
                scrollViewer.ScrollChanged -= new ScrollChangedEventHandler(scrollViewer_ScrollChanged);
                scrollViewer.ScrollChanged += new ScrollChangedEventHandler(scrollViewer_ScrollChanged);
            }

        }

        /// <summary>
        /// Executes the filter command.
        /// </summary>
        /// <param name="args">The args.</param>
        protected void ExecuteFilterCommand(object args)
        {
            expander1.ToggleExpansion();
        }

        public override VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase.
                return this.DataContext as ViewModelBase;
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

            set
            {

            }
        }

        #region sinhronise grid scrolling
        private void dataGridBid_Scroll(object sender, ScrollEventArgs e)
        {
            // Both grids must contain a ScrollViewer, since a null result from GetScrollViewer
            // would throw here.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset((GetScrollViewer(dataGridBid)).VerticalOffset);
        }

        void offerScroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Any offer scroll change snaps the offer grid back to the bid grid's vertical offset,
            // so the offer grid follows the bid grid.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset((GetScrollViewer(dataGridBid)).VerticalOffset);
        }

        void offerScrollBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the offer scrollbar also resets the offer grid to the bid grid's offset.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset((GetScrollViewer(dataGridBid)).VerticalOffset);
        }

        /// <summary>
        /// Depth-first, pre-order search: returns o itself if it is a ScrollBar, otherwise the
        /// first match found in child order, or null when the subtree has none.
        /// </summary>
        public static ScrollBar GetScrollBar(DependencyObject o)
        {
            // Return the DependencyObject if it is a ScrollBar.
            if (o is ScrollBar)
            {
                return o as ScrollBar;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                var child = VisualTreeHelper.GetChild(o, i);
                var result = GetScrollBar(child);

                if (result != null)
                    return result;
            }
            return null;

        }

        /// <summary>
        /// Same depth-first search as GetScrollBar, looking for a ScrollViewer.
        /// </summary>
        public static ScrollViewer GetScrollViewer(DependencyObject o)
        {
            // Return the DependencyObject if it is a ScrollViewer.
            if (o is ScrollViewer)
            {
                return o as ScrollViewer;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                var child = VisualTreeHelper.GetChild(o, i);

                var result = GetScrollViewer(child);

                if (result != null)
                    return result;
            }

            return null;
        }

        #endregion
        private void dataGridOffer_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // The view model takes the grid's CurrentItem, not the selection list in the event
            // args.
            _viewModel.OfferSelectedRecord = dataGridOffer.CurrentItem;
        }

        private void dataGridBid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            _viewModel.BidSelectedRecord = dataGridBid.CurrentItem;
        } 
        #endregion Command Handling


        #region Mouse Events
       

        private void dataGridBid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the bid grid resyncs the offer grid's scroll and marks the bid side as
            // active.
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset((GetScrollViewer(dataGridBid)).VerticalOffset);
            if (_viewModel != null)
            {
                _viewModel.IsBidColumnClicked = true;
                _viewModel.IsOfferColumnClicked = false;
            }
        }

        private void dataGridBid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            GetScrollViewer(dataGridOffer).ScrollToVerticalOffset((GetScrollViewer(dataGridBid)).VerticalOffset);
            
        }

        private void dataGridOffer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the offer side active on a left press, matching the right-click handler.
            if (_viewModel != null)
            {
                _viewModel.IsBidColumnClicked = false;
                _viewModel.IsOfferColumnClicked = true;
            }
        } 

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
              
              // After a font change both grids re-fit their row heights so the two sides stay
              // aligned.
              dataGridBid.RowAutoFit();
            dataGridOffer.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
              
              dataGridBid.RowAutoFit();
            dataGridOffer.RowAutoFit();
        }


        #endregion Mouse Events
    }
}
