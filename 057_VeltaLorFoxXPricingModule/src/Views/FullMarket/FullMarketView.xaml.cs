/*
 * Code-behind for a full-market symbol grid that hosts an inner SymbolFullMarketView control and
 * connects it to the injected view model. The constructor sets that view model as the data context
 * of both this view and the inner control, passes it the market structure and container, and hooks
 * the grid's selection and mouse events. A right-click picks the symbol under the pointer and
 * makes it the view model's current symbol before the context menu is rebuilt. A left press on a
 * data cell starts a drag of the selected items. The window manager service and view metadata
 * reach the inner control only when Loaded fires, not in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.FoxCommenSettingsControl;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid;
using VeltaLor.Infrastructure.Constants;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using System.Globalization;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.Infrastructure.Controls;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.PricingModule.Views.FullMarket
{
    /// <summary>
    /// Interaction logic for FullMarketView.xaml
    /// </summary>
    public partial class FullMarketView : FoxViewBase
    {
        public const string FunctionCode = "FOXX10135";
        /// <summary>
        /// Filled lazily by the ViewMetaData getter from the attached property.
        /// </summary>
        private ViewMetaData _viewMetaData;
        /// <summary>
        /// Replaced by a new popup on every search click.
        /// </summary>
        private FoxXPopup SearchWindow;
        private readonly FullMarketViewModel _viewModel;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly DelegateCommand<object> _linkingCommand;
        private readonly DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;

      
        /// <summary>
        /// InitializeComponent must run first, because SymbolFullMarketView and the expanders are
        /// named XAML elements that are null until then.
        /// </summary>
        public FullMarketView(FullMarketViewModel viewModel, IUnityContainer container, IWindowsManagerService windowsManagerService,IMarketStructure marketStructure)
        {
            InitializeComponent();
            _windowsManagerService = windowsManagerService;
            viewModel.View = this;
            viewModel.OwnerView = this;
            _viewModel = viewModel;
            // The Model property reads and writes through this inner DataContext, not through the
            // view's own DataContext.
            SymbolFullMarketView.DataContext = viewModel;

            SymbolFullMarketView.MarketStructureModel = marketStructure;
            SymbolFullMarketView.Container = container;
            SymbolFullMarketView.Grid.SelectionChanged += Grid_SelectionChanged;
            SymbolFullMarketView.Grid.PreviewMouseLeftButtonDown += Grid_PreviewMouseLeftButtonDown;
            SymbolFullMarketView.Grid.PreviewMouseRightButtonUp += Grid_PreviewMouseRightButtonUp;
            SymbolFullMarketView.Grid.PreviewMouseRightButtonDown += Grid_PreviewMouseRightButtonDown;
            // Handing over the metadata and window manager is deferred to Loaded; see
            // InjectingPriceQouteWindow.
            Loaded += new RoutedEventHandler(FullMarketView_Loaded);

            DataContext = _viewModel;

            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            _linkingCommand = new DelegateCommand<object>(ExecuteLinkingCommand);

            // Runs last because it dereferences _viewModel, which is assigned above.
            ChangePriceLossNotificationColumnVisiblity();
        }

        /// <summary>
        /// Escape is marked handled during the preview pass, so neither the base handler nor any
        /// child sees it; every other key goes to the base.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // The handler is subscribed before the popup is shown, so a result raised while the
            // modal popup is open still reaches dialog_DialogResultCreated.
            var searchDailog = new ClientSearchDialog { Window = this.Window };
            searchDailog.DialogResultCreated += dialog_DialogResultCreated;
            // The same resource key is resolved for the Arabic and English cultures, and the popup
            // receives both titles.
            SearchWindow = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "clientsearch", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "clientsearch", new CultureInfo("en")),
                new Size(searchDailog.Width, searchDailog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = searchDailog,
                PlacementTarget = _viewModel.View
            };
            SearchWindow.ShowDialog();
        }

        /// <summary>
        /// Only ClientSearchDialog senders are handled; a null or empty Confirmed value is ignored.
        /// The async call is started and not awaited.
        /// </summary>
        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog)
            {
                var confirmed = (sender as ClientSearchDialog).Confirmed;
                if (!string.IsNullOrEmpty(confirmed))
                {
                    _viewModel.GetClientIdAsync(confirmed);
                }
            }
        }

        private void FullMarketView_Loaded(object sender, RoutedEventArgs e)
        {
            InjectingPriceQouteWindow(_windowsManagerService);
        }

        /// <summary>
        /// Fires after the button-down handler has set CurrentSymbol, so the buy/sell arguments are
        /// rebuilt for the row that was just clicked.
        /// </summary>
        private void Grid_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null)
                _viewModel.UpdateBuySellCommandArguments();
        }

        /// <summary>
        /// Walks up from the clicked element to the nearest DataCell. The row item is either a
        /// Symbol or a SymbolPriceFeedModel, whose SymbolModel is used. If no cell is found, the
        /// selection is unchanged, but the context menu is still rebuilt.
        /// </summary>
        private void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            for (var dep = (DependencyObject)e.OriginalSource;
                dep != null;
                dep = VisualTreeHelper.GetParent(dep))
            {
                if (dep is DataCell)
                {
                    Symbol symbol = (e.Source as DataGridControl).GetItemFromContainer(dep) as Symbol;

                    if (symbol == null)
                    {
                        symbol = (Xceed.Wpf.DataGrid.DataGridControl.GetDataGridContext(dep).GetItemFromContainer(dep as DataCell) as SymbolPriceFeedModel).SymbolModel;
                    }
                    this.SymbolFullMarketView.Grid.SelectedItem = symbol;
                    _viewModel.CurrentSymbol = symbol.PriceFeedModel;
                    break;
                }
            }
            SymbolFullMarketView.Grid.BuildContextMenuItem();
        }

        /// <summary>
        /// Any ancestor that is a ColumnManagerCell means a header was pressed, and the method
        /// returns without starting a drag.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            {
                var originalsource = e.OriginalSource as DependencyObject;
                if (originalsource != null)
                {
                    for (var dep = originalsource;
                        dep != null;
                        dep = VisualTreeHelper.GetParent(dep))
                    {
                        if (dep is ColumnManagerCell)
                        {
                            return;
                        }
                    }
                }
               

                if (e.OriginalSource is DependencyObject)
                {
                    var dependencyObject = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject);

                    // Only two levels are checked: the direct parent is a CellContentPresenter, or
                    // the grandparent is a DataCell.
                    if (dependencyObject is CellContentPresenter
                        || (dependencyObject != null && VisualTreeHelper.GetParent(dependencyObject) is DataCell))
                    {
                        var dragSource = (DependencyObject)e.OriginalSource;
                        // Queued at Input priority, so the grid's own mouse-down handling, which
                        // may change the selection, finishes before SelectedItems is read for the
                        // drag.
                        Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                        {
                            // The payload is stored under the format name "Data", and the drop
                            // side has to ask for that same name.
                            DataObject data = new DataObject("Data", SymbolFullMarketView.Grid.SelectedItems);
                            DragDrop.DoDragDrop(dragSource, data, DragDropEffects.Move);
                        }));
                    }
                }
            }
        }


        /// <summary>
        /// Reacts only when more than one row is selected; going back to a single selection does
        /// not undo DisableArgs here.
        /// </summary>
        private void Grid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            if (SymbolFullMarketView.Grid.SelectedItems.Count > 1)
            {
                _viewModel.DisableArgs();
            }
           
        }

        #region Properties

        /// <summary>
        /// A non-null value is cached after the first read; while the attached property is null, it
        /// is read again on every access.
        /// </summary>
        public ViewMetaData ViewMetaData
        {
            get
            {
                if (_viewMetaData != null)
                    return _viewMetaData;
                 _viewMetaData = (ViewMetaData) GetValue(ViewsAttachedProperties.ViewMetaDataProperty);;

                 return _viewMetaData;
            }
        }

        /// <summary>
        /// Setters are no-ops, so these command instances stay fixed for the view's lifetime.
        /// </summary>
        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }

        public override  ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set { }
        }

        /// <summary>
        /// The setter forwards to the base, but the getter always returns the local command, so an
        /// assigned value is never read back through this property.
        /// </summary>
        public override ICommand LinkCommand
        {
            get { return _linkingCommand; }
            set
            {
                base.LinkCommand = value;
            }
        }

        public override ViewModelBase Model
        {
            get
            {
                return SymbolFullMarketView.DataContext as ViewModelBase;
            }
            set
            {
                SymbolFullMarketView.DataContext = value;
            }
        }

        /// <summary>
        /// Always returns null, and assignments are ignored.
        /// </summary>
        public ICommand OprationsCommand
        {
            get { return null; }
            set { }
        }

        public override FrameworkElement FirstFocusControl
        {
            get { return SymbolFullMarketView.Grid; }
        }
        #endregion //FullMarketView.Properties

        #region Methods Defination
        /// <summary>
        /// Reads the attached property directly rather than through the cached ViewMetaData getter.
        /// </summary>
        private void InjectingPriceQouteWindow(IWindowsManagerService windowsManagerService)
        {
            SymbolFullMarketView.CurrentViewMetaData = (ViewMetaData)GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            SymbolFullMarketView.WindowsManagerService = windowsManagerService;
        }

        #endregion //Methods Defination

        #region Command Defination
        protected void ExecuteLinkingCommand(object args)
        {
            
        }
        /// <summary>
        /// Toggling the group-by header and the filtering expander together keeps the two in step.
        /// </summary>
        protected void ExecuteFilterCommand(object args)
        {
            SymbolFullMarketView.Grid.ToggleGroupByHeader();
            this.filteringexpander.ToggleExpansion();
        }

        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();
        }
        #endregion //Command Defination
        /// <summary>
        /// A font change alters row height, so the rows are fitted again; the font-size handler
        /// below does the same.
        /// </summary>
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            SymbolFullMarketView.Grid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            SymbolFullMarketView.Grid.RowAutoFit();
        }

        /// <summary>
        /// Public, so it can be called again after the loss-notification setting changes; it reads
        /// the flag from the view model each time.
        /// </summary>
        public void ChangePriceLossNotificationColumnVisiblity()
        {
            bool showColumn = _viewModel.GetLossNotificationValue();
            SymbolFullMarketView.ShowHidePriceLossNotificationColumn(showColumn);
        }
    }
}
