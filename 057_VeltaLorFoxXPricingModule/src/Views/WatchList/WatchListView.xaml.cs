/*
 * Hosts a symbol watch-list grid and binds it to a WatchListViewModel. The constructor links view
 * and view model both ways, gives the grid the market structure, container and windows manager,
 * and subscribes to the grid's events, and most of those handlers forward to the view model.
 * Dropping rows onto a custom watch list looks up the matching price-feed symbols by ID and market
 * ID and adds them to the list. On Loaded, view metadata is read from an attached property and
 * shared with both the view model and the grid. The filter and settings commands toggle the grid's
 * group-by header and the settings expander.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingInfrastructure;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Xceed.Wpf.DataGrid;
using System.Linq;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.Infrastructure.Controls.HiddenExpander;
using VeltaLor.Infrastructure.Controls.FoxXamColorPicker;

namespace VeltaLor.FoxX.PricingModule.Views.WatchList
{
    public partial class WatchListView : FoxViewBase
    {
        #region Constants

        public const string FunctionCode = "FOXX10705";

        #endregion


        #region private members
        /// <summary>
        /// Holds the rows taken from the drop data while Grid_Drop runs; it is reset to null after
        /// a successful add.
        /// </summary>
        private System.Collections.IList _draggedRows = null;
        private readonly WatchListViewModel _viewModel;
        /// <summary>
        /// Cached on the first Loaded, so later Loaded events reuse it instead of reading the
        /// attached property again.
        /// </summary>
        private ViewMetaData _viewMetaData;
        /// <summary>
        /// Both commands are created in the constructor and exposed through the overrides below,
        /// whose setters ignore any assignment.
        /// </summary>
        private DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;
        #endregion
        public WatchListView(IUnityContainer container,
            WatchListItem watchListObject,
            WatchListViewModel viewModel,
            IMarketStructure marketStructure, IWindowsManagerService windowsManagerService)
        {
            // Runs first so the XAML-declared elements used below exist before they are
            // configured.
            InitializeComponent();
            _viewModel = viewModel;
            // The view model gets the inner grid view, this outer view and the watch-list item
            // before any binding happens.
            viewModel.View = SymbolWatchListView;
            viewModel.OwnerView = this;
            viewModel.ViewWatchList = this;
            viewModel.WatchListItem = watchListObject;
            DataContext = viewModel;
            // The grid gets the same view model as its own DataContext; the Model override reads
            // and writes this inner DataContext, not the outer one.
            SymbolWatchListView.DataContext = viewModel;

            SymbolWatchListView.MarketStructureModel = marketStructure;
            SymbolWatchListView.Container = container;
            SymbolWatchListView.WindowsManagerService = windowsManagerService;

            // AllowDrop must be on, or the Drop handler below never fires.
            SymbolWatchListView.Grid.AllowDrop = true;
            SymbolWatchListView.Grid.Drop += new DragEventHandler(Grid_Drop);
            SymbolWatchListView.Grid.PreviewMouseRightButtonUp += Grid_PreviewMouseRightButtonUp;
            SymbolWatchListView.Grid.PreviewMouseRightButtonDown += Grid_PreviewMouseRightButtonDown;
            SymbolWatchListView.Grid.SelectionChanged += Grid_SelectionChanged;
            Loaded += WatchListView_Loaded;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            // Called last because it reads the loss-notification value from _viewModel, which must
            // already be assigned.
            ChangePriceLossNotificationColumnVisiblity();
        }
        void Grid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.Grid_SelectionChanged(sender, e);
            }
        }
        /// <summary>
        /// Handles the Drop event of the grid.
        /// </summary>
        void Grid_Drop(object sender, DragEventArgs e)
        {
            // Drops are refused when a non-custom list is shown. When WatchListItem is null this
            // check passes, but the inner check below then does nothing, so in effect only custom
            // watch lists receive symbols.
            if (_viewModel.WatchListItem != null && _viewModel.WatchListItem.ListSource != WatchListSource.CustomWatchList)
                return;

            // The drag data must carry an IList under the "Data" format; any other payload yields
            // null and nothing is added.
            _draggedRows = e.Data.GetData("Data") as IList;
            if (_draggedRows != null && _draggedRows.Count > 0)
            {
                if (_viewModel != null)
                {
                    if (_viewModel.WatchListItem != null)
                    {
                        if (_viewModel.WatchListItem.ListSource == WatchListSource.CustomWatchList)
                        {
                            // Builds an "ID_MarketID" key per dragged Symbol and skips other item
                            // types; for example, symbol ID "ABC" on market "M1" gives "ABC_M1".
                            var newSymbolIDs = _draggedRows.OfType<Symbol>().Select(o => o.ID + "_" + o.Market.ID).ToList();
                            // Matches the keys against the price-feed symbols, so the instances
                            // added come from the market structure rather than the dragged
                            // objects. Dragged symbols with no price feed are silently left out.
                            var symbols = new BindingList<Symbol>(_viewModel.MarketStructure.GetFeedSymbols(FeedMessageTypes.Price).Where((s) => { return newSymbolIDs.Contains(s.ID + "_" + s.Market.ID); }).ToList());
                            _viewModel.WatchListItem.AddNewSymbols(symbols);
                            // Marks the list as modified and raises the view model's change
                            // notification after the add.
                            _viewModel.IsChanged = true;
                            _viewModel.NotifyChange();
                            _draggedRows = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handles the PreviewMouseRightButtonUp event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        void Grid_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null)
            {
                // Fires after the button-down handler below has set the selection, so the buy/sell
                // command arguments reflect the row under the pointer.
                _viewModel.UpdateBuySellCommandArguments();
            }

        }
        /// <summary>
        /// Handles the Loaded event of the WatchListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void WatchListView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_viewMetaData == null)
            {
                _viewMetaData = (ViewMetaData)this.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            }
            if (_viewMetaData != null)
            {
                _viewModel.ViewMetaData = _viewMetaData;

            }
            // The grid is given the metadata even when none was found, in which case it receives
            // null.
            SymbolWatchListView.CurrentViewMetaData = _viewMetaData;
        }

        void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element looking for a DataCell, so a
            // right-click selects its row before the context menu is built. If no cell is found,
            // the selection is left unchanged.
            var dep = e.OriginalSource as DependencyObject;
            while (VisualTreeHelper.GetParent(dep) != null)
            {
                if (dep is DataCell)
                {
                    // Items that are not SymbolPriceFeedModel become null here and clear the
                    // selection.
                    SymbolWatchListView.Grid.SelectedItem = ((e.Source as DataGridControl).GetItemFromContainer(dep) as SymbolPriceFeedModel);
                    break;
                }
                dep = VisualTreeHelper.GetParent(dep);
            }
            // The context-menu items are rebuilt on every right-button press, whether or not a
            // cell was hit.
            SymbolWatchListView.Grid.BuildContextMenuItem();
        }

        /// <summary>
        /// Executes the filter command.
        /// </summary>
        /// <param name="args">The args.</param>
        protected void ExecuteFilterCommand(object args)
        {
            // The filter command shows or hides the grid's group-by header instead of applying a
            // filter.
            SymbolWatchListView.Grid.ToggleGroupByHeader();
        }


        protected void ExecuteSettingsCommand(object args)
        {
            // Opens or closes the settings expander.
            settingexpander.ToggleExpansion();
        }
        #region Overrides of FoxViewBase

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public override ViewModelBase Model
        {
            // Maps to the inner grid's DataContext, which the constructor set to the same view
            // model as the outer view.
            get { return this.SymbolWatchListView.DataContext as ViewModelBase; }
            set { this.SymbolWatchListView.DataContext = value; }
        }

        /// <summary>
        /// Gets or sets the filter command.
        /// </summary>
        /// <value>
        /// The filter command.
        /// </value>
        public override ICommand FilterCommand
        {
            get
            {
                // Returns the command built in the constructor; the setter below discards any
                // value.
                return _filterCommand;
            }
            set
            {
            }
        }
        public override ICommand SettingsCommand
        {
            get
            {
                return this._settingsCommand;
            }

            set
            {
            }
        }
        /// <summary>
        /// Gets or sets the operations command.
        /// </summary>
        public ICommand OprationsCommand
        {
            // Always returns null, and assignments are ignored.
            get { return null; }
            set
            {
            }
        }
        /// <summary>
        /// Gets or sets the link command.
        /// </summary>
        /// <value>
        /// The link command.
        /// </value>
        public override ICommand LinkCommand
        {
            get
            {
                // No link command is offered; the getter always returns null and the setter does
                // nothing.
                return null;
            }
            set
            {
            }
        }
        #endregion

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // A font change alters text height, so the row heights are refitted to match.
            SymbolWatchListView.Grid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Same refit as for a font change, here applied after the font size changes.
            SymbolWatchListView.Grid.RowAutoFit();
        }

        public void ChangePriceLossNotificationColumnVisiblity()
        {
            // Shows or hides the price-loss notification column from the view model's current
            // value. It is public, so it can be called again after construction.
            SymbolWatchListView.ShowHidePriceLossNotificationColumn(_viewModel.GetLossNotificationValue());
        }
    }
}
