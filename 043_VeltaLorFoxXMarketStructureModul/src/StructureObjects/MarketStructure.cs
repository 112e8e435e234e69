/*
 * Holds one user's market structure: markets, symbols, indices, sectors and currencies. It serves
 * lookups and bindable lists over that data. The data comes from a per-user local cache through
 * LoadMarketStructure, or from the web service connector through RefreshMarketStructure, which
 * also writes the cache; MergeMarketModel can add more markets later. Each full load first resets
 * the trading lists, the symbol and index dictionaries and the per-message-type feed collections,
 * then passes each market through AddTradingMarket or AddFeedMarket to refill them. Many members
 * dereference MarketStructureModel, so a load or refresh must succeed before they are used.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism;

#endregion

namespace VeltaLor.FoxX.MarketStructureModule.StructureObjects
{
    /// <summary>
    /// Keeps two views of the same markets. Trading views are flat lists of the markets, symbols
    /// and indices marked available for trading. Feed views group markets, symbols and indices by
    /// each FeedMessageTypes flag that a market supports.
    /// </summary>
    public class MarketStructure : IMarketStructure
    {
        #region Instance Members

        #region Data Members

        private readonly IUnityContainer _container;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Rebuilt as a new instance by InitializeTradingDataContainers on every full load, so a
        /// caller holding the previous instance keeps the old contents.
        /// </summary>
        private ObservableCollection<MarketModel> _tradingMarkets;
        private BindingList<Symbol> _tradingSymbols;
        private BindingList<Index> _tradingIndices;
        /// <summary>
        /// Resolved once in the constructor and reused by every refresh.
        /// </summary>
        private readonly IMarketStructureConnector _marketStructureConnector;

        #endregion

        #endregion

        #region Constructor
        
        public MarketStructure(IUnityContainer container, ILoggerFacade loggerFacade)
        {
            // Stays null until LoadMarketStructure or RefreshMarketStructure assigns it; members
            // that dereference it throw before then.
            MarketStructureModel = null;
            _logger = loggerFacade;
            _container = container;
            _logger.Log("Initializing market structure", Category.Info, Priority.Low);
            _marketStructureConnector = _container.Resolve<IMarketStructureConnector>();
        }
        #endregion

        #region Properties

        public ObservableCollection<MarketModel> MarketModels
        {
            get
            {
                // Returns a fresh copy on every read, so adding to or removing from the result
                // does not change the model's list.
                return new ObservableCollection<MarketModel>(MarketStructureModel.MarketModels);
            }
        }

        public ObservableCollection<MarketModel> UnregisteredMarketModels
        {
            get
            {
                // The cached copy is rebuilt from the model only while it is empty; once it holds
                // items, later changes to the model's unregistered list are not reflected here.
                if (_unregisteredMarketModels == null || _unregisteredMarketModels.Count == 0)
                {
                    if (MarketStructureModel != null && MarketStructureModel.UnRegisteredMarketModels != null)
                    {
                        _unregisteredMarketModels = new ObservableCollection<MarketModel>(MarketStructureModel.UnRegisteredMarketModels);
                    }
                }
                return _unregisteredMarketModels;
            }
        }

        public ObservableCollection<Sector> Sectors
        {
            get
            {
                // Unlike MarketModels, this getter returns an empty collection instead of throwing
                // when there is no model or no sector list.
                if (MarketStructureModel != null && MarketStructureModel.Sectors != null)
                {
                    return new ObservableCollection<Sector>(MarketStructureModel.Sectors);
                }
                return new ObservableCollection<Sector>();
            }
        }

        public ObservableCollection<Currency> Currencies
        {
            get
            {
                // Works like UnregisteredMarketModels. InitializeFeedDataContainers replaces the
                // field with an empty collection, which forces the next read to copy again from
                // the newly loaded model.
                if (_currencies == null || _currencies.Count == 0)
                {
                    if (MarketStructureModel != null && MarketStructureModel.Currencies != null)
                    {
                        _currencies = new ObservableCollection<Currency>(MarketStructureModel.Currencies);
                    }
                }
                return _currencies;
            }
        }

        public List<Symbol> DeletedSymbols
        {
            get
            {
                // Collects the deleted symbols of every market into one new list, in market order.
                var symbols = new List<Symbol>();
                if (MarketModels != null)
                {
                    foreach (var market in MarketModels)
                    {
                        symbols.AddRange(market.DeletedSymbols);
                    }
                }
                return symbols;
            }
        }

        private MarketStructureModel MarketStructureModel { get; set; }

        #endregion

        #region Methods

        #region Private Methods
        
        /// <summary>
        /// Sets the back-reference from each symbol, deleted symbol and index to its owning market,
        /// including the string market ID on symbols. TradingOnlineSymbols and UnLoadMarkets depend
        /// on these links.
        /// </summary>
        private void LoadMarketIntoSymbolsIndices()
        {
            if (MarketStructureModel.MarketModels != null)
            {
                foreach (var marketModel in MarketStructureModel.MarketModels)
                {
                    foreach (var symbol in marketModel.Symbols)
                    {
                        symbol.Market = marketModel;
                        symbol.MarketID = marketModel.ID;
                    }
                    foreach (var symbol in marketModel.DeletedSymbols)
                    {
                        symbol.Market = marketModel;
                        symbol.MarketID = marketModel.ID;
                    }

                    foreach (var index in marketModel.Indices)
                    {
                        index.Market = marketModel;
                    }
                }
            }
        }

        /// <summary>
        /// Same linking as the parameterless overload, but for any set of markets; null or empty
        /// symbol, deleted-symbol and index lists are skipped, not dereferenced.
        /// </summary>
        private void LoadMarketIntoSymbolsIndices(IEnumerable<MarketModel> markets)
        {
            foreach (var marketModel in markets)
            {
                if (marketModel.Symbols != null && marketModel.Symbols.Any())
                {
                    foreach (var symbol in marketModel.Symbols)
                    {
                        symbol.Market = marketModel;
                        symbol.MarketID = marketModel.ID;
                    }
                }
                if (marketModel.DeletedSymbols != null && marketModel.DeletedSymbols.Any())
                {
                    foreach (var symbol in marketModel.DeletedSymbols)
                    {
                        symbol.Market = marketModel;
                        symbol.MarketID = marketModel.ID;
                    }
                }
                if (marketModel.Indices != null && marketModel.Indices.Any())
                {
                    foreach (var index in marketModel.Indices)
                    {
                        index.Market = marketModel;
                    }
                }
            }
        }

        private void PopulateModelFromConnector()
        {
            try
            {
                // If the call throws WSSecurityException, the assignment never happens and the
                // previous model stays in place.
                MarketStructureModel = _marketStructureConnector.FetchMarketStructureFromWebService();
                if (MarketStructureModel == null)
                {
                    // An empty model stands in for a null response so that the steps below can
                    // dereference it.
                    MarketStructureModel = new MarketStructureModel(true);  //Return new MarketStructreModel if nothing returned from the server
                }
                // The containers must be reset before the markets are added. AddTradingMarket
                // writes into the new lists, and clearing the dictionaries stops entries from an
                // earlier load from surviving.
                InitializeTradingDataContainers();
                InitializeFeedDataContainers();

                List<MarketModel> tradingMarkets = new List<MarketModel>();
                tradingMarkets.AddRange(MarketStructureModel.MarketModels);
                AddTradingMarkets(tradingMarkets);
                // Unregistered markets go into the symbol dictionary only, so GetSymbol can
                // resolve their symbols, but they are not added to the trading or feed lists.
                AddMarketSymbolToDictionary(MarketStructureModel.UnRegisteredMarketModels);
            }
            catch (WSSecurityException exception)
            {
                // A security failure logs the user out and starts a new login instead of
                // propagating. The method then returns normally, so RefreshMarketStructure still
                // reports true.
                var logInStateManagerService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                logInStateManagerService.LogOutAndReLogIn(exception.Message);
            }
        }

        /// <summary>
        /// Builds a lookup list for pickers. It holds each given market plus a synthetic entry at
        /// index 0 with a null ID and the fixed Arabic and English name "All Markets", which
        /// aggregates every market's sessions, symbols and indices. For example, two markets with 3
        /// and 2 symbols give a 3-item list whose first entry holds all 5 symbols.
        /// </summary>
        private BindingList<MarketModel> GetLookupMarketModels(IEnumerable<MarketModel> markets)
        {
            BindingList<MarketModel> lookup = new BindingList<MarketModel>();
            List<TradingSession> tradingSessions = new List<TradingSession>();
            List<Symbol> symbols = new List<Symbol>();
            List<Index> indices = new List<Index>();
            foreach (var market in markets)
            {
                lookup.Add(market);
                
                tradingSessions.AddRange(market.TradingSessions);
                symbols.AddRange(market.Symbols);
                indices.AddRange(market.Indices);
            }
            var allMarkets = _container.Resolve<MarketModel>();
            allMarkets.ID = null;
            allMarkets.ArabicFullName = "كل الأسواق";
            allMarkets.ArabicShortName = "كل الأسواق";
            allMarkets.EnglishFullName = "All Markets";
            allMarkets.EnglishShortName = "All Markets";
            allMarkets.Symbols = symbols;
            allMarkets.Indices = indices;
            allMarkets.TradingSessions = tradingSessions;
            lookup.Insert(0, allMarkets);
            return lookup;
        }

        private void AddMarketSymbolToDictionary(MarketModel marketModel)
        {
            if (marketModel == null)
            {
                return;
            }
            if (marketModel.Symbols != null)
            {
                foreach(Symbol symbol in marketModel.Symbols)
                {
                    // Keys are the upper-cased symbol ID and market ID, so lookups through
                    // GetSymbol match regardless of case. When a key already exists, the first
                    // symbol added for it is kept.
                    if (symbol.ID != null && marketModel.ID != null && !_symbolDictionary.ContainsKey(symbol.ID.ToUpper(), marketModel.ID.ToUpper()))
                    {
                        _symbolDictionary.Add(symbol.ID.ToUpper(), marketModel.ID.ToUpper(), symbol);
                    }
                }
                // Deleted symbols are indexed too, so lookups still resolve them. A live and a
                // deleted symbol with the same ID in one market share a key, and the live one wins
                // because it is added first.
                foreach (Symbol symbol in marketModel.DeletedSymbols)
                {
                    if (symbol.ID != null && marketModel.ID != null && !_symbolDictionary.ContainsKey(symbol.ID.ToUpper(), marketModel.ID.ToUpper()))
                    {
                        _symbolDictionary.Add(symbol.ID.ToUpper(), marketModel.ID.ToUpper(), symbol);
                    }
                }
            }
        }

        private void AddMarketSymbolToDictionary(IEnumerable<MarketModel> marketModels)
        {
            if (marketModels == null)
            {
                return;
            }
            foreach (MarketModel marketModel in marketModels)
            {
                AddMarketSymbolToDictionary(marketModel);
            }
        }

        private void AddMarketIndicesToDictionary(MarketModel marketModel)
        {
            if (marketModel == null)
            {
                return;
            }
            if (marketModel.Indices != null)
            {
                foreach (Index index in marketModel.Indices)
                {
                    // Index entries are keyed by index name, not by ID, together with the market
                    // ID. An index with a null ID is skipped even though the ID is not part of the
                    // key.
                    if (index.ID != null && marketModel.ID != null && !_indicesDictionary.ContainsKey(index.IndexName.ToUpper(), marketModel.ID.ToUpper()))
                    {
                        _indicesDictionary.Add(index.IndexName.ToUpper(), marketModel.ID.ToUpper(), index);
                    }
                }
            }
        }

        private void AddMarketIndicesToDictionary(IEnumerable<MarketModel> marketModels)
        {
            if (marketModels == null)
            {
                return;
            }
            foreach (MarketModel marketModel in marketModels)
            {
                AddMarketIndicesToDictionary(marketModel);
            }
        }

        private void AddTradingMarkets(IEnumerable<MarketModel> markets)
        {
            foreach (MarketModel market in markets)
            {
                AddTradingMarket(market);
            }
        }

        /// <summary>
        /// Registers a market as tradable. It marks the market available for trading, gives a
        /// market with no message types every type, files it in the feed collections without adding
        /// it to the model's market list, indexes its symbols and indices, and appends them to the
        /// trading lists.
        /// </summary>
        private void AddTradingMarket(MarketModel market)
        {
            _tradingMarkets.Add(market);
            market.IsAvailableForTrading = true;
            // This default must be set before AddFeedMarket, which files the market only under the
            // flags present in SupportedMessageTypes.
            if (!market.SupportedMessageTypes.HasValue)
            {
                market.SupportedMessageTypes = FeedMessageTypes.All;
            }
            AddFeedMarket(market, false);
            AddMarketSymbolToDictionary(market);
            AddMarketIndicesToDictionary(market);
            // Change notifications are switched off during the bulk append, so listeners get no
            // per-item ListChanged event for these additions.
            _tradingSymbols.RaiseListChangedEvents = false;
            _tradingIndices.RaiseListChangedEvents = false;
            _tradingSymbols.AddRange(market.Symbols);
            _tradingIndices.AddRange(market.Indices);
            _tradingSymbols.RaiseListChangedEvents = true;
            _tradingIndices.RaiseListChangedEvents = true;
        }

        private void InitializeTradingDataContainers()
        {
            _tradingSymbols = new BindingList<Symbol>();
            _tradingIndices = new BindingList<Index>();
            _tradingMarkets = new ObservableCollection<MarketModel>();
            // The dictionaries are readonly, so they are cleared in place instead of being
            // replaced like the lists above.
            _symbolDictionary.Clear();
            _indicesDictionary.Clear();
        }

        private void InitializeFeedDataContainers()
        {
            _allFeedIndices.Clear();
            _allFeedMarkets.Clear();
            _allFeedSymbols.Clear();
            // The feed dictionaries are cleared, but the currency collection is replaced; the
            // Currencies getter then copies it again from the current model.
            _currencies = new ObservableCollection<Currency>();
        }

        private void AddFeedCurrency(Currency currency)
        {
            if (currency == null)
            {
                return;
            }
            // Currencies are deduplicated by CurrencyID, so a merged currency whose ID is already
            // present is ignored.
            if (!MarketStructureModel.Currencies.Any(c => c.CurrencyID == currency.CurrencyID))
            {
                MarketStructureModel.Currencies.Add(currency);
            }
        }

        private void AddFeedSector(Sector sector)
        {
            if (sector == null)
            {
                return;
            }
            // Sectors are deduplicated by ID, the same way currencies are.
            if (!MarketStructureModel.Sectors.Any(s => s.ID == sector.ID))
            {
                MarketStructureModel.Sectors.Add(sector);
            }
        }

        /// <summary>
        /// Adds the market, its symbols and its indices to the per-type feed collections for each
        /// flag it supports, creating a collection on first use of a type. The flag false keeps the
        /// model's market list unchanged, which callers use when the market already comes from that
        /// list.
        /// </summary>
        private void AddFeedMarket(MarketModel marketModel, bool shouldAddToMarkets = true)
        {
            if (marketModel != null)
            {
                // Distinct removes enum members that share a numeric value, so a market is not
                // filed twice under the same key.
                foreach (FeedMessageTypes feedMessageType in Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct())
                {
                    // A null SupportedMessageTypes is read as the enum's default value in this
                    // check.
                    if (marketModel.SupportedMessageTypes.GetValueOrDefault().HasFlag(feedMessageType))
                    {
                        if (_allFeedMarkets.ContainsKey(feedMessageType))
                        {
                            _allFeedMarkets[feedMessageType].Add(marketModel);
                        }
                        else
                        {
                            _allFeedMarkets.Add(feedMessageType, new ObservableCollection<MarketModel> { marketModel });
                        }

                        if (_allFeedIndices.ContainsKey(feedMessageType))
                        {
                            _allFeedIndices[feedMessageType].AddRange(marketModel.Indices);
                        }
                        else
                        {
                            // The first market for a type seeds a new list from a ToList copy;
                            // later markets append to that list.
                            _allFeedIndices.Add(feedMessageType, new BindingList<Index>(marketModel.Indices.ToList()));
                        }

                        if (_allFeedSymbols.ContainsKey(feedMessageType))
                        {
                            _allFeedSymbols[feedMessageType].AddRange(marketModel.Symbols);
                        }
                        else
                        {
                            _allFeedSymbols.Add(feedMessageType, new BindingList<Symbol>(marketModel.Symbols.ToList()));
                        }
                    }
                }
                if (shouldAddToMarkets)
                {
                    MarketStructureModel.MarketModels.Add(marketModel);
                }
            }
        }

        /// <summary>
        /// Removes every trace of one market ID from the per-type feed collections, the model's
        /// market list and the unregistered list. The trading lists and lookup dictionaries are not
        /// touched here, so GetSymbol can still return symbols of an unloaded market.
        /// </summary>
        private void UnLoadMarkets(string marketId)
        {
            foreach (FeedMessageTypes feedMessageType in Enum.GetValues(typeof(FeedMessageTypes)))
            {
                if (_allFeedSymbols.ContainsKey(feedMessageType))
                {
                    // Each query is copied with ToList before removal, because removing items from
                    // a collection while enumerating it throws.
                    foreach (var symbol in _allFeedSymbols[feedMessageType].Where(s => s.MarketID == marketId).ToList())
                    {
                        _allFeedSymbols[feedMessageType].Remove(symbol);
                    }
                }
                if (_allFeedIndices.ContainsKey(feedMessageType))
                {
                    // This filter reads index.Market.ID, so it relies on the back-references set
                    // by LoadMarketIntoSymbolsIndices.
                    foreach (var index in _allFeedIndices[feedMessageType].Where(i => i.Market.ID == marketId).ToList())
                    {
                        _allFeedIndices[feedMessageType].Remove(index);
                    }
                }

                if (_allFeedMarkets.ContainsKey(feedMessageType))
                {
                    foreach (var marketModel in _allFeedMarkets[feedMessageType].Where(m => m.ID == marketId).ToList())
                    {
                        // A market filed under several types is met once per type, so this removal
                        // runs again for it; later attempts find nothing to remove.
                        MarketStructureModel.MarketModels.Remove(marketModel);
                        UnregisteredMarketModels.Remove(marketModel);
                        _allFeedMarkets[feedMessageType].Remove(marketModel);
                    }
                }
            }
        }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Loads subscribed to markets from local persistence cache
        /// This method is meant to be called on login
        /// </summary>
        public bool LoadMarketStructure(string userName)
        {
            // Returns true only when a cache entry exists for the user and a model ends up
            // present. If the same user loaded last time, the current in-memory model is kept and
            // nothing is reloaded.
            try
            {
                var cacheResponse = CacheManager<MarketStructureModel>.LoadByContext(MarketStructureCacheFileName, typeof(MarketStructure).Name, userName);
                if (cacheResponse != null)
                {
                     try
                    {
                        if (_lastUser != userName)
                        {
                            MarketStructureModel = CacheManager<MarketStructureModel>.LoadByContext(MarketStructureCacheFileName, typeof(MarketStructure).Name, userName);
                            if (MarketStructureModel != null)
                            {
                                InitializeTradingDataContainers();
                                InitializeFeedDataContainers();
                                foreach (var market in MarketStructureModel.MarketModels)
                                {
                                    // Cached markets keep their IsAvailableForTrading flag from
                                    // when they were saved, which decides whether they return to
                                    // the trading lists or only to the feed collections.
                                    if (market.IsAvailableForTrading)
                                    {
                                        AddTradingMarket(market);
                                    }
                                    else
                                    {
                                        AddFeedMarket(market, false);
                                    }
                                }
                                AddMarketSymbolToDictionary(MarketStructureModel.UnRegisteredMarketModels);
                                // Back-references are set after all markets are added; nothing in
                                // the loop above depends on them.
                                LoadMarketIntoSymbolsIndices(MarketStructureModel.UnRegisteredMarketModels);
                                LoadMarketIntoSymbolsIndices(MarketStructureModel.MarketModels);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        InfrastructureFacade.Instance.HandleException(ex);
                        return false;
                    }
                }
                else
                {
                    _logger.Log("Could not populate market structure objects", Category.Exception, Priority.High);
                    return false;
                }
                if (MarketStructureModel == null)
                {
                    _logger.Log("Could not populate market structure objects", Category.Exception, Priority.High);
                    return false;
                }
                // The user is recorded only after a successful load, so a failed attempt is
                // retried on the next call.
                _lastUser = userName;
                return true;
            }
            catch (Exception e)
            {
                // An exception while there is no model yet is swallowed and only returns false; it
                // is reported only when a model already exists.
                if (MarketStructureModel != null)
                {
                    InfrastructureFacade.Instance.HandleException(e);
                }
                return false;
            }
        }
        

        /// <summary>
        /// Tries to fetch subscribed to markets from web service and saves them to the local persistence cache
        /// </summary>
        public bool RefreshMarketStructure(string userName)
        {
            // The user is recorded before the fetch, so a later LoadMarketStructure for the same
            // user skips reading the cache and keeps this refreshed model.
            _lastUser = userName;
            try
            {
                PopulateModelFromConnector();
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return false;
            }
            try
            {
                // The cache is written only when the model and its market, sector and currency
                // lists are all present, and not when running as an XBAP browser application.
                if (this.MarketStructureModel != null && this.MarketStructureModel.MarketModels != null && this.MarketStructureModel.Sectors != null && this.MarketStructureModel.Currencies != null && !InfrastructureFacade.IsXbap)
                {
                    CacheManager<MarketStructureModel>.SaveByContext(MarketStructureCacheFileName, typeof(MarketStructure).Name, this.MarketStructureModel, false, userName);
                }
                if (MarketStructureModel != null)
                {
                    LoadMarketIntoSymbolsIndices(MarketStructureModel.MarketModels);
                    LoadMarketIntoSymbolsIndices(MarketStructureModel.UnRegisteredMarketModels);
                }
                return true;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                // Unlike the fetch step above, a failure while saving or linking is reported and
                // then rethrown to the caller.
                throw;
            }
        }

        public Symbol GetSymbol(string symboldId, string marketID)
        {
            // A null or empty symbol ID or market ID returns null without a lookup. Both parts are
            // upper-cased to match how keys are stored.
            if (!string.IsNullOrEmpty(symboldId) && !string.IsNullOrEmpty(marketID))
            {
                if (_symbolDictionary.ContainsKey(new KeyPair<string, string>(symboldId.ToUpper(), marketID.ToUpper())))
                {
                    return _symbolDictionary[symboldId.ToUpper(), marketID.ToUpper()];
                }
            }
            return null;
        }

        public Symbol GetSymbol(string symboldId, int marketID)
        {
            try
            {
                // The numeric market ID becomes its decimal string, for example 5 becomes "5",
                // before the string overload is used.
                return GetSymbol(symboldId, marketID.ToString());
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        public Symbol GetSymbol(string symboldId)
        {
            // Scans every indexed symbol across all markets and compares IDs without regard to
            // case. It returns the first match in dictionary enumeration order, so when the ID
            // exists in several markets, which one is returned is not tied to a market.
            return _symbolDictionary.Values.Where(s => s.ID.ToLower() == symboldId.ToLower()).FirstOrDefault();
        }

        public MarketModel GetMarketByID(string marketID)
        {
            // Unlike the symbol lookups, this is an exact, case-sensitive match on the market ID,
            // and it searches only the model's market list, not the unregistered markets.
            return MarketStructureModel.MarketModels.Find(m => m.ID == marketID);
        }

        public MarketModel GetMarketByID(int marketID)
        {
            return MarketStructureModel.MarketModels.Find(m => m.ID == marketID.ToString());
        }

        public Index GetIndexByID(string indexID, string marketId)
        {
            return GetIndex(indexID, marketId);
        }

        public void SaveMarektStructure(string loginId)
        {
            if (!InfrastructureFacade.IsXbap)
            {
                // Nothing is written when running as an XBAP browser application, matching the
                // save condition in RefreshMarketStructure.
                CacheManager<MarketStructureModel>.SaveByContext(MarketStructureCacheFileName, typeof(MarketStructure).Name, MarketStructureModel, false, loginId);
            }
        }

        /// <summary>
        /// Adds markets from another structure as feed-only markets and appends them to the model's
        /// market list. It also merges sectors and currencies by ID, then links and indexes the new
        /// symbols and indices. The sector and currency lists are enumerated without null checks
        /// whenever the market list is present.
        /// </summary>
        public void MergeMarketModel(MarketStructureModel storeMarketStructure)
        {
            if (storeMarketStructure.MarketModels != null)
            {
                foreach(var market in storeMarketStructure.MarketModels)
                {
                    AddFeedMarket(market);
                }
                foreach(var sector in storeMarketStructure.Sectors)
                {
                    AddFeedSector(sector);
                }
                foreach (var currency in storeMarketStructure.Currencies)
                {
                    AddFeedCurrency(currency);
                }
                LoadMarketIntoSymbolsIndices(storeMarketStructure.MarketModels);
                AddMarketSymbolToDictionary(storeMarketStructure.MarketModels);
                AddMarketIndicesToDictionary(storeMarketStructure.MarketModels);
            }
        }

        public Index GetIndex(string indexName, string marketID)
        {
            try
            {
                // The same upper-cased two-part key used by AddMarketIndicesToDictionary, with the
                // index name in place of an ID.
                if (!string.IsNullOrEmpty(indexName) && !string.IsNullOrEmpty(marketID) && _indicesDictionary.ContainsKey(new KeyPair<string, string>(indexName.ToUpper(), marketID.ToUpper())))
                {
                    return _indicesDictionary[indexName.ToUpper(), marketID.ToUpper()];
                }
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        public Currency GetCurrencyByID(string currencyID)
        {
            // This matches on ID, while AddFeedCurrency deduplicates on CurrencyID.
            return MarketStructureModel.Currencies.FirstOrDefault(currency => currency.ID == currencyID);
        }

        public ObservableCollection<MarketModel> GetFeedMarkets(FeedMessageTypes? supportedMessageTypes = null)
        {
            // With no argument, the All value is used, so every type present in the All mask is
            // considered.
            if (! supportedMessageTypes.HasValue)
            {
                supportedMessageTypes = FeedMessageTypes.All;
            }
            var markets = new ObservableCollection<MarketModel>();
            foreach (FeedMessageTypes feedMessageType in Enum.GetValues(typeof(FeedMessageTypes)))
            {
                if (supportedMessageTypes.Value.HasFlag(feedMessageType) && _allFeedMarkets.ContainsKey(feedMessageType))
                {
                    var feedMarkets = _allFeedMarkets[feedMessageType];
                    // The Contains check means a market filed under several requested types
                    // appears once. For example, a market under both Snapshot and All is added
                    // only on the first match.
                    markets.AddRange(feedMarkets.Where(m => !markets.Contains(m)));
                }
            }
            return markets;
        }

        #endregion

        #endregion
        
        #region IMarketStructure Members

        public ObservableCollection<MarketModel> TradingMarkets
        {
            get
            {
                return _tradingMarkets;
            }
        }

        public BindingList<Symbol> TradingSymbols
        {
            get
            {
                return _tradingSymbols;
            }
        }

        /// <summary>
        /// Builds a new filtered list on every read. It needs each trading symbol's Market
        /// back-reference set, and returns null before the first load.
        /// </summary>
        public BindingList<Symbol> TradingOnlineSymbols
        {
            get
            {
                if (_tradingSymbols != null)
                {
                    return new BindingList<Symbol>(_tradingSymbols.Where(symbol => !symbol.Market.IsOfflineMarket).ToList());
                }
                return null;
            }
        }

        public BindingList<Symbol> TradingOfflineSymbols
        {
            get
            {
                if (_tradingSymbols != null)
                {
                    return new BindingList<Symbol>(_tradingSymbols.Where(symbol => symbol.Market.IsOfflineMarket).ToList());
                }
                return null;
            }
        }

        /// <summary>
        /// Merges the symbol lists of every requested type into a new list, in enum order. The
        /// filter uses HashSet.Add, which returns true only the first time a symbol is seen, so
        /// each symbol appears once.
        /// </summary>
        public BindingList<Symbol> GetFeedSymbols(FeedMessageTypes supportedMessageTypes)
        {
            var messageTypes = Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct();
            var symbols = new BindingList<Symbol>();
            var added = new HashSet<Symbol>();
            foreach (FeedMessageTypes feedMessageType in messageTypes)
            {
                if (supportedMessageTypes.HasFlag(feedMessageType) && _allFeedSymbols.ContainsKey(feedMessageType))
                {
                    var feedSymbols = _allFeedSymbols[feedMessageType];
                    symbols.AddRange(feedSymbols.Where(added.Add));
                }
            }
            return symbols;
        }
        
        public BindingList<Index> TradingIndices
        {
            get
            {
                return _tradingIndices;
            }
        }

        /// <summary>
        /// Unlike the symbol and market getters, this getter does not deduplicate. An index whose
        /// market is filed under two requested types appears twice in the result.
        /// </summary>
        public BindingList<Index> GetFeedIndices(FeedMessageTypes supportedMessageTypes = FeedMessageTypes.Snapshot)
        {
            var messageTypes = Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct();
            var indices = new BindingList<Index>();
            foreach (FeedMessageTypes feedMessageType in messageTypes)
            {
                if (supportedMessageTypes.HasFlag(feedMessageType) && _allFeedIndices.ContainsKey(feedMessageType))
                {
                    var feedIndices = _allFeedIndices[feedMessageType];
                    indices.AddRange(feedIndices);
                }
            }
            return indices;
        }

        public BindingList<MarketModel> TradingMarketsLookup
        {
            get
            {
                // Each read builds a new lookup list, including a new synthetic aggregate entry.
                return GetLookupMarketModels(TradingMarkets);
            }
        }

        /// <summary>
        /// Collects the distinct markets for the requested types, then wraps them with the
        /// synthetic aggregate entry at index 0 through GetLookupMarketModels.
        /// </summary>
        public BindingList<MarketModel> GetFeedMarketsLookup(FeedMessageTypes supportedMessageTypes)
        {
            var messageTypes = Enum.GetValues(typeof(FeedMessageTypes));
            var markets = new BindingList<MarketModel>();
            foreach (FeedMessageTypes feedMessageType in messageTypes)
            {
                if (supportedMessageTypes.HasFlag(feedMessageType) && _allFeedMarkets.ContainsKey(feedMessageType))
                {
                    var feedMarkets = _allFeedMarkets[feedMessageType];
                    if (feedMarkets != null)
                    {
                        markets.AddRange(feedMarkets.Where(m => !markets.Contains(m)));
                    }
                }
            }
            return GetLookupMarketModels(markets);
        }

        public void UnLoadMarkets(IEnumerable<string> marketIds)
        {
            foreach (string marketId in marketIds)
            {
                UnLoadMarkets(marketId);
            }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Keyed by upper-cased symbol ID and market ID. It is filled by
        /// AddMarketSymbolToDictionary and cleared on every full load.
        /// </summary>
        private readonly KeyPairDictionary<string, string, Symbol> _symbolDictionary = new KeyPairDictionary<string, string, Symbol>();
        private readonly KeyPairDictionary<string, string, Index> _indicesDictionary = new KeyPairDictionary<string, string, Index>();
        private const string MarketStructureCacheFileName = @"MarketStrctureCache.xml";
        /// <summary>
        /// The user whose data is currently loaded. LoadMarketStructure compares against it to skip
        /// reloading for the same user.
        /// </summary>
        private string _lastUser = string.Empty;
        /// <summary>
        /// Per message type, the symbols of every market that supports that type. A symbol appears
        /// in each list whose type its market supports.
        /// </summary>
        private readonly Dictionary<VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes, BindingList<Symbol>> _allFeedSymbols = new Dictionary<FeedMessageTypes, BindingList<Symbol>>();
        private readonly Dictionary<FeedMessageTypes, BindingList<Index>> _allFeedIndices = new Dictionary<FeedMessageTypes, BindingList<Index>>();
        private readonly Dictionary<FeedMessageTypes, ObservableCollection<MarketModel>> _allFeedMarkets = new Dictionary<FeedMessageTypes, ObservableCollection<MarketModel>>();
        /// <summary>
        /// A lazy copy of the model's unregistered markets, read through the
        /// UnregisteredMarketModels property.
        /// </summary>
        private ObservableCollection<MarketModel> _unregisteredMarketModels = new ObservableCollection<MarketModel>();
        private ObservableCollection<Currency> _currencies = new ObservableCollection<Currency>();
        #endregion

    }
}
