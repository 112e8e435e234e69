/*
 * Backs a dialog for choosing symbols. The user narrows the price-update feed symbols by sector,
 * market and a text prefix into a source list, then moves chosen ones into a destination list,
 * which may be the caller's own list. Sector and market choices become a Dynamic LINQ query over
 * the feed symbols, and each rebuild drops anything already in the destination list. A second path
 * filters by sector and market IDs through a specification into SymbolPriceFeedModel, leaving out
 * Selectedmodel. A language change rebinds the view's lists, and OK and Cancel walk up to the
 * hosting dialog, unsubscribe and close it.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Specification;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;

namespace VeltaLor.FoxX.HistoryExportationModule.ViewModel
{
    /// <summary>
    /// Define the View Model of Symbols search View in exportation History Module
    /// </summary>
    public class SymbolSearchSettingsViewModel : SavableViewModel<Dictionary<string, object>> 
    {
        #region Fields
        /// <summary>
        /// Source of the feed markets, sectors and price-update symbols that every list here is
        /// built from.
        /// </summary>
        IMarketStructure _marketStructure;
        /// <summary>
        /// Its PropertyChanged event drives the rebinding handler; the handler is subscribed in the
        /// constructor and released in ViewClosing.
        /// </summary>
        private LocalizationService _localizationService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constuctor of the View Model of Symbols search View in exportation History Module
        /// </summary>
        public SymbolSearchSettingsViewModel(IMarketStructure marketStructure, BindingList<Symbol> distinationSymbols, LocalizationService localizationService)
        {
            _marketStructure = marketStructure;
            _localizationService = localizationService;
            // The subscription lasts until ViewClosing runs, and OK and Cancel call that only when
            // a hosting dialog is found.
            _localizationService.PropertyChanged += _localizationService_PropertyChanged;

            // OK can run only while the destination list holds at least one symbol.
            OkCommand = new DelegateCommand<object>(this.executeOkMethod, this.canExecuteOkMethod);
            CancelCommand = new DelegateCommand<object>(this.executeCancelMethod);

            // When a list is given, that list object itself becomes the destination list, so
            // symbols moved into it are seen by the caller; otherwise the empty list from the
            // field initializer is kept.
            if (distinationSymbols != null)
            {
                DestinationFilterationSymbols = distinationSymbols;
            }
        }

        #endregion Constructor

        #region Seach Symbols methods and function

        /// <summary>
        /// Rebinds the view after a language change: clearing and then re-setting ItemsSource makes
        /// the controls rebuild their items so the names show in the new language.
        /// </summary>
        private void _localizationService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Resetting ItemsSource drops the selection, so the index is saved first and restored
            // afterwards; the lists keep their order because Markets and Sectors are cached.
            int marketIndex = View.comboBoxmarkets.SelectedIndex;
            View.comboBoxmarkets.ItemsSource = null;
            View.comboBoxmarkets.ItemsSource = Markets;
            View.comboBoxmarkets.SelectedIndex = marketIndex;

            int secorIndex = View.comboBoxsectors.SelectedIndex;
            View.comboBoxsectors.ItemsSource = null;
            View.comboBoxsectors.ItemsSource = Sectors;
            View.comboBoxsectors.SelectedIndex = secorIndex;

            View.lstDestination.ItemsSource = null;
            View.lstDestination.ItemsSource = DestinationFilterationSymbols;
            // An empty property name tells WPF bindings that every property changed, which
            // refreshes DialogFlowDirection and the rest.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Climbs the logical tree from View to the first SymbolSearchDialog ancestor; if View is
        /// null or there is no such ancestor, nothing happens and the localization subscription
        /// stays in place.
        /// </summary>
        void executeCancelMethod(object obj)
        {
            for (DependencyObject parent = this.View; parent != null; parent = LogicalTreeHelper.GetParent(parent))
            {
                if (parent is Views.SymbolSearchDialog)
                {
                    // Unsubscribes before the dialog is told to close with a false result.
                    ViewClosing();
                    (parent as Views.SymbolSearchDialog).FireDialogClosing(false);
                    break;
                }
            }
        }

        bool canExecuteOkMethod(object arg)
        {
            if (DestinationFilterationSymbols.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same walk as cancel, but closes the dialog with a true result; the chosen symbols stay
        /// in DestinationFilterationSymbols.
        /// </summary>
        void executeOkMethod(object obj)
        {
            for (DependencyObject parent = this.View; parent != null; parent = LogicalTreeHelper.GetParent(parent))
            {
                if (parent is Views.SymbolSearchDialog)
                {
                    ViewClosing();
                    (parent as Views.SymbolSearchDialog).FireDialogClosing(true);
                    break;
                }
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        public Views.SymbolSearchSettings View { get; set; }

        /// <summary>
        /// Right-to-left whenever the localization service is not set to English.
        /// </summary>
        public FlowDirection DialogFlowDirection
        {
            get
            {
                return (_localizationService.IsEnglish) ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;
            }
        }
        /// <summary>
        /// Exposes the list built by RefreshFilteredSymbols, which replaces the list object on each
        /// run and raises this property's change.
        /// </summary>
        public BindingList<Symbol> SymbolPriceFeedModel
        {
            get
            {
                return _filteredModel;
            }
        }
        
        private BindingList<Symbol> _selectedmodel = new BindingList<Symbol>();
        /// <summary>
        /// Symbols held here are removed from SymbolPriceFeedModel on every refresh.
        /// </summary>
        public BindingList<Symbol> Selectedmodel
        {
            get
            {

                return this._selectedmodel;
            }
            set
            {
                this._selectedmodel = value;
                OnPropertyChanged("Selectedmodel");
            }
        }

        private Symbol _selectedSourceSymbol;
        public Symbol SelectedSourceSymbol
        {
            get
            {
                return _selectedSourceSymbol;
            }
            set
            {
                _selectedSourceSymbol = value;
            }
        }
        private Symbol _selectedDestinationSymbol;

        public Symbol SelectedDestinationSymbol
        {
            get
            {
                return _selectedDestinationSymbol;
            }
            set
            {
                _selectedDestinationSymbol = value;
            }
        }
        private string _currentSectorID;

        /// <summary>
        /// Each assignment, even of the same value, runs RefreshFilteredSymbols again with the new
        /// ID.
        /// </summary>
        public string CurrentSectorID
        {
            get { return _currentSectorID; }
            set
            {
                _currentSectorID = value;
                RefreshFilteredSymbols();
            }
        }
        private string _currentMarketID;

        /// <summary>
        /// Also runs the specification filter again on every assignment.
        /// </summary>
        public string CurrentMarketID
        {
            get { return _currentMarketID; }
            set
            {
                _currentMarketID = value;
                RefreshFilteredSymbols();
            }
        }

        private string _filterText;

        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        /// <value>The filter text.</value>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                _filterText = value;
                // Non-empty text first rebuilds the source list from the sector and market
                // filters. It then keeps only symbols whose trimmed ID or ShortName starts with
                // the text, ignoring case; the text itself is not trimmed. Example: "ab" keeps the
                // ID " ABC " because it becomes "abc". Each symbol's ID must be non-null, and so
                // must its ShortName whenever the ID does not match.
                if (!string.IsNullOrEmpty(_filterText))
                {
                    SetSourceFilterationSymbols();
                    var filteredSymbols = SourceFilterationSymbols.Where(s => s.ID.ToLower().Trim().StartsWith(_filterText.ToLower()) || s.ShortName.Trim().ToLower().StartsWith(_filterText.ToLower()));
                    if (filteredSymbols !=null)
                    {
                        SourceFilterationSymbols = new BindingList<Symbol>(filteredSymbols.ToList());
                    }
                    else
                    {
                        SourceFilterationSymbols = new BindingList<Symbol>();
                    }
                }
                else
                {
                    // Null or empty text just restores the full sector and market result.
                    SetSourceFilterationSymbols();
                }
                this.OnPropertyChanged("FilterText");
            }
        }

        private MarketModel _selectedFilterationMarket;
        /// <summary>
        /// Gets or sets the selected filteration market.
        /// </summary>
        /// <value>The selected filteration market.</value>
        public MarketModel SelectedFilterationMarket
        {
            get
            {
                return this._selectedFilterationMarket;
            }
            set
            {
                this._selectedFilterationMarket = value;
                // Only a non-null market rebuilds the list, and the field is set first so the
                // rebuild uses it. Clearing FilterText already rebuilds the list through its
                // setter, so the list is built twice here. Assigning null leaves the current
                // source list as it is.
                if (_selectedFilterationMarket != null)
                {
                    this.FilterText = string.Empty;
                    SetSourceFilterationSymbols();
                }
                this.OnPropertyChanged("SelectedFilterationMarket");
            }
        }

        private BindingList<MarketModel> _markets;

        /// <summary>
        /// Gets the markets.
        /// </summary>
        /// <value>The markets.</value>
        public BindingList<MarketModel> Markets
        {
            get
            {
                // Loaded once from the price-update feed markets and then cached, so later rebinds
                // reuse the same instance and saved selection indexes still point at the same
                // items.
                if (this._markets == null)
                {
                    this._markets = new BindingList<MarketModel>(_marketStructure.GetFeedMarketsLookup(FeedMessageTypes.PriceUpdate));
                }
                return this._markets;
            }
        }

        private Sector _selectedFilterationSector;

        /// <summary>
        /// Gets or sets the selected filteration sector.
        /// </summary>
        /// <value>The selected filteration sector.</value>
        public Sector SelectedFilterationSector
        {
            get
            {
                return this._selectedFilterationSector;
            }
            set
            {
                _selectedFilterationSector = value;
                if (_selectedFilterationSector != null)
                {
                    this.FilterText = string.Empty;
                    SetSourceFilterationSymbols();
                }
                this.OnPropertyChanged("SelectedFilterationSector");
            }
        }

        private BindingList<Sector> _sectors;
        /// <summary>
        /// Gets the sectors.
        /// </summary>
        /// <value>The sectors.</value>
        public BindingList<Sector> Sectors
        {
            get
            {
                if (this._sectors == null)
                {
                    this._sectors = new BindingList<Sector>(_marketStructure.Sectors);

                    // A sentinel at index 0 with ID "-1"; the query builders treat that ID as no
                    // sector filter.
                    var allSector = new Sector { ID = "-1", ArabicFullName = "<الكل>", EnglishFullName = "<All>" };
                    this._sectors.Insert(0, allSector);
                }
                return this._sectors;
            }
        }

        private BindingList<Symbol> _sourceFilterationSymbols;
        /// <summary>
        /// Gets or sets the source filteration symbols.
        /// </summary>
        /// <value>The source filteration symbols.</value>
        public BindingList<Symbol> SourceFilterationSymbols
        {
            get
            {
                return this._sourceFilterationSymbols;
            }
            set
            {
                this._sourceFilterationSymbols = value;
                OnPropertyChanged("SourceFilterationSymbols");
            }
        }

        private BindingList<Symbol> _destinationFilterationSymbols = new BindingList<Symbol>();
        /// <summary>
        /// Gets or sets the destination filteration symbols.
        /// </summary>
        /// <value>The destination filteration symbols.</value>
        public BindingList<Symbol> DestinationFilterationSymbols
        {
            get
            {
                return this._destinationFilterationSymbols;
            }
            set
            {
                this._destinationFilterationSymbols = value;
                OnPropertyChanged("DestinationFilterationSymbols");
            }
        }
        private BindingList<Symbol> _filteredModel = new BindingList<Symbol>();

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>

        public Symbol SelectedItem { get; set; }

        #region Command

        /// <summary>
        /// Gets or sets the ok command.
        /// </summary>
        /// <value>The ok command.</value>
        public DelegateCommand<object> OkCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand<object> CancelCommand { get; set; }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Adds the symbol to the source filteration symbols.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        internal void AddToSourceFilterationSymbols(Symbol symbol)
        {
            // Rebuilds the current sector and market filter as a Dynamic LINQ string with
            // positional parameters, to decide whether the symbol belongs in the source list.
            var queryBuilder = new StringBuilder();
            var queryValues = new List<object>();

            var isAnd = false;
            if (SelectedFilterationSector != null && SelectedFilterationSector.ID != "-1")
            {
                // Parameters are numbered by queryValues.Count before each Add, so the sector gets
                // @0 and the market gets @0 or @1. Example: sector "12" and market "M1" give "
                // Sector.ID = @0 AND  MarketID = @1" with the values ["12", "M1"].
                queryBuilder.Append(" Sector.ID = @" + queryValues.Count);
                queryValues.Add(SelectedFilterationSector.ID);
                isAnd = true;
            }
            // The market clause needs a non-null ID; isAnd inserts AND only when a sector clause
            // came first.
            if (SelectedFilterationMarket != null && SelectedFilterationMarket.ID != null)
            {
                if (isAnd)
                {
                    queryBuilder.Append(" AND ");
                }
                queryBuilder.Append(" MarketID = @" + queryValues.Count);
                queryValues.Add(SelectedFilterationMarket.ID);
                isAnd = true;
            }
            BindingList<Symbol> SourceSymbols = null;

            var feedSymbols = _marketStructure.GetFeedSymbols(FeedMessageTypes.PriceUpdate).AsQueryable();
            // An empty query means there is no sector or market filter, so every price-update feed
            // symbol counts.
            if (queryBuilder.Length > 0)
            {
                SourceSymbols = new BindingList<Symbol>(feedSymbols.Where(queryBuilder.ToString(), queryValues.ToArray()).ToList());
            }
            else
            {
                SourceSymbols = new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.PriceUpdate).ToList());
            }

            // Membership uses the symbol's equality. Only sector and market are checked, not
            // FilterText and not whether the symbol is already listed. SourceFilterationSymbols
            // must already exist, which SetSourceFilterationSymbols or FilterText provides.
            if (SourceSymbols.Contains(symbol))
            {
                SourceFilterationSymbols.Add(symbol);
            }
        }


        /// <summary>
        /// Sets the source filteration symbols.
        /// </summary>
        public void SetSourceFilterationSymbols()
        {
            // Replaces the source list with the feed symbols that match the current sector and
            // market, building the query the same way AddToSourceFilterationSymbols does.
            var queryBuilder = new StringBuilder();
            var queryValues = new List<object>();

            var isAnd = false;
            if (SelectedFilterationSector != null && SelectedFilterationSector.ID != "-1")
            {
                queryBuilder.Append(" Sector.ID = @" + queryValues.Count);
                queryValues.Add(SelectedFilterationSector.ID);
                isAnd = true;
            }
            if (SelectedFilterationMarket != null && SelectedFilterationMarket.ID != null)
            {
                if (isAnd)
                {
                    queryBuilder.Append(" AND ");
                }
                queryBuilder.Append(" MarketID = @" + queryValues.Count);
                queryValues.Add(SelectedFilterationMarket.ID);
                isAnd = true;
            }

            var feedSymbols = _marketStructure.GetFeedSymbols(FeedMessageTypes.PriceUpdate).AsQueryable();
            if (queryBuilder.Length > 0)
            {
                // Assigning through the property raises SourceFilterationSymbols, so the view
                // picks up the new list object.
                SourceFilterationSymbols = new BindingList<Symbol>(feedSymbols.Where(queryBuilder.ToString(), queryValues.ToArray()).ToList());
            }
            else
            {
                SourceFilterationSymbols = new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.PriceUpdate).ToList());
            }

            // Destination symbols are removed so a symbol appears in only one of the two lists;
            // this runs on the new list, after it is assigned.
            foreach (var symbol in this.DestinationFilterationSymbols)
            {
                SourceFilterationSymbols.Remove(symbol);
            }

        }

        /// <summary>
        /// Refreshes the filtered symbols.
        /// </summary>
        public void RefreshFilteredSymbols()
        {
            // Filters the feed symbols by CurrentSectorID and CurrentMarketID through a
            // specification, apart from the SelectedFilteration properties that drive the source
            // list.
            var specification = new SymbolInMarketSectorSpecification(CurrentSectorID, CurrentMarketID);

            var collectionSearchManager = new SpecificationCollectionSearchManager<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.PriceUpdate), specification);

            _filteredModel = collectionSearchManager.GetFilteredList();

            // Symbols already in Selectedmodel are dropped so they are not offered twice.
            foreach (Symbol s in _selectedmodel)
            {
                _filteredModel.Remove(s);
            }

            // The list object was replaced, so the change must be raised for bindings to see it.
            OnPropertyChanged("SymbolPriceFeedModel");
        }

        #endregion

        #region Page UI

        /// <summary>
        /// Gets the stat object.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetStatObject()
        {
            // No state is saved for this dialog, and IsSameState likewise always reports the state
            // as unchanged.
            return null;
        }

        /// <summary>
        /// Populates the state object.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <param name="populateStateMode">The populate state mode.</param>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {

        }

        /// <summary>
        /// Determines whether this instance is same state the specified state objetct.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            return true;
        }

        /// <summary>
        /// Views the closing.
        /// </summary>
        public override void ViewClosing()
        {
            // Detaches the localization handler so the closed view gets no more rebinding calls
            // and the service's event no longer holds this view model.
            _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
            base.ViewClosing();         
        }
        #endregion Page UI
    }
}
