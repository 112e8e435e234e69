/*
 * Stores watch lists in a user-profile SOAP service and keeps two in-memory copies of them: a
 * dictionary keyed by watch-list name, and a bindable list of the names. Reads check the
 * dictionary first. RefreshCache rebuilds both copies from the service's full list. It runs lazily
 * on first use, and again whenever a ConnectionStateChangedEvent reports the connection online.
 * Save and delete send one request each, and only on reply code "0" do they update the dictionary
 * and, through the WPF dispatcher, the name list.
 */
namespace VeltaLor.FoxX.WatchListPersistenceServiceConnector.Connectors
{
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;
    using PricingInfrastructure.SymbolConditionBuilding;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
    using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
    using VeltaLor.FoxX.PricingModelInfrastructure.Models;
    using VeltaLor.FoxX.TradingInfrastructure.Services;
    using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
    using VeltaLor.Infrastructure;
    using VeltaLor.Infrastructure.ConnectionState.Events;
    using VeltaLor.Infrastructure.Constants;
    using VeltaLor.Infrastructure.Models;
    using UserProfileService;

    /// <summary>
    /// Implements IWatchListPersistenceConnector. Each service record is turned into a
    /// WatchListItem by resolving markets, sectors, clients and portfolios through services taken
    /// from the container.
    /// </summary>
    public class WatchListWebServiceConnector : IWatchListPersistenceConnector
    {
        /// <summary>
        /// Created and replaced only by the UserProfileService getter below.
        /// </summary>
        private userprofileservicePortTypeClient _userProfileService;

        /// <summary>
        /// Null until RefreshCache first runs. Each refresh swaps in a new BindingList instance, so
        /// a caller that kept an earlier instance no longer sees later changes.
        /// </summary>
        private BindingList<object> _watchListIdentifiers;

        /// <summary>
        /// Null means nothing has been loaded yet; each public method except GetAllWatchLists
        /// checks this to trigger RefreshCache before using the cache.
        /// </summary>
        private Dictionary<string, WatchListItem> _localCache;

        public WatchListWebServiceConnector()
        {
            // The handler runs on a background thread, so a refresh started by a connection change
            // runs off the UI thread.
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ConnectionStateChangedEvent>().Subscribe(ConnectionStateChanged, ThreadOption.BackgroundThread);
        }

        public userprofileservicePortTypeClient UserProfileService
        {
            get
            {
                // A faulted WCF channel cannot be reused, so it is aborted and a new client is
                // built from the named endpoint configuration.
                if (_userProfileService == null || _userProfileService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_userProfileService != null) _userProfileService.Abort();
                    _userProfileService = new userprofileservicePortTypeClient("userprofileserviceHttpSoap11Endpoint");
                }

                return _userProfileService;
            }
        }

        private void ConnectionStateChanged(ConnectionState connectionState)
        {
            try
            {
                if (connectionState.IsOnline)
                {
                    // Only a change to online reloads the cache; going offline leaves the cached
                    // lists as they are.
                    RefreshCache();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public WatchListItem GetWatchList(String id, String context, String user)
        {
            if (_localCache == null)
            {
                RefreshCache();
            }

            if (_localCache.ContainsKey(id))
            {
                return _localCache[id];
            }

            // On a cache miss, GetAllWatchLists returns the cached values whenever the dictionary
            // has any entries, so the search by name usually runs over the cache. The result is
            // stored under id even when it is null, so later lookups for that id skip the search.
            WatchListItem value = this.GetAllWatchLists(context, user).FirstOrDefault(item => item.Name == id);
            _localCache.Add(id, value);
            return value;
        }

        public List<WatchListItem> GetAllWatchLists(String context, String user)
        {
            // A non-empty cache skips the service call. An empty dictionary counts as no cache and
            // queries the service again.
            if (_localCache != null && _localCache.Values.Count > 0)
            {
                return _localCache.Values.ToList();
            }

            List<WatchListItem> result = new List<WatchListItem>();

            // The context and user arguments are not put into the request.
            BaseRequest request = new BaseRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = InfrastructureFacade.Instance.Localization.FoxLanguageID
            };

            try
            {
                WatchListResponse response = this.UserProfileService.getUserWatchLists(request);
                // Reply code "0" is the success test used throughout this class. Any other code, a
                // null response or an exception gives an empty list.
                if (response != null && response.replyCode == "0" && response.watchLists != null)
                {
                    result = response.watchLists.Select(ConvertFromWatchListToWatchListItem).ToList();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return result;
        }

        public BindingList<object> GetAllWatchListsIdentifiers(String context, String user)
        {
            if (_watchListIdentifiers == null)
            {
                RefreshCache();
            }

            return _watchListIdentifiers;
        }

        public Boolean SaveWatchList(String id, String context, String user, WatchListItem watchList, out String replymessage)
        {
            if (_localCache == null)
            {
                RefreshCache();
            }

            replymessage = String.Empty;

            // The conditions field is sent as an empty string when the item has no expressions;
            // otherwise the expression list is serialized by ConditionManager.
            WatchListRequest request = new WatchListRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = InfrastructureFacade.Instance.Localization.FoxLanguageID,
                watchList = new UserProfileService.WatchList
                {
                    watchListID = id,
                    conditions = watchList.ExpressionList == null || watchList.ExpressionList.Count == 0 ? String.Empty : ConditionManager<Object>.ConvertExpressionListToString(watchList.ExpressionList),
                }
            };

            // Each source maps to a one-letter type code, the reverse of GetWatchListSource. Only
            // custom lists send product IDs, and only fixed lists send client, account, market,
            // index, sector and session fields.
            switch (watchList.ListSource)
            {
                case WatchListSource.DEFAULT_SYMBOL_LIST:
                    request.watchList.watchListType = "A";
                    break;
                case WatchListSource.CUSTOM_SYMBOL_LIST:
                    request.watchList.watchListType = "S";
                    request.watchList.productIDs = watchList.ProductIDsString();
                    break;
                case WatchListSource.FIXED_SYMBOL_LIST:
                    request.watchList.watchListType = "F";
                    if (watchList.Client != null)
                    {
                        // The Specified flags make the serializer emit the optional numeric
                        // fields. Int32.Parse throws FormatException for a non-numeric ID, and
                        // that exception leaves SaveWatchList uncaught.
                        request.watchList.clientIDSpecified = true;
                        request.watchList.clientID = Int32.Parse(watchList.Client.ID);
                    }

                    if (watchList.Portfolio != null)
                    {
                        request.watchList.accountNumberSpecified = true;
                        request.watchList.accountNumber = Int64.Parse(watchList.Portfolio.ID);
                    }

                    if (watchList.Market != null)
                    {
                        // The market flag is set even when Market.ID is null, in which case
                        // marketID keeps its default value.
                        request.watchList.marketIDSpecified = true;
                        if (watchList.Market.ID != null)
                        {
                            request.watchList.marketID = Int32.Parse(watchList.Market.ID);
                        }
                    }

                    if (watchList.Index != null)
                    {
                        request.watchList.indexID = watchList.Index.ID;
                    }

                    if (watchList.Sector != null)
                    {
                        request.watchList.sectorID = watchList.Sector.ID;
                    }

                    if (watchList.TradingSession != null)
                    {
                        request.watchList.tradingSessionID = watchList.TradingSession.ID;
                    }

                    break;
            }

            // This call has no try/catch, so service exceptions reach the caller and the caches
            // stay unchanged.
            BaseResponse response = this.UserProfileService.addWatchList(request);

            if (response.replyCode == "0")
            {
                // The dictionary is keyed by id, while the name list uses watchList.Name.
                if (_localCache.ContainsKey(id))
                {
                    _localCache[id] = watchList;
                }
                else
                {
                    _localCache.Add(id, watchList);
                }

                if (!_watchListIdentifiers.Contains(watchList.Name))
                {
                    // Dispatcher.Invoke runs the change synchronously on the application's
                    // dispatcher thread. BindingList raises ListChanged on whichever thread
                    // changes it.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _watchListIdentifiers.Add(watchList.Name);
                    });
                }
            }
            else
            {
                replymessage = response.replyMessage;
            }

            // Returns true only for code "0"; on any other code, replymessage carries the
            // service's message.
            return response.replyCode == "0";
        }

        public Boolean DeleteWatchList(String id, String context, String user, out String replymessage)
        {
            if (_localCache == null)
            {
                RefreshCache();
            }

            replymessage = String.Empty;

            DeleteWatchListRequest request = new DeleteWatchListRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = InfrastructureFacade.Instance.Localization.FoxLanguageID,
                listID = id
            };

            // As in SaveWatchList, exceptions from the service call are not caught here.
            BaseResponse response = this.UserProfileService.deleteWatchList(request);

            if (response.replyCode == "0")
            {
                _localCache.Remove(id);

                // The name list entry is removed by the same id that keys the dictionary.
                if (_watchListIdentifiers.Contains(request.listID))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _watchListIdentifiers.Remove(request.listID);
                    });
                }
            }
            else
            {
                replymessage = response.replyMessage;
            }

            return response.replyCode == "0";
        }

        private static WatchListItem ConvertFromWatchListToWatchListItem(global::VeltaLor.FoxX.WatchListPersistenceServiceConnector.UserProfileService.WatchList serviceWatchList)
        {
            // Both services are resolved from the container on every conversion.
            IMarketStructure marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();
            ITradingService tradingService = InfrastructureFacade.Instance.Container.Resolve<ITradingService>();

            WatchListItem watchListItem = new WatchListItem()
            {
                ExpressionList = ConditionManager<Object>.ConvertStringToExpressionList(serviceWatchList.conditions),
                Name = serviceWatchList.watchListID,
                ListSource = GetWatchListSource(serviceWatchList.watchListType),
                SourceSymbols = GetWatshListSourceSymbols(serviceWatchList.productIDs)
            };

            // Default lists ignore any stored product IDs and use every feed symbol of the product
            // message type.
            if (watchListItem.ListSource == WatchListSource.DEFAULT_SYMBOL_LIST)
            {
                watchListItem.SourceSymbols = marketStructure.GetFeedSymbols(global::VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes.PAW_MSG_PRODUCT);
            }

            if (watchListItem.ListSource == WatchListSource.FIXED_SYMBOL_LIST)
            {
                watchListItem.Sector = marketStructure.Sectors.FirstOrDefault(x => x.ID == serviceWatchList.sectorID);

                // A market ID of 0 is treated as no market, which leaves market, index and trading
                // session unset. A session ID that is empty or "-1" also leaves the session null.
                if (!serviceWatchList.marketID.Equals(0) && serviceWatchList.marketID != null)
                {
                    watchListItem.Market = marketStructure.GetMarketByID(serviceWatchList.marketID.ToString());
                    watchListItem.Index = marketStructure.GetIndexByID(serviceWatchList.indexID, serviceWatchList.marketID.ToString());
                    watchListItem.TradingSession = watchListItem.Market != null && !String.IsNullOrEmpty(serviceWatchList.tradingSessionID) && serviceWatchList.tradingSessionID != "-1" ? watchListItem.Market.TradingSessions.FirstOrDefault(y => y.ID == serviceWatchList.tradingSessionID) : null;
                }

                if (!serviceWatchList.clientID.Equals(0) && serviceWatchList.clientID != null)
                {
                    watchListItem.Client = tradingService.GetClientData(serviceWatchList.clientID.ToString(), false, null);
                    // A portfolio is looked up only when the account number is non-zero; otherwise
                    // Portfolio is null.
                    watchListItem.Portfolio = !serviceWatchList.accountNumber.Equals(0L) ? tradingService.GetPortfolioByID(serviceWatchList.clientID.ToString(), serviceWatchList.accountNumber, true) : null;
                }
            }

            return watchListItem;
        }

        private static WatchListSource GetWatchListSource(String watchListType)
        {
            switch (watchListType)
            {
                case "A":
                    return WatchListSource.DEFAULT_SYMBOL_LIST;

                case "S":
                    return WatchListSource.CUSTOM_SYMBOL_LIST;

                case "F":
                    return WatchListSource.FIXED_SYMBOL_LIST;
            }

            // Null or unknown type codes fall back to the default list source.
            return WatchListSource.DEFAULT_SYMBOL_LIST;
        }

        /// <summary>
        /// Entries are separated by ';' and each entry's two comma-separated parts go to GetSymbol.
        /// For example, "P1,M1;P2,M2;" calls GetSymbol("P1","M1") and GetSymbol("P2","M2"), and the
        /// trailing empty piece is skipped. Any exception, such as an entry without a comma or a
        /// null input, makes the whole result an empty list.
        /// </summary>
        private static BindingList<Symbol> GetWatshListSourceSymbols(String productsIDs)
        {
            try
            {
                BindingList<Symbol> symbols = new BindingList<Symbol>();

                IMarketStructure marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();

                foreach (String id in productsIDs.Split(';'))
                {
                    // Blank or whitespace-only entries are skipped.
                    if (!String.IsNullOrEmpty(id) && !String.IsNullOrWhiteSpace(id))
                    {
                        var ids = id.Split(',');
                        // Without a resolved market structure no symbols are added, and the list
                        // comes back empty.
                        if (marketStructure != null)
                        {
                            symbols.Add(marketStructure.GetSymbol(ids[0], ids[1]));
                        }
                    }
                }

                return symbols;
            }
            catch
            {
                return new BindingList<Symbol>();
            }
        }

        private void RefreshCache()
        {
            // A new empty dictionary must be assigned before the fetch. Otherwise GetAllWatchLists
            // would see the old non-empty cache and return it instead of calling the service.
            _localCache = new Dictionary<String, WatchListItem>();

            List<WatchListItem> result = this.GetAllWatchLists(String.Empty, String.Empty);

            if (result != null)
            {
                foreach (WatchListItem item in result)
                {
                    // Null items and items without a name are skipped, and on a duplicate name the
                    // first item wins.
                    if (item != null && !String.IsNullOrEmpty(item.Name) && !_localCache.ContainsKey(item.Name))
                    {
                        _localCache.Add(item.Name, item);
                    }
                }
            }

            if (result != null)
            {
                // The name list is taken from the full result, so unlike the dictionary it keeps
                // duplicate names.
                _watchListIdentifiers = new BindingList<Object>(result.Select(item => item.Name).ToList<Object>());
            }
        }
    }
}
