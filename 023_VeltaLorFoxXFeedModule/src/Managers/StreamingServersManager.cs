/*
 * Keeps the registered feed service configurations and one streaming connector per server URL, and
 * publishes the feed sources they contain in a bindable list for the UI. Event aggregator events
 * drive it. Before login the snapshot is loaded. After login a broker configuration is built from
 * the trading markets and registered. On logout or a lost connection configurations are removed,
 * and any connector whose URL no remaining configuration lists is disconnected. Starting a source
 * runs its connector's Start on a background thread recorded by the source's hash code. Changes to
 * the bindable list are queued to the main window dispatcher, and the methods marked Synchronized
 * lock on the instance.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using Xceed.Wpf.DataGrid;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Encryption;
using VeltaLor.Infrastructure.Security;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using SearchCriteria = VeltaLor.FoxX.FeedInfrastructure.Services.SearchCriteria;

#endregion

namespace VeltaLor.FoxX.FeedModule.Managers
{
    /// <summary>
    /// Serves as both the streaming servers manager and the feed registration service, so symbol
    /// registration and configuration handling share the same connectors.
    /// </summary>
    internal class StreamingServersManager : IStreamingServersManager, IFeedRegisterationService
    {
        private readonly IUnityContainer _container;
        private readonly IMarketStructure _marketStructureService;
        private readonly IEventAggregator _evantAggregator;
        private readonly ISnapShotService _snapShotServicer;
        private readonly IConnectionStateManager _connectionStateManager;
        private readonly IHistoricalDataService _historicalDataService;
        /// <summary>
        /// Configurations in the order they were added; GetFeedConnector and StartStopFeed take the
        /// first match, so this order decides which configuration wins.
        /// </summary>
        private readonly List<FeedServiceConfiguration> _feedServicesConfigurations;
        /// <summary>
        /// One connector per server URL; every configuration that lists the same URL shares that
        /// connector.
        /// </summary>
        private readonly Dictionary<string, IStreamingServerConnector> _serversConnectors;
        /// <summary>
        /// Maps the string form of a source's hash code to the thread that runs the connector's
        /// Start for that source, so stopping can abort it.
        /// </summary>
        private Dictionary<string, Thread> _sourcesthreadDictionary = new Dictionary<string, Thread>();
        /// <summary>
        /// Set on each accepted login; AddConfiguration compares against it by reference to skip
        /// auto-starting broker sources.
        /// </summary>
        private FeedServiceConfiguration _brokerConfiguration;

        public StreamingServersManager(IUnityContainer container, IMarketStructure marketStructureService, IEventAggregator evantAggregator, ISnapShotService snapShotServicer, IConnectionStateManager connectionStateManager, IHistoricalDataService historicalDataService)
        {
            _container = container;
            _marketStructureService = marketStructureService;
            _evantAggregator = evantAggregator;
            _snapShotServicer = snapShotServicer;
            _connectionStateManager = connectionStateManager;
            _historicalDataService = historicalDataService;
            _feedServicesConfigurations = new List<FeedServiceConfiguration>();
            _serversConnectors = new Dictionary<string, IStreamingServerConnector>();
            // Connection and login handlers run on background threads. BeforeLogedIn runs on the
            // publisher thread, so the snapshot work ends before the publisher goes on. Logout
            // passes a ToArray copy, so RemoveConfiguration can change the list while working
            // through that copy.
            _evantAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(ConnectionStateChanged, ThreadOption.BackgroundThread);
            _evantAggregator.GetEvent<BeforeLogedInEvent>().Subscribe(HandelBeforeLogedInEvent, ThreadOption.PublisherThread);
            _evantAggregator.GetEvent<UserLogedInEvent>().Subscribe(HandelUserLogedInEvent, ThreadOption.BackgroundThread);
            _evantAggregator.GetEvent<UserLogedOutEvent>().Subscribe(e => { RemoveConfiguration(_feedServicesConfigurations.ToArray()); }, ThreadOption.BackgroundThread);

            // Bound to the UI, so AddConfiguration and RemoveConfiguration change it only through
            // the dispatcher.
            AvailableFeedSources = new BindingList<SourceInfo>();
        }

        public System.ComponentModel.BindingList<SourceInfo> AvailableFeedSources { get; private set; }
        /// <summary>
        /// Static, so converters registered through any instance are shared; Dictionary.Add throws
        /// if the same type is registered twice.
        /// </summary>
        private static readonly Dictionary<Type, ConversionMethod> ConversionMethods = new Dictionary<Type, ConversionMethod>();

        /// <summary>
        /// Hands the session key, IV and session id of the login state service to the broker feed
        /// server; IsLoggedIn reports the connection manager's online state, not the login service.
        /// </summary>
        public class BrokerSecurityContext : ISecurityContext
        {
            private readonly ILogInStateManagerService _logInStateManagerService;
            private readonly IConnectionStateManager _connectionStateManager;
            public BrokerSecurityContext(ILogInStateManagerService loginStateManagerService, IConnectionStateManager connectionStateManager)
            {
                _logInStateManagerService = loginStateManagerService;
                _connectionStateManager = connectionStateManager;
            }

            public byte[] SymmetricKey
            {
                get { return _logInStateManagerService.SymmetricKey; }
            }

            public byte[] SymmetricIv
            {
                get { return _logInStateManagerService.SymmetricIv; }
            }

            public string SessionId
            {
                get { return _logInStateManagerService.SessionId; }
            }

            public bool IsLoggedIn
            {
                get { return _connectionStateManager.IsOnline; }
            }
        }

        /// <summary>
        /// Builds a configuration with ServiceId "Broker" holding one server and one
        /// price-and-history source per trading market, each marked active. The topic falls back to
        /// the market ID when FeedTopic is null or empty, so a market "X" with FeedTopic "" listens
        /// on topic "X".
        /// </summary>
        private FeedServiceConfiguration GetBrokerServerConfiguration(User currentUser)
        {
            var brokerConfiguration = new FeedServiceConfiguration {ServiceId = "Broker"};

            var feedServerInfo = new FeedServerInfo
            {
                Url = AesEncryption.DecryptString(Constants.PricingServerUrl),
                FailoverUrls = InfrastructureFacade.Instance.ActiveMqwsConfigurationModels,
                PSIntegrationLevel = Constants.PSIntegrationLevel,
                SecurityContext = _container.Resolve<BrokerSecurityContext>(),
                DbFeedGroupId = Constants.PricingJmsxGroupId
            };

            foreach (var marketModel in _marketStructureService.TradingMarkets)
            {
                var sourceInfo = new SourceInfo
                {
                    SourceModel = marketModel,
                    LogicalSourceId = marketModel.ID,
                    LogicalIdType = SourceInfo.IdType.String,
                    TopicName = string.IsNullOrEmpty(marketModel.FeedTopic) ? marketModel.ID : marketModel.FeedTopic,
                    FeedGroupId = Constants.PricingJmsxGroupId,
                    HistoryGroupId = Constants.PricingJmsxGroupId,
                    IsHistorySuported = true,
                    IsPricesFeedSuported = true,
                    Activated = true
                };

                // A null user or a null service model list yields no model, so every source stays
                // not delayed.
                var userServiceModel = currentUser != null && currentUser.UserServiceModels != null
                    ? currentUser.UserServiceModels.FirstOrDefault(i => i.MarketId == marketModel.ID)
                    : null;

                // Delayed only when the matched model's ServiceType upper-cases to exactly "D":
                // "d" gives true, "DL" or null gives false.
                sourceInfo.IsDelayed = userServiceModel != null && (userServiceModel.ServiceType != null) && userServiceModel.ServiceType.ToUpper().Equals("D");
                feedServerInfo.SourcesInfos.Add(sourceInfo);
            }

            brokerConfiguration.ServersInfo.Add(feedServerInfo);
            return brokerConfiguration;
        }

        /// <summary>
        /// Reacts only to going offline; removing the broker configuration lets
        /// DisconnectUnusedServersConnector drop its connector. _brokerConfiguration is not
        /// cleared, so a repeat offline event calls RemoveConfiguration again, where List.Remove
        /// simply returns false.
        /// </summary>
        private void ConnectionStateChanged(ConnectionState connectionState)
        {
            //Remove broker configuration on lost connection
            if (!connectionState.IsOnline && _brokerConfiguration != null)
                RemoveConfiguration(_brokerConfiguration);
        }

        private void HandelBeforeLogedInEvent(User obj)
        {
            // Runs on the publisher thread, so both calls complete before the login sequence that
            // raised the event continues.
            _snapShotServicer.LoadSnapShot();
            _snapShotServicer.PopulateMarketStructure();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void HandelUserLogedInEvent(User obj)
        {
            // When offline, no broker configuration is built or registered for this login.
            if (!InfrastructureFacade.Instance.IsFoxXOnline)
                return;

            _brokerConfiguration = GetBrokerServerConfiguration(obj);

            // Returns at once, because the history deletion runs on a separate task.
            ClearDeletedSymbols();

            FeedServerInfo brokerServerInfo = _brokerConfiguration.ServersInfo.FirstOrDefault();
            // A connector already stored for this URL, for example from an earlier login, is
            // reused as is.
            if (brokerServerInfo != null && !_serversConnectors.ContainsKey(brokerServerInfo.Url))
            {
                IStreamingServerConnector serverConnector = _container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", brokerServerInfo));
                _serversConnectors.Add(brokerServerInfo.Url, serverConnector);

                // login if there is no active connection and if reroute is established 
                if (Constants.AquaMode == false && Constants.StorePricingServerUrl != Constants.PricingServerUrl)
                    _serversConnectors[brokerServerInfo.Url].Login();
            }

            // Since this instance is now _brokerConfiguration, AddConfiguration only publishes the
            // sources and does not start them.
            AddConfiguration(_brokerConfiguration);
        }

        #region AddNewSymbol and UpdateSymbol support

        /// <summary>
        /// When no connector serves the symbol's market, the registration is silently dropped.
        /// </summary>
        public void RegisterInFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode)
        {
            IStreamingServerConnector feedServerConnector = GetFeedConnector(symbol.MarketID);
            if (feedServerConnector != null)
                feedServerConnector.RegisterInFeed(symbol, messageType, listenerHashcode);
        }

        public void UnRegisterFromFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode)
        {
            var feedServerConnector = GetFeedConnector(symbol.MarketID);
            if (feedServerConnector != null)
                feedServerConnector.UnRegisterFromFeed(symbol, messageType, listenerHashcode);
        }

        /// <summary>
        /// Walks servers across configurations in insertion order and takes the first whose sources
        /// contain the market ID with prices feed supported, then returns that URL's connector. If
        /// that first server has no connector yet the result is null, even when a later matching
        /// server has one.
        /// </summary>
        private IStreamingServerConnector GetFeedConnector(string marketId)
        {
            return (from serviceConfiguration in _feedServicesConfigurations
                    from serverInfo in serviceConfiguration.ServersInfo
                    select new {serviceConfiguration, serverInfo}
                   into e
                    where e.serverInfo.SourcesInfos.Any(marketInfo => marketId.Equals(marketInfo.LogicalSourceId) && marketInfo.IsPricesFeedSuported)
                    select e
                   into e
                    select _serversConnectors.ContainsKey(e.serverInfo.Url) ? _serversConnectors[e.serverInfo.Url] : null).FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// Throws on a second registration for the same type, because the shared dictionary uses
        /// Add.
        /// </summary>
        public void RegisterObjectConverter(Type objectType, ConversionMethod conversionMethod)
        {
            ConversionMethods.Add(objectType, conversionMethod);
        }

        /// <summary>
        /// For each source, sets Activated, then finds the first configuration whose servers
        /// contain that source. Every server in it that carries a source with the same
        /// LogicalSourceId gets a connector, created from a clone of the server info when missing.
        /// Starting happens only on an established connection; stopping always goes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StartStopFeed(IEnumerable<SourceInfo> sourceInfos, bool start)
        {
            try
            {
                // An exception on one source ends the whole loop, so later sources in the same
                // call are not processed; Activated is already set for those handled before.
                foreach (var sourceInfo in sourceInfos)
                {
                    //Update the source activation satet
                    sourceInfo.Activated = start;

                    // Local copy for the lambdas below.
                    SourceInfo sourceLocalAccess = sourceInfo;
                    var feedConfiguration = _feedServicesConfigurations.Where(feedConfigruation =>
                        feedConfigruation.ServersInfo
                            .Where(serverInfo => serverInfo.SourcesInfos.Contains(sourceLocalAccess)).Count() > 0)
                        .FirstOrDefault();

                    if (feedConfiguration != null)
                    {
                        var serverInfos = feedConfiguration.ServersInfo
                            .Where(serverInfo => serverInfo.SourcesInfos.Any(source => sourceLocalAccess.LogicalSourceId.Equals(source.LogicalSourceId)));

                        foreach (var serverInfo in serverInfos)
                        {
                            //Create the connector if it is not created
                            if (!_serversConnectors.ContainsKey(serverInfo.Url))
                                _serversConnectors.Add(serverInfo.Url, _container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", serverInfo.Clone())));

                            IStreamingServerConnector feedConnector = _serversConnectors[serverInfo.Url];

                            SourceInfo source = serverInfo.SourcesInfos
                                .FirstOrDefault(info => info.Equals(sourceLocalAccess));

                            // Makes sure the connector's own server info, which may be a clone,
                            // also lists this source.
                            if (!feedConnector.FeedServerInfo.SourcesInfos.Contains(source))
                                feedConnector.FeedServerInfo.SourcesInfos.Add(source);

                            // With start true and no established connection, nothing runs now; the
                            // source keeps Activated = true for a later start.
                            if (feedConnector.IsFeedConnectionEstablished || !start)
                            {
                                if (start)
                                {
                                    // Sources that already have a connection state other than
                                    // Disconnected are not started a second time.
                                    if (source.Activated && ((source.ConnectionInfo == null) || (source.ConnectionInfo == FeedConnectionState.Disconnected)))
                                    {
                                        // The thread name and the dictionary key use the same hash
                                        // code string. If the key is already present the new
                                        // thread still starts, but the dictionary keeps the
                                        // earlier thread.
                                        var sourceThread = new Thread(() => feedConnector.Start(source)) { Name = source.GetHashCode().ToString(), IsBackground = true };
                                        if (!_sourcesthreadDictionary.ContainsKey(source.GetHashCode().ToString()))
                                            _sourcesthreadDictionary.Add(source.GetHashCode().ToString(), sourceThread);

                                        sourceThread.Start();
                                    }
                                }
                                else
                                {
                                    // Stop is asked of the connector first; the recorded thread is
                                    // aborted only if it is still running, and its entry is
                                    // removed either way.
                                    feedConnector.Stop(source);
                                    if (_sourcesthreadDictionary.ContainsKey(source.GetHashCode().ToString()))
                                    {
                                        if (_sourcesthreadDictionary[source.GetHashCode().ToString()].IsAlive)
                                        {
                                            _sourcesthreadDictionary[source.GetHashCode().ToString()].Abort();
                                        }
                                        _sourcesthreadDictionary.Remove(source.GetHashCode().ToString());

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported through the facade and not rethrown, so callers of StartFeed and
                // StopFeed get no exception.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void StopFeed(IEnumerable<SourceInfo> sourceInfos)
        {
            StartStopFeed(sourceInfos, false);
        }

        public void StartFeed(IEnumerable<SourceInfo> sourceInfos)
        {
            StartStopFeed(sourceInfos, true);
        }

        /// <summary>
        /// Returns the shared static dictionary itself, so changes made through the interface
        /// affect every instance.
        /// </summary>
        Dictionary<Type, ConversionMethod> IStreamingServersManager.ConversionMethods
        {
            get
            {
                return ConversionMethods;
            }
        }

        private void ClearDeletedSymbols()
        {
            // ToList fixes the deleted-symbol criteria before the task runs, so later changes to
            // DeletedSymbols do not affect it.
            var deletedSymbols = _marketStructureService.DeletedSymbols.Select(deletedSymbol => new SearchCriteria
            {
                Id = deletedSymbol.ID,
                MarketId = deletedSymbol.Market.ID
            }).ToList();

            try
            {
                // The task is not awaited; this catch covers only creating and starting it, not
                // failures inside DeleteItems.
                new Task(() =>
                {
                    _historicalDataService.DeleteItems<TradeFeedModel>(deletedSymbols);
                    _historicalDataService.DeleteItems<SymbolPriceFeedModel>(deletedSymbols);
                }).Start();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddConfiguration(FeedServiceConfiguration feedServiceConfiguration)
        {
            // A null configuration is ignored; the same instance added twice is stored twice.
            if (feedServiceConfiguration == null)
                return;

            _feedServicesConfigurations.Add(feedServiceConfiguration);

            // Lazy query, enumerated twice: once to queue UI updates and once to pick the active
            // sources to start.
            IEnumerable<SourceInfo> sourcesInfos = feedServiceConfiguration.ServersInfo.SelectMany(serverInfo => serverInfo.SourcesInfos);
            //Add sources infos
            sourcesInfos.ForEach(source => InfrastructureFacade.Instance.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                var availableSource = AvailableFeedSources.FirstOrDefault(currentSource => currentSource.LogicalSourceId.Equals(source.LogicalSourceId));
                if (availableSource != null)
                {
                    if (availableSource.Activated && availableSource.Categories != null && availableSource.Categories != source.Categories)
                    {
                        availableSource.Categories = source.Categories;
                        StartStopFeed(new List<SourceInfo> { availableSource }, false);
                        StartStopFeed(new List<SourceInfo> { availableSource }, true);
                    }
                }
                else
                    AvailableFeedSources.Add(source);
            })));

            //Start feed that should be started by default
            if (_brokerConfiguration != feedServiceConfiguration)
                StartStopFeed(sourcesInfos.Where(source => source.Activated), true);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveConfiguration(params FeedServiceConfiguration[] feedServiceConfigurations)
        {
            // Null entries are filtered out; a null or all-null argument returns without touching
            // the connectors.
            if (feedServiceConfigurations == null || (feedServiceConfigurations = feedServiceConfigurations.Where(conf => conf != null).ToArray()).Count() == 0)
                return;

            foreach (var feedServiceConfiguration in feedServiceConfigurations)
            {
                _feedServicesConfigurations.Remove(feedServiceConfiguration);
                // UI removal matches by LogicalSourceId with string equality and removes only the
                // first match, queued on the dispatcher like additions.
                feedServiceConfiguration.ServersInfo.SelectMany(serverInfo => serverInfo.SourcesInfos).ForEach(source => InfrastructureFacade.Instance.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var availableSource = AvailableFeedSources.FirstOrDefault(currentSource => currentSource.LogicalSourceId == source.LogicalSourceId);
                    if (availableSource != null)
                        AvailableFeedSources.Remove(availableSource);
                })));
            }

            // Runs after all removals, so a connector survives as long as any remaining
            // configuration lists its URL.
            DisconnectUnusedServersConnector();
        }

        /// <summary>
        /// Creates a connector from the given server info when the URL has none, then adds the
        /// subscriber. Such a connector belongs to no configuration, so the next
        /// DisconnectUnusedServersConnector will disconnect it unless a configuration lists that
        /// URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddFeedSubscriber(FeedServerInfo feedServerInfo, IExternalFeedHandler subscriber)
        {
            if (!_serversConnectors.ContainsKey(feedServerInfo.Url))
            {
                IStreamingServerConnector serverConnector = _container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", feedServerInfo));
                _serversConnectors.Add(feedServerInfo.Url, serverConnector);
            }
            _serversConnectors[feedServerInfo.Url].AddNewSubscriber(subscriber);
        }

        public void LoginPerSecurityContext(ISecurityContext securityContext)
        {
            // Selects servers whose SecurityContext equals the given one; a server with a null
            // SecurityContext throws here.
            var serversInfos = from feedServicesConfiguration in _feedServicesConfigurations
                               from feedServerInfo in feedServicesConfiguration.ServersInfo where feedServerInfo.SecurityContext.Equals(securityContext) select feedServerInfo;

            // Deduplicates by URL, so a connector shared by several configurations gets Login
            // once; a URL with no stored connector makes the indexer throw KeyNotFoundException.
            var distinctServersInfos = serversInfos.Distinct(new FeedServerInfoUrlEqualityComparer());

            foreach (var feedServerInfo in distinctServersInfos)
                _serversConnectors[feedServerInfo.Url].Login();
        }

        public void LogOutPerSecurityContext(ISecurityContext securityContext)
        {
            // Configurations stay registered; only their connectors are disconnected and dropped.
            // A URL listed twice is skipped the second time, since its connector is already gone.
            foreach (var feedServerInfo in from feedServicesConfiguration in _feedServicesConfigurations
                                           from feedServerInfo in feedServicesConfiguration.ServersInfo where feedServerInfo.SecurityContext.Equals(securityContext) select feedServerInfo)
            {
                if (_serversConnectors.ContainsKey(feedServerInfo.Url))
                    _serversConnectors[feedServerInfo.Url].Disconnect();
                RemoveServerConnector(feedServerInfo.Url);
            }
        }

        /// <summary>
        /// No-op for an unknown URL.
        /// </summary>
        private void RemoveServerConnector(string urlKey)
        {
            if (_serversConnectors.ContainsKey(urlKey))
                _serversConnectors.Remove(urlKey);
        }

        private void DisconnectUnusedServersConnector()
        {
            // Iterates over a copy of the keys so entries can be removed inside the loop. URL
            // matching uses string Equals, which is case-sensitive.
            foreach (var urlLocaclAccess in _serversConnectors.Keys.ToArray())
            {
                if (_feedServicesConfigurations.FirstOrDefault(serviceConfig => serviceConfig.ServersInfo.FirstOrDefault(serverInfo => serverInfo.Url.Equals(urlLocaclAccess)) != null) == null)
                {
                    _serversConnectors[urlLocaclAccess].Disconnect();
                    _serversConnectors.Remove(urlLocaclAccess);
                }
            }
        }
    }
}
