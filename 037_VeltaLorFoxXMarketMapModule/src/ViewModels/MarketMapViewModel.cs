using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using VeltaLor.FoxX.MarketMapModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace VeltaLor.FoxX.MarketMapModule.ViewModels
{
    /// <summary>
    /// View model class for market map
    /// </summary>
    public class MarketMapViewModel : SavableViewModel<Dictionary<string, object>>, ISymbolProvider, IContextMenuViewer
    {
        #region Defintions
        /// <summary>
        /// Update Notification when symbol is being changed
        /// </summary>
        private readonly Action _valueChangedAction;

        /// <summary>
        /// Contains current sorted collection structure
        /// </summary>
        private ICollectionView _sortedCollection;

        /// <summary>
        /// Dedicated dispatcher to create map content on the same thread is creation happens
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _mapContentDispatcher;

        /// <summary>
        /// Gets or sets  current symbol price feed model container
        /// </summary>
        /// <value>
        /// The current symbol prices models.
        /// </value>
        private BindingList<SymbolPriceFeedModel> CurrentSymbolPricesModels;

        /// <summary>
        /// Every one second market map content will be refreshed
        /// </summary>
        private readonly Timer _refreshTimer = new Timer(1000);

        /// <summary>
        /// The market structure
        /// </summary>
        private readonly IMarketStructure _marketStructure;

        /// <summary>
        /// The window service
        /// </summary>
        private readonly IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// The lookup service
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;

        /// <summary>
        /// Selected Font Family
        /// </summary>
        private FontFamily _selectedFont = new FontFamily("Segoe UI");

        /// <summary>
        /// Selected Font Size
        /// </summary>
        private double _selectedFontSize = 12;

        /// <summary>
        /// Group header
        /// </summary>
        private string _groupHeader;

        /// <summary>
        /// The selected market
        /// </summary>
        private MarketModel _selectedMarket;

        /// <summary>
        /// The selected price
        /// </summary>
        private SymbolPriceFeedModelField _selectedPrice;

        /// <summary>
        /// The gradient brush
        /// </summary>
        private LinearGradientBrush _gradientBrush;

        /// <summary>
        /// The start gradient color
        /// </summary>
        private Color _startColor;

        /// <summary>
        /// The end gradient color
        /// </summary>
        private Color _endColor;

        /// <summary>
        /// The invalid value color
        /// </summary>
        private Color _invalidColor;

        /// <summary>
        /// The symbol map models
        /// </summary>
        private List<SymbolMapModel> _symbolMapModels;

        /// <summary>
        /// The current sort direction
        /// </summary>
        private SortingDirection _currentSortDirection;

        /// <summary>
        /// The tool tip enablement
        /// </summary>
        private bool _toolTipEnablement;

        /// <summary>
        /// The grid context menu items
        /// </summary>
        private readonly DataItemCollection _gridContextMenuItems = new DataItemCollection();
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketMapViewModel"/> class.
        /// </summary>
        /// <param name="marketStructure">The market structure.</param>
        /// <param name="windowsManagerService">The windows manager service.</param>
        /// <param name="lookupsService">The lookups service.</param>
        public MarketMapViewModel(IMarketStructure marketStructure, IWindowsManagerService windowsManagerService, ILookupsService lookupsService)
        {
            LogicalRegion = LogicalRegion.MainRegion;
            PreferdWidth = 930;
            PreferdHeight = 400;
            Point startPoint = new Point(0, 0);
            Point endPoint = new Point(1, 1);
            this.BackGroundGradientBrush = new LinearGradientBrush(this.StartColor, this.EndColor, startPoint, endPoint);
            this._marketStructure = marketStructure;
            this._windowsManagerService = windowsManagerService;
            this._tradingLookupsService = lookupsService;
            CurrentSortDirection = SortingDirections.First(sortionDirectionModel => sortionDirectionModel.SortDirection == ListSortDirection.Descending);
            if (PricesColumns != null && PricesColumns.Count > 0)
            {
                SelectedPrice = PricesColumns[0];
            }

            if (Markets != null && Markets.Count > 0)
            {
                SelectedMarket = Markets[0];
            }

            InitializeMarketMapColors();
            _valueChangedAction = () =>
            {
                FillMarketMapCollection();
            };
            _mapContentDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            //add timer event handelr to refresh content
            _refreshTimer.Elapsed += RefreshTimerElapsed;

            //start refresh timer
            _refreshTimer.Start();
        }

        #endregion
        #region  Public Properties
        /// <summary>
        /// Gets or sets the selected font.
        /// </summary>
        /// <value>
        /// The selected font.
        /// </value>
        public FontFamily SelectedFont
        {
            get
            {
                return _selectedFont;
            }

            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }

        /// <summary>
        /// Gets or sets the size of the selected font.
        /// </summary>
        /// <value>
        /// The size of the selected font.
        /// </value>
        public double SelectedFontSize
        {
            get
            {
                return _selectedFontSize;
            }

            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }
        /// <summary>
        /// Gets the header of the grid.
        /// </summary>
        public string Header
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "gridviewheader", null);
            }
        }

        /// <summary>
        /// Gets or sets the group header.
        /// </summary>
        /// <value>
        /// The group header.
        /// </value>
        public string GroupHeader
        {
            get
            {
                return this._groupHeader;
            }

            set
            {
                this._groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        /// <summary>
        /// Gets or sets the selected market.
        /// </summary>
        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }

            set
            {
                _selectedMarket = value;
                if (_selectedMarket != null)
                {
                    SymbolMapModels = _selectedMarket.Symbols.Select(symbol => new SymbolMapModel()).ToList();
                    FillMarketMapCollection(true);
                    OnPropertyChanged("SelectedMarket");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected price column.
        /// </summary>
        /// <value>
        /// The selected price column.
        /// </value>
        public SymbolPriceFeedModelField SelectedPrice
        {
            get
            {
                return _selectedPrice;
            }

            set
            {
                this._selectedPrice = value;
                FillMarketMapCollection(true);
                OnPropertyChanged("SelectedPrice");
            }
        }

        /// <summary>
        /// Gets or sets the back ground gradient brush.
        /// </summary>
        public LinearGradientBrush BackGroundGradientBrush
        {
            get
            {
                return this._gradientBrush;
            }

            set
            {
                this._gradientBrush = value;
                OnPropertyChanged("BackGroundGradientBrush");
            }
        }

        /// <summary>
        /// Gets or sets the starting color.
        /// </summary>
        public Color StartColor
        {
            get
            {
                return _startColor;
            }

            set
            {
                this._startColor = value;
                OnPropertyChanged("StartColor");

                BackGroundGradientBrush = new LinearGradientBrush(StartColor, EndColor, new Point(0, 0), new Point(1, 1));
                FillMarketMapCollection();
            }
        }

        /// <summary>
        /// Gets or sets the ending color.
        /// </summary>
        public Color EndColor
        {
            get
            {
                return _endColor;
            }

            set
            {
                this._endColor = value;
                this.OnPropertyChanged("EndColor");

                BackGroundGradientBrush = new LinearGradientBrush(StartColor, EndColor, new Point(0, 0), new Point(1, 1));
                this.FillMarketMapCollection();
            }
        }

        /// <summary>
        /// Gets or sets the invalid value color.
        /// </summary>
        public Color InvalidColor
        {
            get
            {
                return this._invalidColor;
            }

            set
            {
                this._invalidColor = value;
                this.OnPropertyChanged("InvalidColor");
                FillMarketMapCollection();
            }
        }

        /// <summary>
        /// Gets or sets the collection of symbol map cells' models.
        /// </summary>
        public List<SymbolMapModel> SymbolMapModels
        {
            get
            {
                return this._symbolMapModels;
            }

            set
            {
                this._symbolMapModels = value;
                this.OnPropertyChanged("SymbolMapModels");
            }
        }

        /// <summary>
        /// Gets or sets the current sorting direction.
        /// </summary>
        public SortingDirection CurrentSortDirection
        {
            get
            {
                return this._currentSortDirection;
            }

            set
            {
                this._currentSortDirection = value;
                this.OnPropertyChanged("CurrentSortDirection");
                if (_currentSortDirection != null)
                {
                    this.FillMarketMapCollection(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [tool tip enablement].
        /// </summary>
        public bool ToolTipEnablement
        {
            get
            {
                return this._toolTipEnablement;
            }

            set
            {
                this._toolTipEnablement = value;
                this.OnPropertyChanged("ToolTipEnablement");
                this.OnPropertyChanged("ToolTipVisibility");
            }
        }

        /// <summary>
        /// Gets or sets current selected symbol.
        /// </summary>
        public int CurrentSelectedSymbolIndex { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public MarketMapView View { get; set; }

        /// <summary>
        /// Gets the tool tip visibility.
        /// </summary>
        /// <value>
        /// The tool tip visibility.
        /// </value>
        public Visibility ToolTipVisibility
        {
            get
            {
                if (!ToolTipEnablement)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets list of symbols that are right-clicked for watch list the created watchlist.
        /// </summary>
        public BindingList<Symbol> SelectedSymbols
        {
            get
            {
                Symbol currentSymbol = CurrentSelectedSymbol == null ? null : _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID);
                if (currentSymbol != null)
                {
                    return new BindingList<Symbol> { currentSymbol };
                }
                return new BindingList<Symbol>();
            }
        }

        /// <summary>
        /// Gets the current selected symbol.
        /// </summary>
        public Symbol CurrentSelectedSymbol
        {
            get
            {
                if (CurrentSelectedSymbolIndex != -1 && this._sortedCollection != null)
                {
                    if (_sortedCollection.MoveCurrentToPosition(CurrentSelectedSymbolIndex))
                    {
                        if (this._sortedCollection.CurrentItem is SymbolPriceFeedModel)
                        {
                            SymbolPriceFeedModel currentSpfm = this._sortedCollection.CurrentItem as SymbolPriceFeedModel;
                            return SymbolMapModels.FirstOrDefault(smm => smm != null 
                                                                      && smm.Symbol != null 
                                                                      && smm.Symbol.ID == currentSpfm.ID
                                                                      && smm.Symbol.MarketID == currentSpfm.MarketID).Symbol;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the markets.
        /// </summary>
        public ObservableCollection<MarketModel> Markets
        {
            get
            {
                return this._marketStructure.GetFeedMarkets(FeedMessageTypes.Real);
            }
        }

        /// <summary>
        /// Gets the sorting directions.
        /// </summary>
        public List<SortingDirection> SortingDirections
        {
            get
            {
                return SortingDirection.SortingDirections;
            }
        }

        /// <summary>
        /// Gets the prices columns.
        /// </summary>
        public ObservableCollection<SymbolPriceFeedModelField> PricesColumns
        {
            get
            {
                return GetFilterFieldsCollection();
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the prices columns.
        /// </summary>
        /// <returns> The Market price Model fields</returns>
        private ObservableCollection<SymbolPriceFeedModelField> GetFilterFieldsCollection()
        {
            ObservableCollection<SymbolPriceFeedModelField> priceColumns = new ObservableCollection<SymbolPriceFeedModelField>();
            if (_tradingLookupsService.GetLookup<MarketMapField>("") != null)
            {
                foreach (var marketMapField in _tradingLookupsService.GetLookup<MarketMapField>(""))
                {
                    var priceColumn = SymbolPriceFeedModelField.PricesColumns.FirstOrDefault(field => field.ID.Trim() == marketMapField.ID.Trim());
                    if (priceColumn != null)
                    {
                        priceColumn.MinimumValue = ((MarketMapField)marketMapField).MinValue;
                        priceColumn.MaximumValue = ((MarketMapField)marketMapField).MaxValue;
                        priceColumns.Add(priceColumn);
                    }
                }
            }

            return priceColumns;
        }

         
        /// <summary>
        /// Initializes the market map colors.
        /// </summary>
        private void InitializeMarketMapColors()
        {
            try
            {
                this.InvalidColor = ((SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketMapInvalidColor")).Color;
                this.StartColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_MarketMapStartColor"));
                this.EndColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_MarketMapEndColor"));
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Fill the MarketMap content (Cells Collection).
        /// </summary>
        /// <param name="repopulate">if set to <c>true</c> [repopulate].</param>
        private void FillMarketMapCollection(bool repopulate = false)
        {
            if (SelectedMarket == null || CurrentSortDirection == null || SelectedPrice == null)
            {
                return;
            }

            if (repopulate)
            {
                // Get the collection of new symbol price feed model objects from service.
                // and create a sorted collection out of these objects.
                SortDescription sortInformation = new SortDescription(SelectedPrice.ID, CurrentSortDirection.SortDirection);
                this._sortedCollection =
                    CollectionViewSource.GetDefaultView(SelectedMarket.Symbols.Select(symbol => symbol.PriceFeedModel));
                if (_sortedCollection != null)
                {
                    this._sortedCollection.SortDescriptions.Add(sortInformation);
                }
            }

            if (this._sortedCollection != null)
            {
                this._sortedCollection.Refresh();

                int counter = 0;
                foreach (object sortedItem in this._sortedCollection)
                {
                    if (sortedItem != null)
                    {
                        SymbolPriceFeedModel symbolPriceFeedModel = (SymbolPriceFeedModel)sortedItem;
                        SymbolMapModels[counter].Symbol = this._marketStructure.GetSymbol(symbolPriceFeedModel.ID, symbolPriceFeedModel.MarketID);

                        // Now particular field value from real-time values.
                        SymbolMapModels[counter].Value =
                            typeof(SymbolPriceFeedModel).GetProperty(SelectedPrice.ID)
                                .GetValue(symbolPriceFeedModel, null);

                        decimal? colorRatioValue = null;
                        if (SymbolMapModels[counter].Value is int?)
                        {
                            colorRatioValue = ((int?)SymbolMapModels[counter].Value).HasValue ? (decimal?)((int?)SymbolMapModels[counter].Value).GetValueOrDefault():(decimal?)null;
                        }
                        else if (SymbolMapModels[counter].Value is decimal?)
                        {
                            colorRatioValue = (decimal?)SymbolMapModels[counter].Value;
                        }

                        SymbolMapModels[counter].BackgroundColor = GetColor(this.InvalidColor, colorRatioValue, SelectedPrice.MinimumValue, SelectedPrice.MaximumValue, this.EndColor, this.StartColor);

                        // Increase counter.
                        counter += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the localization of markets combo.
        /// </summary>
        private void ChangeLocalizationOfMarketsCombo()
        {
            MarketModel tempMarket = SelectedMarket;
            View.comboMarkets.ItemsSource = null;
            View.comboMarkets.ItemsSource = Markets;
            View.comboMarkets.SelectedItem = tempMarket;
        }

        /// <summary>
        /// Changes the localization of sortings orders.
        /// </summary>
        private void ChangeLocalizationOfSortingsOrders()
        {
            SortingDirection tempDirection = CurrentSortDirection;
            View.comboSortingOrder.ItemsSource = null;
            View.comboSortingOrder.ItemsSource = SortingDirections;
            View.comboSortingOrder.SelectedItem = tempDirection;
        }

        /// <summary>
        /// Changes the localization of prices columns.
        /// </summary>
        private void ChangeLocalizationOfPricesColumns()
        {
            SymbolPriceFeedModelField tempPriceColumn = SelectedPrice;
            View.comboPricesColumns.ItemsSource = null;
            View.comboPricesColumns.ItemsSource = PricesColumns;
            View.comboPricesColumns.SelectedItem = tempPriceColumn;
        }

        /// <summary>
        /// Changes the value.
        /// </summary>
        public void ChangeValue()
        {
            while (true)
            {
                _mapContentDispatcher.BeginInvoke(this._valueChangedAction);
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Gets the sorted index of the symmbol.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>Sorted Index</returns>
        public int GetSymbolSortedIndex(Symbol symbol)
        {
            if (this._sortedCollection != null)
            {
                this._sortedCollection.MoveCurrentToFirst();
                int counter = 0;
                do
                {
                    if (this._sortedCollection.CurrentItem is SymbolPriceFeedModel)
                    {
                        SymbolPriceFeedModel symbolPriceFeedModel = this._sortedCollection.CurrentItem as SymbolPriceFeedModel;
                        if (symbolPriceFeedModel.ID == symbol.ID && symbolPriceFeedModel.MarketID == symbol.MarketID)
                        {
                            return counter;
                        }
                    }

                    counter++;
                }
                while (this._sortedCollection.MoveCurrentToNext());
            }

            return -1;
        }

        /// <summary>
        /// A handler to update the cell, depending on another price update for this symbol.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.</param>
        private void SymbolFeedModelChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (SelectedPrice != null && !e.PropertyDescriptor.Name.Equals(SelectedPrice.ID))
            {
                return;
            }

            // start a task to update the value of the symbol changed.
            if (this._valueChangedAction != null)
            {
                _mapContentDispatcher.BeginInvoke(this._valueChangedAction);
            }
        }

        /// <summary>
        /// Handles the Elapsed event of the _refreshTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
        private void RefreshTimerElapsed(object sender, ElapsedEventArgs e)
        {
            _mapContentDispatcher.BeginInvoke(_valueChangedAction);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Localizations the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void LocalizationPropertyChanged(
            object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            ChangeLocalizationOfMarketsCombo();
            ChangeLocalizationOfSortingsOrders();
            ChangeLocalizationOfPricesColumns();
            OnPropertyChanged("GridContextMenuItems");
        }

        /// <summary>
        /// Gets the watch list object.
        /// </summary>
        public WatchListItem WatchListObject
        {
            get
            {
                return new WatchListItem
                {
                    Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "watchlistnaming", null).Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_"),
                    ListSource = WatchListSource.MarketMap,
                    UserName = VeltaLor.Infrastructure.Constants.Constants.LogedInUserName,
                    SourceSymbols = SelectedSymbols
                };
            }
        }

        /// <summary>
        /// Gets the open buy order command argument.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    return new OpenOrderEntryCommandArgs
                    {
                        Price = CurrentSelectedSymbol.PriceFeedModel.OfferPrice ?? 0,
                        Quantity = CurrentSelectedSymbol.PriceFeedModel.OfferQuantity ?? 0,
                        Symbol = this._marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                    };
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the open sell order command argument.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    return new OpenOrderEntryCommandArgs
                    {
                        Price = CurrentSelectedSymbol.PriceFeedModel.BidPrice?? 0,
                        Quantity = CurrentSelectedSymbol.PriceFeedModel.BidQuantity ?? 0,
                        Symbol = CurrentSelectedSymbol == null ? null : this._marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                    };
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Grid context menu items.
        /// </summary>
        public DataItemCollection GridContextMenuItems
        {
            get
            {
                foreach (DataItem item in this.CommandMenuItems.Select(cmdMenuItem => this._gridContextMenuItems.FirstOrDefault(d => d.ID == cmdMenuItem.ID)).Where(item => item != null))
                {
                    this._gridContextMenuItems.Remove(item);
                }

                this._gridContextMenuItems.Append(this.CommandMenuItems);
                return this._gridContextMenuItems;
            }
        }
        /// <summary>
        /// Shows the Price Quote view.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        public void OpenPriceQuote(Symbol symbol)
        {
            try
            {
                PriceQuote priceQuoteView = InfrastructureFacade.Instance.Container.Resolve<PriceQuote>();
                this._windowsManagerService.AddViewToWindow(
                   ((ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty)).Window,
                    priceQuoteView,
                    true,
                    false,
                    false);
                ((PriceQuoteViewModel)priceQuoteView.DataContext).SymbolInfo = symbol;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Gets the context parameter value.
        /// </summary>
        /// <param name="commandType">Type of the command.</param>
        /// <returns>Context parameter value.</returns>
        public object GetContextParameterValue(Type commandType)
        {
            if (!commandType.IsAssignableFrom(typeof(ISymbolProvider)))
            {
                return null;
            }

            return this.GetSymbol();
        }

        /// <summary>
        /// Fills the parameters.
        /// </summary>
        /// <param name="functionCode">The function code.</param>
        /// <param name="commandMode">The command mode.</param>
        /// <returns>
        /// Parameters value
        /// </returns>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (functionCode == "FOXX10705")
            {
                parameters.Add("WatchList", WatchListObject);
            }

            if (functionCode == "FOXX20125")
            {
                if (commandMode == "Create_Buy")
                {
                    parameters.Add("OrderEntryArgument", OpenBuyOrderCommandArgument);
                }

                if (commandMode == "Create_Sell")
                {
                    parameters.Add("OrderEntryArgument", OpenSellOrderCommandArgument);
                }
            }

            return parameters;
        }

        /// <summary>
        /// Constructs the custom context menu items.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX10705");
            ContextMenuService.InjectCommands(this, "FOXX20125", "Create_Buy", "Create_Sell");
        }

        /// <summary>
        /// Refreshes the menu items.
        /// </summary>
        public void RefreshMenuItems()
        {
            this._gridContextMenuItems.Clear();
            foreach (DataItem item in this.CommandMenuItems.Select(cmdMenuItem => this._gridContextMenuItems.FirstOrDefault(d => d.ID == cmdMenuItem.ID)).Where(item => item != null))
            {
                this._gridContextMenuItems.Remove(item);
            }

            this._gridContextMenuItems.Append(this.CommandMenuItems);
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketMapModule.Properties.Resources", "MarketMap", null);
            }
        }

        /// <summary>
        /// Gets the view iD.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (this.View != null)
                {
                    object viewMetaData = this.View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                    {
                        return (viewMetaData as ViewMetaData).ID;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Views the closing.
        /// </summary>
        public override void ViewClosing()
        {
            foreach (SymbolMapModel symbolMapModel in SymbolMapModels)
            {
                symbolMapModel.BackgroundColor = null;
            }

            //Unsubscribe the timer ticing event.
            _refreshTimer.Elapsed -= RefreshTimerElapsed;
            _refreshTimer.Stop();

            if (this.CurrentSymbolPricesModels != null)
            {
                // Remove update handler for the feed event.
                this.CurrentSymbolPricesModels.ListChanged -= this.SymbolFeedModelChanged;
            }

            base.ViewClosing();
        }

        /// <summary>
        /// Gets the view iD.
        /// </summary>
        /// <returns>View ID.</returns>
        public override string GetViewId()
        {
            ViewMetaData viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);

            if (viewMetaData == null)
            {
                return string.Empty;
            }

            return viewMetaData.ID;
        }

        /// <summary>
        /// To Gets the Dictionary object that has to save as a state during shutdown.
        /// </summary>
        /// <returns>
        /// Dictionary object as state.
        /// </returns>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                return new Dictionary<string, object>
                {
                    {"Filterationvisibility", View.expander1.IsExpanded},
                    {"SettingVisibility", View.settingexpander.IsExpanded},
                    {"SelectedMarketID", SelectedMarket!=null ? SelectedMarket.ID:string.Empty},
                    {"SelectedDirectionID", CurrentSortDirection.ID},
                    {"SelectedPriceID", SelectedPrice!=null ? SelectedPrice.ID:string.Empty},
                    {"StartColor",new ColorInfo(StartColor)},
                    {"EndColor",new ColorInfo(EndColor)},
                    {"InvalidColor",new ColorInfo(InvalidColor)},
                    {"SelectedFont",SelectedFont?.ToString()??""},
                    {"SelectedFontSize",SelectedFontSize }
                };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Populates the state object.
        /// </summary>
        /// <param name="stateObjetct">The stateobjetct.</param>
        /// <param name="populateStateMode">The populate state mode.</param>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    View.expander1.IsExpanded = (bool)stateObjetct["Filterationvisibility"];
                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settingexpander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }

                    SelectedMarket = this._marketStructure.GetMarketByID((string)stateObjetct["SelectedMarketID"]);
                    if (populateStateMode == PopulateStateMode.All)
                    {
                        CurrentSortDirection = SortingDirections.Single(sd => sd.ID == (string)stateObjetct["SelectedDirectionID"]);
                        SelectedPrice = PricesColumns.Single(pc => pc.ID == (string)stateObjetct["SelectedPriceID"]);
                    }
                    StartColor = ((ColorInfo)stateObjetct["StartColor"]).GetColor();
                    OnPropertyChanged("StartColor");
                    EndColor = ((ColorInfo)stateObjetct["EndColor"]).GetColor();
                    OnPropertyChanged("EndColor");
                    InvalidColor = ((ColorInfo)stateObjetct["InvalidColor"]).GetColor();
                    OnPropertyChanged("InvalidColor");
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// To check whether the saved state is same as current state.
        /// </summary>
        /// <param name="stateObjetct">he Dictionary object.</param>
        /// <returns>
        /// False if the current state is not equal to saved state.
        /// </returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                bool savedFilterationState = (bool)stateObjetct["Filterationvisibility"];
                bool currentFilterationState = View.expander1.IsExpanded;
                if (savedFilterationState != currentFilterationState)
                {
                    return false;
                }

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool savedSettingVisibilityState = (bool)stateObjetct["SettingVisibility"];
                    bool currentSettingVisibilityState = View.settingexpander.IsExpanded;
                    if (savedSettingVisibilityState != currentSettingVisibilityState)
                    {
                        return false;
                    }
                }

                if (!this._marketStructure.GetMarketByID((string)stateObjetct["SelectedMarketID"]).Equals(SelectedMarket))
                {
                    return false;
                }

                if (!SortingDirections.Single(sd => sd.ID == (string)stateObjetct["SelectedDirectionID"]).Equals(CurrentSortDirection))
                {
                    return false;
                }

                if (!PricesColumns.Single(pc => pc.ID == (string)stateObjetct["SelectedPriceID"]).Equals(SelectedPrice))
                {
                    return false;
                }

                var savedStartColor = ((ColorInfo)stateObjetct["StartColor"]).GetColor();
                if (!savedStartColor.Equals(StartColor))
                {
                    return false;
                }

                var savedEndColor = ((ColorInfo)stateObjetct["EndColor"]).GetColor();
                if (!savedEndColor.Equals(EndColor))
                {
                    return false;
                }

                var savedInvalidColor = ((ColorInfo)stateObjetct["InvalidColor"]).GetColor();
                if (!savedInvalidColor.Equals(InvalidColor))
                {
                    return false;
                }

                var savedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                if (savedFont != null && !savedFont.Equals(SelectedFont))
                {
                    return false;
                }
                var savedFontSize = (double)stateObjetct["SelectedFontSize"];
                if (!savedFontSize.Equals(SelectedFontSize))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Applications the theme changed event handler.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeMarketMapColors();
        }

        #endregion
        /// <summary>
        /// Gets the symbol.
        /// </summary>
        /// <returns>returns the current selected symbol</returns>
        public object GetSymbol()
        {
            return this.CurrentSelectedSymbol;
        }

        #region Color Gradient Helper Methods
        /// <summary>
        /// Proportional conversion from one range to another
        /// ProportionalColorValue is Y-value on the line AB
        /// (XY is parameter on the line AB)
        ///A______________B
        ///.             .
        ///.             .   
        ///X______________Y
        /// </summary>
        /// <param name="minValue">X-value as the start of line</param>
        /// <param name="maxValue">X-value as the end of line</param>
        /// <param name="midValue">X-value as the parameter on the line (Input Value)</param>
        /// <param name="minColorIntensity">Y-value as the start of line</param>
        /// <param name="maxColorIntensity">Y-value as the end of line</param>
        /// <returns>Color component intensity</returns>
        private static byte ProportionalColorValue(decimal minValue, decimal maxValue, decimal midValue, int minColorIntensity, int maxColorIntensity)
        {
            if (midValue >= maxValue)
            {
                return (byte)maxColorIntensity;
            }
            if (midValue <= minValue)
            {
                return (byte)minColorIntensity;
            }

            decimal a = (minColorIntensity - maxColorIntensity) / (minValue - maxValue);
            decimal b = minColorIntensity - (a * minValue);

            return (byte)((a * midValue) + b);
        }

        /// <summary>
        /// The get color.
        /// </summary>
        /// <param name="newColor">The new color.</param>
        /// <param name="midValue">The mid value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="endColor">The end color.</param>
        /// <param name="startColor">The start color.</param>
        /// <returns>Color</returns>
        public System.Windows.Media.SolidColorBrush GetColor(
           System.Windows.Media.Color newColor,
           decimal? midValue,
           decimal minValue,
           decimal maxValue,
           System.Windows.Media.Color endColor,
           System.Windows.Media.Color startColor)
        {
            if (!midValue.HasValue)
            {
                return new System.Windows.Media.SolidColorBrush(newColor);
            }

            newColor.R = ProportionalColorValue(minValue, maxValue, midValue.Value, startColor.R, endColor.R);
            newColor.G = ProportionalColorValue(minValue, maxValue, midValue.Value, startColor.G, endColor.G);
            newColor.B = ProportionalColorValue(minValue, maxValue, midValue.Value, startColor.B, endColor.B);
            newColor.A = ProportionalColorValue(minValue, maxValue, midValue.Value, startColor.A, endColor.A);

            return new SolidColorBrush(newColor);
        }
        #endregion

    }
}
