using System.Collections.Generic;
using System.Collections.ObjectModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using System.ComponentModel;

namespace VeltaLor.FoxX.MarketStructureInfrastructure.Services
{
    /// <summary>
    /// Provide the Market structure information
    /// </summary>
    public interface IMarketStructure
    {
        /// <summary>
        /// List of markets
        /// </summary>
        ObservableCollection<MarketModel> MarketModels { get; }

        /// <summary>
        /// List of Currency
        /// </summary>
        ObservableCollection<Currency> Currencies { get; }

        Currency GetCurrencyByID(string currencyID);

        /// <summary>
        /// Return the symbol
        /// </summary>
        /// <param name="symboldId">Symbol ID</param>
        /// <param name="marketID">Market code</param>
        /// <returns>Symbol</returns>
        Symbol GetSymbol(string symboldId, string marketID);

        /// <summary>
        /// Return the symbol
        /// </summary>
        /// <param name="symboldId">Symbol ID</param>
        /// <param name="marketID">Market code</param>
        /// <returns>Symbol</returns>
        Symbol GetSymbol(string symboldId, int marketID);

        /// <summary>
        /// Return the market by its ID
        /// </summary>
        /// <param name="marketID">Market code</param>
        /// <returns>Market</returns>
        MarketModel GetMarketByID(string marketID);

        /// <summary>
        /// Return the market by its ID
        /// </summary>
        /// <param name="marketID">Market code</param>
        /// <returns>Market</returns>
        MarketModel GetMarketByID(int marketID);

        /// <summary>
        /// Return the symbol
        /// </summary>
        /// <param name="symbolId">Symbol ID</param>
        /// <returns>Symbol, null when symbol is not found</returns>
        Symbol GetSymbol(string symbolId);

        /// <summary>
        /// Refresh the catch of market structure
        /// Get the latest structure from pricing model and then load the market structure into model
        /// </summary>
        /// <returns>True on success</returns>
        bool RefreshMarketStructure(string userName);

        /// <summary>
        /// Load the market structure into model, if the catche was not loaded.
        /// </summary>
        /// <returns>True on success</returns>
        bool LoadMarketStructure(string userName);

        /// <summary>
        /// Return the index by name
        /// </summary>
        /// <param name="indexName">Index name</param>
        /// <param name="marketId">Market code</param>
        /// <returns>Index</returns>
        Index GetIndex(string indexName, string marketId);

        /// <summary>
        /// Sectors structure
        /// </summary>
        ObservableCollection<Sector> Sectors { get; }

        /// <summary>
        /// List of deleted symbol
        /// </summary>
        List<Symbol> DeletedSymbols { get; }

        /// <summary>
        /// Return the index by the ID
        /// </summary>
        /// <param name="indexId">Index ID</param>
        /// <param name="marketId">Market code</param>
        /// <returns>Index</returns>
        Index GetIndexByID(string indexId, string marketId);

        void MergeMarketModel(MarketStructureModel storeMarketModels);

        void SaveMarektStructure(string logingId);

        /// <summary>
        /// Return a list of all markets that support corresponding message type
        /// </summary>
        /// <param name="supportedMessageTypes">Type of the messages</param>
        /// <returns>List of pricing markets</returns>
        ObservableCollection<MarketModel> GetFeedMarkets(FeedMessageTypes? supportedMessageTypes = null);

        /// <summary>
        /// Return the list of trading markets (not for feed)
        /// </summary>
        ObservableCollection<MarketModel> TradingMarkets { get; }

        /// <summary>
        /// Return the list of trading symbols (no online symbols)
        /// </summary>
        BindingList<Symbol> TradingSymbols { get; }

        /// <summary>
        /// Return the list of online symbols (subscribed)
        /// </summary>
        BindingList<Symbol> TradingOnlineSymbols { get; }

        /// <summary>
        /// Return the list of offline symbols (not subscribed)
        /// </summary>
        BindingList<Symbol> TradingOfflineSymbols { get; }

        /// <summary>
        /// Return a list of all symbols that support corresponding message type
        /// </summary>
        /// <param name="supportedMessageTypes">Type of the messages</param>
        /// <returns>List of symbols</returns>
        BindingList<Symbol> GetFeedSymbols(FeedMessageTypes supportedMessageTypes);

        /// <summary>
        /// Return the list of trading indices (not for feed)
        /// </summary>
        BindingList<Index> TradingIndices { get; }

        /// <summary>
        /// Return a list of all indices that support corresponding message type
        /// </summary>
        /// <param name="supportedMessageTypes">Type of the messages</param>
        /// <returns>List of indices</returns>
        BindingList<Index> GetFeedIndices(FeedMessageTypes supportedMessageTypes = FeedMessageTypes.INDEX);


        /// <summary>
        /// Return the list of trading markets (not for feed)
        /// </summary>
        BindingList<MarketModel> TradingMarketsLookup { get; }

        /// <summary>
        /// Return a list of all markets that support corresponding message type
        /// </summary>
        /// <param name="supportedMessageTypes">Type of the messages</param>
        /// <returns>List of pricing markets</returns>
        BindingList<MarketModel> GetFeedMarketsLookup(FeedMessageTypes supportedMessageTypes);

        /// <summary>
        /// Unload all symbols/indices in the market
        /// </summary>
        /// <param name="marketIds">Market IDs</param>
        void UnLoadMarkets(IEnumerable<string> marketIds);


    }
}
