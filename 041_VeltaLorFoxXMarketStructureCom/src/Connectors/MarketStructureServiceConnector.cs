/*
 * Fetches the market structure from a SOAP web service and turns the reply into the client's
 * MarketStructureModel. FetchMarketStructureFromWebService sends the request and checks the reply
 * code. It then waits briefly for the currency lookup to load and builds the sectors, followed by
 * the registered and unregistered markets. Each market is assembled in a fixed order: currencies
 * and trading sessions first, then symbols that look those up, then indices that look up the
 * symbols. Every adapted object is resolved from the Unity container rather than constructed
 * directly. The service client is kept in a field and reused across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference;
using VeltaLor.FoxX.MarketStructureInfrastructure.Exceptions;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Models;
using MarketModel = VeltaLor.FoxX.PricingModelInfrastructure.Models.MarketModel;

namespace VeltaLor.FoxX.MarketStructureCom.Connectors
{
    /// <summary>
    /// Stateful only through the cached service client; the lookups service supplies currencies and
    /// a monitor object shared with whatever loads them.
    /// </summary>
    public class MarketStructureServiceConnector : IMarketStructureConnector
    {
        /// <summary>
        /// Created on the first call and replaced only after the channel enters the Faulted state;
        /// otherwise the same client is reused for every fetch.
        /// </summary>
        private marketstructureservicePortTypeClient _serviceClient;
        private readonly IUnityContainer _container;
        private readonly ILookupsService _lookupsService;

        public MarketStructureServiceConnector(IUnityContainer container, ILookupsService lookupsService)
        {
            _container = container;
            _lookupsService = lookupsService;
        }


        public MarketStructureModel FetchMarketStructureFromWebService()
        {
            // A faulted WCF channel cannot carry further calls, so it is discarded; Abort is used
            // because Close on a faulted channel throws.
            if (_serviceClient == null || _serviceClient.State == System.ServiceModel.CommunicationState.Faulted)
            {
                if (_serviceClient != null) _serviceClient.Abort();

                // The string names an endpoint entry in the application's service model
                // configuration, which supplies address and binding.
                _serviceClient = new marketstructureservicePortTypeClient("marketstructureserviceHttpSoap11Endpoint");
            }
            // The request carries the current localization language ID and a fixed session
            // constant, not a per-user session.
            var marketStructureResponse = _serviceClient. getMarketStructure(new BaseRequest()
            {
                language = InfrastructureFacade.Instance.Localization.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            });

            // The reply code is lower-cased, so "NA" and "na" take the same branch; "0" is
            // success, "na"/"nl" become WSSecurityException, anything else becomes
            // MarketStructureException.
            switch (marketStructureResponse.replyCode.ToLower())
            {
                case "0":
                    // A success code with no model yields null rather than an empty structure, so
                    // callers must handle a null result.
                    if (marketStructureResponse.marketStructureModel == null) return null;
                    // Monitor.Wait must be called while holding the lock; it releases the lock
                    // while waiting, so the currency loader can take it and pulse. The wait
                    // happens once and lasts at most 10 seconds; on timeout the code continues
                    // with whatever lookup exists.
                    lock (_lookupsService.CurrencyLoadingMonitor)
                    {
                        if (_lookupsService.GetLookup<Currency>() == null ||
                            _lookupsService.GetLookup<Currency>().Count == 0)
                            Monitor.Wait(_lookupsService.CurrencyLoadingMonitor, 10000);
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(marketStructureResponse.replyMessage);
                default:
                    if (!string.IsNullOrEmpty(marketStructureResponse.replyMessage))
                        throw new MarketStructureException("Web service raised error code: " + marketStructureResponse.replyCode + " with message: " + marketStructureResponse.replyMessage);
                    else
                        throw new MarketStructureException("Web service unreported error");
            }

            // After a timed-out wait the lookup may still be null, which gives an empty currency
            // list; otherwise each item is cast to Currency.
            var currencyLookup = _lookupsService.GetLookup<Currency>();
            var currencyList = currencyLookup == null ? new List<Currency>() : Array.ConvertAll(currencyLookup.ToArray(),
                item => (Currency)item).ToList();

            // Currencies and Sectors must be on the result before AdaptStructureModel runs,
            // because the market adapters read both from this object.
            var result = new MarketStructureModel(false)
            {
                Currencies = currencyList,
                Sectors = AdaptSectors(marketStructureResponse.marketStructureModel)
            };
            AdaptStructureModel(marketStructureResponse.marketStructureModel, result);
            return result;
        }

        private void AdaptStructureModel(MarketsStructureModel marketsStructureModel,
            MarketStructureModel foxMarketStructureModel)
        {
            // Both lists share the same currencies and sectors; the flag only selects which source
            // array is read.
            foxMarketStructureModel.MarketModels = AdaptMarketModels(marketsStructureModel, foxMarketStructureModel);
            foxMarketStructureModel.UnRegisteredMarketModels = AdaptMarketModels(marketsStructureModel, foxMarketStructureModel, true);
        }

        /// <summary>
        /// Null sector entries are skipped and a missing array gives an empty list, so Sectors is
        /// never null and later lookups by ID are safe to run.
        /// </summary>
        private List<Sector> AdaptSectors(MarketsStructureModel marketsStructureModel)
        {
            if (marketsStructureModel.sectorModels != null)
            {
                var result = new List<Sector>();
                foreach (var sector in marketsStructureModel.sectorModels)
                {
                    if (sector != null)
                    {
                        var foxSector = _container.Resolve<Sector>();
                        foxSector.ID = sector.ID;
                        foxSector.ArabicFullName = sector.arFullName;
                        foxSector.ArabicShortName = sector.arShortName;
                        foxSector.EnglishFullName = sector.enFullName;
                        foxSector.EnglishShortName = sector.enShortName;
                        result.Add(foxSector);
                    }
                }
                return result;
            }
            return new List<Sector>();
        }

        /// <summary>
        /// Per market, Currencies and TradingSessions are set before AdaptSymbols because it reads
        /// both from foxMarket. Indices are matched only against active symbols, never deleted
        /// ones. MainIndex is the first index whose IndexName equals mainIndexId, or null when none
        /// matches.
        /// </summary>
        private List<MarketModel> AdaptMarketModels(MarketsStructureModel marketsStructureModel, MarketStructureModel foxMarketStructureModel, bool unregisted = false)
        {
            var result = new List<MarketModel>();
            var sourceMarketModel = unregisted ? marketsStructureModel.unregisteredMarketModels : marketsStructureModel.marketModels;
            if (sourceMarketModel != null)
            {
                foreach (var marketModel in sourceMarketModel)
                {
                    if (marketModel != null)
                    {
                        var foxMarket = _container.Resolve<MarketModel>();
                        foxMarket.Currencies = foxMarketStructureModel.Currencies;
                        foxMarket.TradingSessions = AdaptTradingSessions(marketModel.traddingSessions);
                        var marketSymbols = AdaptSymbols(foxMarketStructureModel.Sectors, marketModel.products, foxMarket);
                        var marketDeletedSymbols = AdaptSymbols(foxMarketStructureModel.Sectors, marketModel.deletedProducts, foxMarket, true);
                        var indices = AdaptIndices(marketModel.indices, marketSymbols, foxMarket);
                        var mainIndex = indices.FirstOrDefault(index => index.IndexName == marketModel.mainIndexId);

                        foxMarket.ID = marketModel.ID;
                        foxMarket.ArabicFullName = marketModel.arFullName;
                        foxMarket.ArabicShortName = marketModel.arShortName;
                        foxMarket.EnglishFullName = marketModel.enFullName;
                        foxMarket.EnglishShortName = marketModel.enShortName;
                        foxMarket.Symbols = marketSymbols;
                        foxMarket.Indices = indices;
                        foxMarket.MainIndex = mainIndex;
                        foxMarket.DeletedSymbols = marketDeletedSymbols;
                        foxMarket.IsPostingOnlineEnabled = marketModel.postingOnlineEnabled;
                        foxMarket.IsPostingOnlineEnabledSpecified = marketModel.postingOnlineEnabledSpecified;
                        foxMarket.DisclosedVolume = marketModel.disclosedVolume;
                        foxMarket.CalculateMarketDepthTotals = marketModel.marketDepthTotalsCalculated;
                        foxMarket.IsSameDayEnabled = marketModel.sameDayEnabled;
                        foxMarket.IsSameDayEnabledSpecified = marketModel.sameDayEnabledSpecified;
                        foxMarket.ActiveSymbolStatus = marketModel.marketActiveSymbolStatus;
                        foxMarket.Status = marketModel.status;
                        foxMarket.TickValue = marketModel.tickValue;
                        foxMarket.MarketOrderEvaluationPrice = marketModel.marketOrderEvaluationPrice;
                        foxMarket.PortfolioEvaluationPrice = marketModel.portfolioEvaluationPrice;
                        foxMarket.MboRowCount = marketModel.mboMessageRowCount;
                        foxMarket.MbpRowCount = marketModel.mbpMessageRowCount;
                        // A missing or zero conversion becomes 1. For example, null gives 1, 0
                        // gives 1, and 100 stays 100.
                        foxMarket.AmountConversion = marketModel.amountConversion.GetValueOrDefault() == 0 ? 1 : marketModel.amountConversion.GetValueOrDefault();
                        // Can be null; see AdaptTradingPriceConversion.
                        foxMarket.TradingPriceConversions = AdaptTradingPriceConversion(marketModel.tradingPriceConversionModel, foxMarketStructureModel.Currencies);
                        // A null or whitespace-only topic leaves FeedTopic at whatever value the
                        // resolved MarketModel already had.
                        var topic = (marketModel.topic ?? "").Trim();
                        if (topic != string.Empty)
                        {
                            foxMarket.FeedTopic = topic;
                        }
                        // Names are parsed case-insensitively into FeedMessageTypes and OR-ed
                        // together, so two valid names set both flags. Blank or unparseable
                        // entries are ignored, and SupportedMessageTypes stays null if none parse.
                        if (marketModel.messageTypes != null)
                        {
                            foreach (var messageType in marketModel.messageTypes)
                            {
                                FeedMessageTypes mesType;
                                if ((messageType ?? "").Trim() != string.Empty && Enum.TryParse(messageType, true, out mesType))
                                {
                                    if (foxMarket.SupportedMessageTypes != null)
                                    {
                                        foxMarket.SupportedMessageTypes = foxMarket.SupportedMessageTypes | mesType;
                                    }
                                    else
                                    {
                                        foxMarket.SupportedMessageTypes = mesType;
                                    }
                                }
                            }
                        }
                        result.Add(foxMarket);
                    }
                }
                return result;
            }
            return new List<MarketModel>();
        }

        /// <summary>
        /// Returns null, not an empty list, for a missing array or a one-element array holding only
        /// null. ExchangeRate defaults to 0 when absent. Currency is the first entry whose ID
        /// equals currencyId, or null when there is none.
        /// </summary>
        private List<TradingPriceConversion> AdaptTradingPriceConversion(TradingPriceConversionModel[] tradingPriceConversions, List<Currency> currencies)
        {
            if (tradingPriceConversions == null ||
                (tradingPriceConversions.Length == 1 && tradingPriceConversions[0] == null)) return null;
            return tradingPriceConversions.Select(wsModel => new TradingPriceConversion
            {
                BasicRound = wsModel.basicRound,
                NormalRound = wsModel.normalRound,
                ExchangeRate = wsModel.exchangeRate ?? 0,
                SellRoundType = wsModel.sellRoundType,
                BuyRoundType = wsModel.buyRoundType,
                RoundUp = wsModel.roundUp,
                RoundDown = wsModel.roundDown,
                Currency = currencies.FirstOrDefault(currency => currency.ID.Equals(wsModel.currencyId))
            }).ToList();
        }

        /// <summary>
        /// Each index's productIDs are mapped in order to symbols of the same market by ID. IDs
        /// with no matching symbol are dropped, so an index listing three IDs of which one is
        /// unknown ends up with two symbols. When productIDs is null, Symbols keeps the resolved
        /// object's default.
        /// </summary>
        private List<Index> AdaptIndices(IEnumerable<IndexModel> indexModel, IEnumerable<Symbol> marketSymbols, MarketModel market)
        {
            var result = new List<Index>();
            if (indexModel != null)
            {
                foreach (var index in indexModel)
                {
                    if (index != null)
                    {
                        var foxIndex = _container.Resolve<Index>();
                        var productIDs = index.productIDs;
                        if (productIDs != null)
                        {
                            var bindingList = new BindingList<Symbol>();
                            var symbolsIds = productIDs.ToList();
                            // Each lookup scans marketSymbols linearly, so the cost grows with IDs
                            // times symbols.
                            var symbols = symbolsIds.Select(symbolId => marketSymbols.FirstOrDefault(s => s.ID == symbolId));
                            var validSymbols = symbols.Where(resultSymbol => resultSymbol != null);
                            foreach (var symbol in validSymbols)
                            {
                                bindingList.Add(symbol);
                            }
                            foxIndex.Symbols = bindingList;
                        }
                        foxIndex.ID = index.ID;
                        foxIndex.ArabicFullName = index.arFullName;
                        foxIndex.ArabicShortName = index.arShortName;
                        foxIndex.EnglishFullName = index.enFullName;
                        foxIndex.EnglishShortName = index.enShortName;
                        foxIndex.IndexName = index.indexName;
                        foxIndex.Rank = index.rank;
                        foxIndex.IsRankSpecified = index.rankSpecified;
                        // Back-reference to the market being built, whose Indices list is assigned
                        // after this method returns.
                        foxIndex.Market = market;

                        result.Add(foxIndex);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Null entries are skipped and a null input gives an empty list, which AdaptSymbols then
        /// searches by ID.
        /// </summary>
        private List<TradingSession> AdaptTradingSessions(IEnumerable<TradingSessionModel> tradingSessions)
        {
            var result = new List<TradingSession>();
            if (tradingSessions != null)
            {
                foreach (var tradingSession in tradingSessions)
                {
                    if (tradingSession != null)
                    {
                        var session = _container.Resolve<TradingSession>();
                        session.ID = tradingSession.ID;
                        session.ArabicFullName = tradingSession.arFullName;
                        session.ArabicShortName = tradingSession.arShortName;
                        session.EnglishFullName = tradingSession.enFullName;
                        session.EnglishShortName = tradingSession.enShortName;
                        session.TickValue = tradingSession.tradingSessionTickValue;
                        // A missing start or end time is replaced with the local time at the
                        // moment of adaptation, not a value from the service.
                        session.StartTime = tradingSession.startTime ?? DateTime.Now;
                        session.EndTime = tradingSession.endTime ?? DateTime.Now;
                        result.Add(session);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds symbols for one market, resolving the currency, sector and trading session by ID;
        /// any that do not match become null. IsDeleted comes from which list the caller passed,
        /// while IsDeletedSpecified is copied from the product.
        /// </summary>
        private List<Symbol> AdaptSymbols(List<Sector> sectors, IEnumerable<ProductModel> productModel, MarketModel market, bool isdeleted = false)
        {
            var result = new List<Symbol>();
            if (productModel != null)
            {
                foreach (var product in productModel)
                {
                    if (product != null)
                    {
                        // Currency IDs are strings here, so the product's currencyID is converted
                        // with ToString before comparing.
                        var currency = market.Currencies.Find(c => c.ID == product.currencyID.ToString());

                        var symbol = _container.Resolve<Symbol>();
                        symbol.ID = product.ID;
                        symbol.ArabicFullName = product.arFullName;
                        symbol.ArabicShortName = product.arShortName;
                        symbol.EnglishFullName = product.enFullName;
                        symbol.EnglishShortName = product.enShortName;
                        symbol.ISINCode = product.ISINCode;
                        symbol.RICCode = product.RICCode;
                        symbol.Sector = sectors.FirstOrDefault(s => s.ID == product.sectorId);
                        symbol.TradingSession = market.TradingSessions.FirstOrDefault(x => x.ID == product.tradingSessionId);
                        symbol.IsDeleted = isdeleted;
                        symbol.IsDeletedSpecified = product.deletedSpecified;
                        symbol.IsSupportDailyAllocation = product.supportDailyAllocation;
                        symbol.IsSupportDailyAllocationSpecified = product.supportDailyAllocationSpecified;
                        symbol.PriceLossNotificationFlag = product.priceLossNotificationFlag;
                        symbol.NominalValue = product.nominalValue;
                        symbol.ProductType = product.productType;
                        symbol.Market = market;
                        symbol.Currency = currency;
                        DateTime foxExpirationDate;
                        // Tries the exact day/month/year 24-hour pattern first; the quoted slashes
                        // are literal, so the culture's date separator does not apply. It then
                        // falls back to a culture-dependent general parse. If both fail,
                        // ExpirationDate keeps its default.
                        if (DateTime.TryParseExact(product.expireyDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out foxExpirationDate) || DateTime.TryParse(product.expireyDate, out foxExpirationDate))
                        {
                            symbol.ExpirationDate = foxExpirationDate;
                        }
                        symbol.OptionType = product.optionType;
                        symbol.StrikePrice = product.strikePrice;
                        symbol.UnderlyingAsset = product.underlyingInstrumentIsin;

                        result.Add(symbol);
                    }
                }
            }
            return result;
        }
    }
}
