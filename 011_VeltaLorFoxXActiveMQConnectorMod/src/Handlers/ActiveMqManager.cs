/*
 * Manages ActiveMQ connections from a logged-in client to a feed server. The FeedServerInfo setter
 * builds the connection factory, and a background login thread then opens one connection for the
 * default subscribers and one shared market-feed connection, and starts each activated source
 * whose state is Error or unset. Starting a source connects the feed subscribers that accept its
 * logical id type, marks it Connected, clears stale today data, and downloads intraday-today,
 * intraday (markets only) and history data, usually over a separate short-lived connection. A
 * connection exception marks the tracked sources as Error, tears everything down and, if the user
 * is still logged in, runs login again after a delay. The exit command sets a static flag that
 * stops further reconnects, and every started connection is tracked so that Disconnect can shut it
 * down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using VeltaLor.Infrastructure.Logging;
using Apache.NMS;
using Apache.NMS.ActiveMQ;
using VeltaLor.Infrastructure.Models;
using Connection = Apache.NMS.ActiveMQ.Connection;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using ExceptionListener = Apache.NMS.ExceptionListener;
using Message = VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message;
using MessageField = VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.MessageField;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using MessageTypes = VeltaLor.FoxX.FeedInfrastructure.Services.RequestType;
using VeltaLor.Infrastructure.Utilities.FileUtilities;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using Microsoft.Practices.ObjectBuilder2;
using SourceInfo = VeltaLor.FoxX.FeedInfrastructure.Models.SourceInfo;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.DBFeed;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Management;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums;
using System.Security.Cryptography.X509Certificates;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed.depth;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using IntegrationLevel = VeltaLor.Infrastructure.PricingServer.PricingServerIntegrationLevel;
using System.Net;
using System.Web.Script.Serialization;
using VeltaLor.Infrastructure.Encryption;
using System.Diagnostics;
using System.Timers;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Configuration;
using System.Threading.Tasks;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers
{
    /// <summary>
    /// Login, source start and stop, and Disconnect all share the subscriber tables, the tracked
    /// connections and the source set held here. The exit flag, the correlation counter, the
    /// configuration model and the historical data service are static, so every instance in the
    /// process shares them.
    /// </summary>
    public class ActiveMqManager : IStreamingServerConnector, IFeedRegisterationService
    {
        /// <summary>
        /// AppExit sets this flag. The login loop, Login and the exception handler read it, so no
        /// reconnect starts once exit has begun.
        /// </summary>
        private static bool _applicationExiting = false;
        /// <summary>
        /// Connected before the default subscribers in ConnectDefaultFeedSubscribers, and
        /// disconnected before them in Disconnect.
        /// </summary>
        private readonly ConnectionTopicSubsriber _connectionTopicSubsriber;
        #region variables
        /// <summary>
        /// Only the CorrelationIdCounter getter advances this value. It pre-increments, so the
        /// first id read is "1".
        /// </summary>
        private static long _correlationIdCounter;
        /// <summary>
        /// Holds every connection that GetConnection started successfully, and Disconnect empties
        /// it. Its monitor also serializes reconnects in ConnectionExceptionOccured, and that
        /// handler calls Disconnect while holding the lock. Monitor locks are re-entrant, so the
        /// nested lock on the same thread does not deadlock.
        /// </summary>
        private readonly List<IConnection> _openedConnections;
        /// <summary>
        /// ConnectionExceptionOccured reconnects only when an exception's capture time is later
        /// than this stamp, and it refreshes the stamp after the reconnect finishes. A burst of
        /// exceptions therefore causes one reconnect.
        /// </summary>
        private DateTime _lastConnectionExceptionTime = DateTime.Now;
        /// <summary>
        /// Also serves as the lock object inside InternalLogin. A Thread cannot be restarted, so
        /// Login replaces this field with a new thread whenever the current one is not alive.
        /// </summary>
        private Thread _loginThread;
        /// <summary>
        /// Filled once in the constructor. RegisterInFeed and UnRegisterFromFeed cast the
        /// DepthByPrice and DepthByOrder entries to BaseDepthHandler, so those two entries must
        /// stay depth handlers.
        /// </summary>
        internal readonly Dictionary<FeedMessageTypes, BaseFeedSubscriber> _feedSubscribers;
        /// <summary>
        /// Keyed by trading message type name. AddNewSubscriber may replace an entry.
        /// </summary>
        private readonly Dictionary<string, BaseTopicSubscriber> _defaultSubscribers;
        /// <summary>
        /// Created by InternalLogin and passed by Start to every matching feed subscriber.
        /// Disconnect resets it to null, which makes IsFeedConnectionEstablished false.
        /// </summary>
        private IConnection _marketFeedConnection;
        /// <summary>
        /// The delay between login retries, and before the reconnect that follows a connection
        /// exception.
        /// </summary>
        private const int ConnectionRetrialTime = 5000;   //miliseconnds
        /// <summary>
        /// Sources passed to Start and not yet stopped. Start, Stop and SetSourcesStatusDisconnect
        /// also lock on this set.
        /// </summary>
        private HashSet<SourceInfo> _sources;
        protected internal IConnectionFactory ConnectionFactory;
        /// <summary>
        /// Loaded once by the static constructor and shared by all instances.
        /// </summary>
        protected internal static ActiveMQConfigurationModel ActiveMqConfigurationModel;
        /// <summary>
        /// 2 * TicksPerMinute gives 1,200,000,000 ticks, which is two minutes.
        /// </summary>
        public static TimeSpan MessageTimeOutSpan = new TimeSpan(2 * TimeSpan.TicksPerMinute);
        public static TimeSpan CatalogTimeOutSpan = new TimeSpan(2 * TimeSpan.TicksPerMinute);

        public const string RequestQueueName = "request-response-queue";
        /// <summary>
        /// LoadConfigurations reads this file, from the application base directory, when the
        /// integration level is StringBased or higher.
        /// </summary>
        private const string FeedConfigurationFilePath = "FeedConfiguration.xml";
        /// <summary>
        /// Read instead of the file above when the integration level is below StringBased.
        /// </summary>
        private const string FeedConfigurationOldFilePath = "FeedConfiguration_Old.xml";
        public const string MessageTypePropertyKey = "MESSAGE_TYPE";

        protected internal IMarketStructure MarketStructureService;
        protected internal ILogInStateManagerService LogInStateManagerService;
        protected internal static IHistoricalDataService HistoricalDataService;
        protected internal ISnapShotService SnapShotHolder;
        protected internal IEventAggregator EvantAggregator;
        protected internal IStreamingServersManager StreamingServersManager;
        private FeedServerInfo _feedServerInfo;
        /// <summary>
        /// Assigning this property rebuilds ConnectionFactory. The getter returns whatever the
        /// setter stored.
        /// </summary>
        public FeedServerInfo FeedServerInfo
        {
            get { return _feedServerInfo; }
            set
            {
                // Clone is called before any null check, so the assigned value must not be null.
                // The as-cast yields null if Clone returns a different type.
                _feedServerInfo = value.Clone() as FeedServerInfo;
                // A factory is built only for a non-blank URL. Otherwise ConnectionFactory keeps
                // its previous value. Url must not be null, because Trim is called on it.
                if (FeedServerInfo != null && !string.IsNullOrEmpty(FeedServerInfo.Url.Trim()))
                {
                    // The client id prefix is the current user's login id, then ':', then the
                    // constant, then ':'. LogInStateManagerService must therefore be assigned
                    // before this setter runs, which the constructor does.
                    var connectionFactory = new ConnectionFactory(FeedServerInfo.Url.Trim())
                    {
                        AcknowledgementMode = AcknowledgementMode,
                        DispatchAsync = true,
                        ClientIdPrefix = LogInStateManagerService.CurrentUser.LoginID + ":" + Constants.SESSION_FOR_DEMO + ":"
                    };

                    // Only the delayed pricing level overrides the topic prefetch, using the
                    // configured constant.
                    if (Constants.IsDelayedPricingLevel)
                    {
                        connectionFactory.PrefetchPolicy.TopicPrefetch = Constants.TopicPrefetchValue;
                    }
                    ConnectionFactory = connectionFactory;
                }
            }
        }
        /// <summary>
        /// The delayed pricing level acknowledges each message automatically. Other levels use
        /// DupsOkAcknowledge, which acknowledges lazily and may redeliver duplicates.
        /// </summary>
        public AcknowledgementMode AcknowledgementMode
        {
            get { return Constants.IsDelayedPricingLevel ? AcknowledgementMode.AutoAcknowledge : AcknowledgementMode.DupsOkAcknowledge; }
        }
        public IUnityContainer Container;
        public bool IsFeedConnectionEstablished { get { return _marketFeedConnection != null; } }
        protected internal ILogger Logger;
        protected internal IConnectionStateManager ConnectionStateManager;
        internal IHistoryTaskHandler HistoryTaskHandler { get; set; }
        internal IIntradayTaskHandler IntradayTaskHandler { get; set; }
        internal ITodayIntradayTaskHandler IntradayTodayTaskHandler { get; set; }
        #endregion

        /// <summary>
        /// Runs once before the type is first used, so the configuration model is available to the
        /// static helpers and to GetFeedMessageType.
        /// </summary>
        static ActiveMqManager()
        {
            LoadConfigurations();
        }

        #region constructors

        /// <summary>
        /// Order matters here: LogInStateManagerService is set before FeedServerInfo, because the
        /// setter reads the current user. FeedServerInfo is assigned near the start and again at
        /// the end, and each assignment builds a new factory.
        /// </summary>
        public ActiveMqManager(IMarketStructure marketStructureService
            , IUnityContainer container
            , IEventAggregator evantAggregator
            , ILogInStateManagerService logInStateManagerService
            , ISnapShotService snapShotHolder
            , IConnectionStateManager connectionStateManager
            , IHistoricalDataService historicalDataService
            , IStreamingServersManager streamingServersManager
            , FeedServerInfo feedServerInfo
            )
        {
            LogInStateManagerService = logInStateManagerService;
            Container = container;
            SnapShotHolder = snapShotHolder;
            ConnectionStateManager = connectionStateManager;
            HistoricalDataService = historicalDataService;
            MarketStructureService = marketStructureService;
            EvantAggregator = evantAggregator;
            StreamingServersManager = streamingServersManager;
            FeedServerInfo = feedServerInfo;
            // Hooks AppExit into the global exit command. CanAppExit always returns true.
            GlobalCommands.ExitCommand.RegisterCommand(new DelegateCommand<object>(AppExit, CanAppExit));
            // Created but not started. An unstarted thread is not alive, so the first Login call
            // replaces it and starts the replacement.
            _loginThread = new Thread(InternalLogin)
            {
                IsBackground = true
            };
            Logger = InfrastructureFacade.Instance.Logger;
            Logger.Log("ActiveMQManager Constructor Called", Category.Info, Priority.Low, "Pricing.log");
            _sources = new HashSet<SourceInfo>();
            _connectionTopicSubsriber = new ConnectionTopicSubsriber(this);
            // These subscribers all share one connection, opened in ConnectDefaultFeedSubscribers,
            // and connect with FeedServerInfo.DbFeedGroupId.
            _defaultSubscribers = new Dictionary<string, BaseTopicSubscriber>()
                                      {
                                          {TradingMessageTypes.NewOrderSingle.ToString(), new MaintainOrdersSubscriber(this)},
                                          {TradingMessageTypes.News.ToString(), new BrokerNewsSubscriber(this)},
                                          {TradingMessageTypes.NewTrade.ToString(), new TicketsSubsriber(this)},
                                          {TradingMessageTypes.SuspendAllOrders.ToString(), new SuspendedOrdersSubscriber(this)},
                                          {TradingMessageTypes.BroadcastMessage.ToString(), new BroadCastNewsSubscriber(this)}
                                      };
            // Source types for subscribers that serve only market sources.
            List<SourceInfo.IdType> LogicalTypes = new List<SourceInfo.IdType>() { SourceInfo.IdType.Market };

            // Security accepts both market and data-source sources. Every other subscriber accepts
            // markets only.
            List<SourceInfo.IdType> CombinedLogicalTypes = new List<SourceInfo.IdType>() { SourceInfo.IdType.Market, SourceInfo.IdType.DataSource };
            // Start connects only the subscribers whose SourceTypes contains the source's
            // LogicalIdType. For example, a DataSource source connects only the Security
            // subscriber. HasFullImage is false for Security, BroadcastMessage and both depth
            // handlers.
            _feedSubscribers = new Dictionary<FeedMessageTypes, BaseFeedSubscriber>()
                                   {
                                       {
                                           FeedMessageTypes.Index,
                                           new BaseFeedSubscriber(this,FeedMessageTypes.Index)
                                               {SourceTypes = LogicalTypes}
                                       },
                                       {
                                           FeedMessageTypes.MarketStatus,
                                           new BaseFeedSubscriber(this,FeedMessageTypes.MarketStatus)
                                               {SourceTypes = LogicalTypes}
                                       },
                                       {
                                           FeedMessageTypes.Trade,
                                           new BaseFeedSubscriber(this,FeedMessageTypes.Trade)
                                               {SourceTypes = LogicalTypes}
                                       },
                                       {
                                          FeedMessageTypes.Security,
                                          new BaseFeedSubscriber(this,FeedMessageTypes.Security)
                                              {HasFullImage =false, SourceTypes = CombinedLogicalTypes}
                                      },
                                      {
                                          FeedMessageTypes.BroadcastMessage,
                                          new BaseFeedSubscriber(this,FeedMessageTypes.BroadcastMessage)
                                              {HasFullImage =false, SourceTypes = LogicalTypes}
                                      },
                                       {
                                           FeedMessageTypes.DepthByOrder,
                                           new DepthByOrderHandler(this)
                                               {HasFullImage = false, SourceTypes = LogicalTypes}
                                       },
                                       {
                                           FeedMessageTypes.DepthByPrice,
                                           new DepthByPriceHandler(this)
                                              {  HasFullImage = false, SourceTypes = LogicalTypes }
                                       },

                                       {
                                           FeedMessageTypes.ProjectedOpenPrice, 
                                           new BaseFeedSubscriber(this,FeedMessageTypes.ProjectedOpenPrice)
                                               {SourceTypes = LogicalTypes}
                                       },
                                       {
                                           FeedMessageTypes.SummaryFeed,
                                           new BaseFeedSubscriber(this,FeedMessageTypes.SummaryFeed)
                                               {SourceTypes = LogicalTypes}
                                       }
        };
            _openedConnections = new List<IConnection>();
            FeedServerInfo = feedServerInfo;
            Logger.Log("ActiveMQManager Constructor Ended", Category.Info, Priority.Low, "Pricing.log");
        }
        #endregion

        #region Login/Connections management
        /// <summary>
        /// Runs on the login thread and keeps trying until exit begins or the user logs out. A
        /// successful pass returns after one iteration. A failed pass tears everything down, moves
        /// to the next failover URL, reports the error, waits ConnectionRetrialTime (5000 ms) and
        /// tries again.
        /// </summary>
        private void InternalLogin()
        {
            Logger.Log("InternalLogin", Category.Info, Priority.Low, "Pricing.log");
            lock (_loginThread)
            {
                while (!IsApplicationExiting && FeedServerInfo.SecurityContext.IsLoggedIn)
                {
                    try
                    {
                        // The default subscribers get their connection before the market-feed
                        // connection is opened. A failure in either goes to the retry path.
                        ConnectDefaultFeedSubscribers();
                        _marketFeedConnection = GetConnection();
                        // Selects activated sources whose state is Error or null. Parallel.ForEach
                        // blocks until every Start returns, including its historical downloads.
                        // The DownloadFinished events below are therefore published only after all
                        // sources have finished downloading.
                        Parallel.ForEach(FeedServerInfo.SourcesInfos.Where(source =>(source.Activated && 
                            (source.ConnectionInfo == FeedConnectionState.Error|| source.ConnectionInfo == null))), Start);
                        EvantAggregator.GetEvent<DownloadFinishedEvent>().Publish(DownloadElements.Intraday);
                        EvantAggregator.GetEvent<DownloadFinishedEvent>().Publish(DownloadElements.History);
                        Logger.Log("end feed int from Active MQ", Category.Info, Priority.Low, "Pricing.log");
                        return;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("InternalLogin Ex: " + ex.Message, Category.Info, Priority.Low, "Pricing.log");
                        // Closes everything opened during the failed pass, including a
                        // default-subscriber connection opened before the failure.
                        Disconnect();
                        // The index advances only at the delayed pricing level. It wraps to 0 once
                        // past the last failover URL.
                        UpdateCurrentConnectingUriIndex();
                        InfrastructureFacade.Instance.HandleException(ex);
                        Thread.Sleep(ConnectionRetrialTime);
                    }
                }
            }
        }
        /// <summary>
        /// The exception listener is removed first, so closing the connection does not trigger a
        /// reconnect. Dispose runs on a background thread, only if the connection was started, and
        /// any error it raises is swallowed. A one-shot timer aborts that thread after 30 seconds,
        /// so a hung Dispose does not keep running.
        /// </summary>
        public void ShutDownConnection(IConnection connection)
        {
            if (connection == null)
                return;
            connection.ExceptionListener -= ConnectionExceptionOccured;
            var connectionShutDownThread = new Thread(() =>
            {
                if (connection != null)
                {
                    try
                    {
                        if (connection.IsStarted)
                            connection.Dispose();
                    }
                    catch { }
                }
            })
            {
                IsBackground = true
            };
            connectionShutDownThread.Start();
            // to kill thread after 30 seconds
            var timer = new System.Timers.Timer(30 * 1000) { AutoReset = false };
            timer.Elapsed += (s, arg) =>
            {
                try
                {
                    if (connectionShutDownThread.IsAlive)
                        connectionShutDownThread.Abort();
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            };
            timer.Start();
        }
        /// <summary>
        /// Registered on each connection by GetConnection. The handler marks the sources as Error
        /// and reports the exception. During exit it only disconnects; otherwise it reconnects
        /// under the lock at most once per burst of exceptions.
        /// </summary>
        private void ConnectionExceptionOccured(Exception exception)
        {
           
            Logger.Log("ConnectionExceptionOccured : " + exception.Message, Category.Info, Priority.Low, "Pricing.log");
            Logger.Log("ConnectionExceptionOccured Called .... " + !_loginThread.IsAlive +
                         ", IsApplicationExiting =" + IsApplicationExiting + " FeedServerInfo.SecurityContext.IsLoggedIn =" + FeedServerInfo.SecurityContext.IsLoggedIn,
                         Category.Info, Priority.Low, "exceptions.log");
            // Marking the sources as Error makes them match the restart filter in InternalLogin on
            // the next login pass.
            SetSourcesStatusDisconnect();
            InfrastructureFacade.Instance.HandleException(exception);

            if (_applicationExiting)
            {
                Disconnect();
                return;
            }
            DateTime now = DateTime.Now;
            lock (_openedConnections)
            {
                // For example, exception A is captured at t=0, takes the lock, reconnects and sets
                // the stamp at t=7. Exception B, captured at t=1 and waiting on the lock, is not
                // later than t=7 and is skipped.
                if (now > _lastConnectionExceptionTime)
                {
                    Disconnect();
                    if (FeedServerInfo.SecurityContext.IsLoggedIn)
                    {
                        // The sleep runs inside the lock, so other exception handlers also wait
                        // out the retry delay.
                        Thread.Sleep(ConnectionRetrialTime);
                        // Login starts a new thread only if the previous login thread has
                        // finished.
                        Login();
                    }
                    _lastConnectionExceptionTime = DateTime.Now;
                }
            }
        }
        /// <summary>
        /// Locks _sources while it runs, so it cannot overlap Start or Stop changing the set.
        /// </summary>
        private void SetSourcesStatusDisconnect()
        {
            lock (_sources)
            {
                _sources.ForEach(source =>
                {
                    source.ConnectionInfo = FeedConnectionState.Error;
                });
            }
        }
        /// <summary>
        /// The thread is created and started only when no login is in progress, exit has not begun
        /// and the security context is logged in. Otherwise the call does nothing.
        /// </summary>
        public void Login()
        {

            if (!_loginThread.IsAlive && !IsApplicationExiting && FeedServerInfo.SecurityContext.IsLoggedIn)
            {
                _loginThread = new Thread(InternalLogin)
                {
                    Name = "ActiveMQManager.LoginThread",
                    IsBackground = true
                };
                _loginThread.Start();
            }
        }

        #endregion

        #region General features
        private static void LoadConfigurations()
        {
            // The integration level is compared as an int. StringBased and any higher level load
            // FeedConfiguration.xml; lower levels load FeedConfiguration_Old.xml.
            ActiveMqConfigurationModel = (int)Constants.PSIntegrationLevel >= (int)IntegrationLevel.StringBased ?
                FileHandler.loadObject<ActiveMQConfigurationModel>(AppDomain.CurrentDomain.BaseDirectory + FeedConfigurationFilePath)
                : FileHandler.loadObject<ActiveMQConfigurationModel>(AppDomain.CurrentDomain.BaseDirectory + FeedConfigurationOldFilePath);

        }
        /// <summary>
        /// Returns the feedType of the first configured message whose type equals the argument. If
        /// none matches, the argument comes back unchanged. For example, with an entry type "A" and
        /// feedType "B", "A" maps to "B" and "C" stays "C".
        /// </summary>
        public string GetFeedMessageType(string FoxMessageType)
        {
            var messageConfig = ActiveMqConfigurationModel.Messages.FirstOrDefault(message => message.type == FoxMessageType);
            if (messageConfig != null)
                return messageConfig.feedType;
            else
                return FoxMessageType;
        }

        /// <summary>
        /// Deserializes XML text into xmlModel. Malformed XML makes XmlSerializer throw
        /// InvalidOperationException.
        /// </summary>
        public static xmlModel GetCatalog(string catalogText)
        {
            var serializer = new XmlSerializer(typeof(xmlModel));
            TextReader reader = new StringReader(catalogText);
            return (xmlModel)serializer.Deserialize(reader);
        }

        /// <summary>
        /// The generic form of GetCatalog: it deserializes the text into any
        /// XmlSerializer-compatible type.
        /// </summary>
        public static ObjectType GetObjectFromString<ObjectType>(string catalogText)
        {
            var serializer = new XmlSerializer(typeof(ObjectType));
            TextReader reader = new StringReader(catalogText);
            return (ObjectType)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Opens one new connection, tracked in _openedConnections, and shares it between the
        /// connection-topic subscriber and every default subscriber. The connection-topic
        /// subscriber connects before the default subscribers start in parallel.
        /// </summary>
        private void ConnectDefaultFeedSubscribers()
        {
            var dataBaseFeedConnection = GetConnection();
            _connectionTopicSubsriber.Connect(dataBaseFeedConnection , null,true);
            Parallel.ForEach(_defaultSubscribers.Values, (_defaultSubscriber) =>
            {
                _defaultSubscriber.Connect(dataBaseFeedConnection,FeedServerInfo.DbFeedGroupId);
            });
        }

        /// <summary>
        /// Copies only feedType, type, ModelAssembly and ModelName. Any other members of the new
        /// Message keep their defaults.
        /// </summary>
        public static Message CloneFoxMessage(Message messageConfigruation)
        {
            return new Message
            {
                feedType = messageConfigruation.feedType,
                type = messageConfigruation.type,
                ModelAssembly = messageConfigruation.ModelAssembly,
                ModelName = messageConfigruation.ModelName
            };

        }
        /// <summary>
        /// Copies FeedIndex, FeedPropertyName, ModelPropertyName and Format into a new
        /// MessageField.
        /// </summary>
        public static MessageField CloneFoxMessageField(MessageField foxMessageField)
        {
            return new MessageField
            {
                FeedIndex = foxMessageField.FeedIndex,
                FeedPropertyName = foxMessageField.FeedPropertyName,
                ModelPropertyName = foxMessageField.ModelPropertyName,
                Format = foxMessageField.Format
            };
        }

        private void AppExit(object commandArg)
        {
            // The flag is set before Disconnect, so an exception handler or login loop running
            // during teardown sees the exit and does not reconnect.
            _applicationExiting = true;
            Disconnect();
        }

        private bool CanAppExit(object commandArg)
        {
            return true;
        }
        #endregion

        #region IFeedRegisterService

        /// <summary>
        /// Every read advances the shared counter, so two reads return different ids, such as "1"
        /// and then "2".
        /// </summary>
        public static string CorrelationIdCounter
        {
            get { return (++_correlationIdCounter).ToString(); }
        }

        /// <summary>
        /// Only DepthByPrice and DepthByOrder are forwarded to their depth handler, together with
        /// the listener's hash code. Any other message type is ignored.
        /// </summary>
        public void RegisterInFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashCode)
        {
            if (messageType == FeedMessageTypes.DepthByPrice || messageType == FeedMessageTypes.DepthByOrder)
            {
                BaseDepthHandler handler = (BaseDepthHandler)_feedSubscribers[messageType];
                if (messageType == FeedMessageTypes.DepthByPrice)
                    Logger.Log("MBP screen Registered IN Feed With symbol = " + symbol.ID, Category.Info, Priority.Low, "Pricing.log");
                if (messageType == FeedMessageTypes.DepthByOrder)
                    Logger.Log("MBO screen Registered IN Feed With symbol = " + symbol.ID, Category.Info, Priority.Low, "Pricing.log");
                handler.RegisterInFeed(symbol, listenerHashCode);
            }

        }
        /// <summary>
        /// Mirrors RegisterInFeed: only the two depth types reach a handler, and any other type is
        /// ignored.
        /// </summary>
        public void UnRegisterFromFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashCode)
        {
            if (messageType == FeedMessageTypes.DepthByPrice || messageType == FeedMessageTypes.DepthByOrder)
            {
                BaseDepthHandler handler = (BaseDepthHandler)_feedSubscribers[messageType];
                if (messageType == FeedMessageTypes.DepthByPrice)
                    Logger.Log("MBP screen UnRegistered From Feed With symbol = " + symbol.ID, Category.Info, Priority.Low, "Pricing.log");
                if (messageType == FeedMessageTypes.DepthByOrder)
                    Logger.Log("MBO screen UnRegistered From Feed With symbol = " + symbol.ID, Category.Info, Priority.Low, "Pricing.log");
                handler.UnRegisterFromFeed(symbol, listenerHashCode);
            }
        }
        #endregion
        /// <summary>
        /// At the delayed pricing level, the broker URI first moves to the failover URL at
        /// CurrentConnectingUriIndex. The connection is created with SessionId as the user name and
        /// an empty password. Tuning is applied only when the result is the concrete ActiveMQ
        /// Connection type.
        /// </summary>
        protected internal IConnection GetConnection()
        {
            Logger.Log("GetConnection", Category.Info, Priority.Low, "Pricing.log");
            if (Constants.IsDelayedPricingLevel)
            {
                ConnectionFactory.BrokerUri = BrokerURiToConnect(CurrentConnectingUriIndex);
                Logger.Log("GetConnection : DelayedPricing - " + ConnectionFactory.BrokerUri?.ToString(), Category.Info, Priority.Low, "Pricing.log");
            }


            var conn = ConnectionFactory.CreateConnection(SessionId, "");
            
            if(conn == null)
            {
                return null;
            }
            Connection connection = conn as Connection;
            if (connection != null)
            {
                connection.AcknowledgementMode = AcknowledgementMode;
                connection.OptimizeAcknowledge = true;
                connection.AlwaysSyncSend = true;
                connection.SendAcksAsync = true;
                // OptimizeAcknowledgeTimeOut is set to 500 and the scheduled ack interval to
                // 50000. Both apply together with OptimizeAcknowledge enabled above.
                connection.OptimizeAcknowledgeTimeOut = 500;
                connection.OptimizedAckScheduledAckInterval = 50000;
                connection.DispatchAsync = true;
                connection.NonBlockingRedelivery = true;
            }
            // The listener is attached before Start. If Start throws, the listener is detached,
            // the connection is disposed and the exception is rethrown to the caller; the
            // connection is never tracked.
            conn.ExceptionListener += ConnectionExceptionOccured;
            try
            {
                conn.Start();
            }
            catch
            {
                conn.ExceptionListener -= ConnectionExceptionOccured;
                try { conn.Dispose(); } catch { }
                throw;
            }
            // Only started connections are added, so Disconnect shuts down each connection this
            // method returned.
            lock (_openedConnections)
            {
                _openedConnections.Add(conn);
                Logger.Log("ActiveMQ Connection Added To : " + ConnectionFactory.BrokerUri?.ToString(), Category.Info, Priority.Low, "Pricing.log");
            }
            return conn;
        }

        /// <summary>
        /// At the delayed pricing level with an index below the failover count, picks the failover
        /// entry whose ConfigurationIndex equals the index, or the first entry if none does. If a
        /// debugger is attached or the config flag is set, the decrypted configured pricing URL is
        /// used instead. Every other case, and any exception, falls back to FeedServerInfo.Url.
        /// </summary>
        private Uri BrokerURiToConnect(int uriIndex)
        {
            try
            {
                if (Constants.IsDelayedPricingLevel)
                {
                    if (uriIndex < FeedServerInfo.FailoverUrls.Count)
                    {
                        // For example, with three failover URLs and index 1, the entry with
                        // ConfigurationIndex 1 is used. If no entry has 1, the first entry is
                        // used. This line is reached only when the count is above zero, so
                        // FirstOrDefault finds an entry.
                        var failoverUrl = FeedServerInfo.FailoverUrls.FirstOrDefault(i => i.ConfigurationIndex == uriIndex) ?? FeedServerInfo.FailoverUrls.FirstOrDefault();
                        if (Debugger.IsAttached || Constants.UseConfigPricingUrl)
                        {
                            return new Uri(AesEncryption.DecryptString(Constants.PricingServerUrl));
                        }
                        else
                        {
                            return new Uri(failoverUrl.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return new Uri(FeedServerInfo.Url);
        }

        private int _currentConnectingUriIndex = 0;

        /// <summary>
        /// The setter wraps to 0 at or above the failover count. For example, with a count of 3,
        /// adding 1 to 2 gives 0. With no failover URLs the index is always 0.
        /// </summary>
        public int CurrentConnectingUriIndex
        {
            get { return _currentConnectingUriIndex; }
            set { _currentConnectingUriIndex = value >= FeedServerInfo.FailoverUrls.Count ? 0 : value; }
        }

        private void UpdateCurrentConnectingUriIndex()
        {
            if (Constants.IsDelayedPricingLevel)
                CurrentConnectingUriIndex += 1;
        }
        /// <summary>
        /// Caches the session id returned by the REST call in SessionId. It stays null until a call
        /// succeeds.
        /// </summary>
        private string ActiveMQSessionId;
        /// <summary>
        /// In session mode, the id is fetched once and then served from the cache. A failed call is
        /// reported and returns null, so the next read tries again. Outside session mode, the
        /// security context's session id is returned.
        /// </summary>
        protected internal string SessionId
        {
            get
            {
                if (Constants.SessionMode)
                {
                    if (ActiveMQSessionId == null)
                    {
                        var msgServiceConfigurationSection = (ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection);
                        System.Uri tokenEndPoinUri = msgServiceConfigurationSection.Endpoints[0].Address;
                        // The service URI is built from the first WCF client endpoint's address.
                        // Every occurrence of its third and fourth path segments (Segments[2] and
                        // Segments[3]) is removed, and the fixed REST path is appended. For a path
                        // whose segments are "/", "a/", "b/", "c", the result ends in
                        // "a/rest/authenticationservice/getAMQSessionID".
                        string serviceUriString = tokenEndPoinUri
                            .ToString()
                            .Replace(tokenEndPoinUri.Segments[2], "")
                            .Replace(tokenEndPoinUri.Segments[3], "")
                            + "rest/authenticationservice/getAMQSessionID";
                        var serializer = new JavaScriptSerializer();
                        using (WebClient client = new WebClient())
                        {
                            string jsondata = serializer.Serialize(new SessionIdRequest<string>(FeedServerInfo.SecurityContext.SessionId));
                            client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            try
                            {
                                // POSTs the JSON-serialized request that wraps the security
                                // context's session id. The JSON reply is read as a dictionary,
                                // and its amqSessionID entry is taken as a string.
                                string returnval = client.UploadString(new Uri(serviceUriString), "POST", jsondata);
                                var amqSessionID = serializer.DeserializeObject(returnval) as Dictionary<string, object>;
                                ActiveMQSessionId = amqSessionID["amqSessionID"] as string;
                                return ActiveMQSessionId;
                            }
                            catch (Exception ex)
                            {
                                InfrastructureFacade.Instance.HandleException(ex);
                            }
                        }
                    }
                    return ActiveMQSessionId;
                }
                else
                    return FeedServerInfo.SecurityContext.SessionId;
            }
        }
        protected internal byte[] SymmetricKey { get { return FeedServerInfo.SecurityContext.SymmetricKey; } }
        protected internal byte[] SymmetricIv { get { return FeedServerInfo.SecurityContext.SymmetricIv; } }
        #region IAppIntegration
        /// <summary>
        /// True for integration levels below Store.
        /// </summary>
        public bool IsBeforeStoreIntegrationLevel()
        {
            return FeedServerInfo.PSIntegrationLevel < IntegrationLevel.Store;
        }

        #endregion
        /// <summary>
        /// Clears a source's intraday-today data left from an earlier day. For a market source,
        /// each of the Index, Trade and News tables is checked by MarketId; for a data source, only
        /// News is checked, by Source. Any other id type is left alone.
        /// </summary>
        private static void DeleteArchivedTodayData(SourceInfo sourceInfo)
        {
            if (SourceInfo.IdType.Market.Equals(sourceInfo.LogicalIdType))
            {
                // GetValueOrDefault turns a missing max date into DateTime.MinValue, which is
                // before today, so an empty table also takes the delete path. A max date of
                // yesterday 23:59 also has a Date earlier than today, so it is deleted.
                if (HistoricalDataService.GetMaxDate<IndexFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId }).GetValueOrDefault().Date < DateTime.Now.Date)
                {
                    HistoricalDataService.DeleteAllItems<IndexFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId });
                }
              
                if (HistoricalDataService.GetMaxDate<TradeFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId }).GetValueOrDefault().Date < DateTime.Now.Date)
                {
                    HistoricalDataService.DeleteAllItems<TradeFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId });
                }
               
                if (HistoricalDataService.GetMaxDate<NewsFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId }).GetValueOrDefault().Date < DateTime.Now.Date)
                {
                    HistoricalDataService.DeleteAllItems<NewsFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { MarketId = sourceInfo.LogicalSourceId });
                }
            }
            else if (SourceInfo.IdType.DataSource.Equals(sourceInfo.LogicalIdType))
            {
                if (HistoricalDataService.GetMaxDate<NewsFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { Source = sourceInfo.LogicalSourceId }).GetValueOrDefault().Date < DateTime.Now.Date)
                {
                    HistoricalDataService.DeleteAllItems<NewsFeedModel>(MessageTypes.IntradayToday, new SearchCriteria { Source = sourceInfo.LogicalSourceId });
                }
            }
        }

        /// <summary>
        /// The handler is chosen in this order: the webservice handler when the historical
        /// webservice is enabled, which takes no connection; the XML handler below StringBased;
        /// otherwise the string-based handler. Errors are logged and reported but not rethrown, so
        /// the later downloads in GetHistoricalData still run.
        /// </summary>
        private void DownloadIntradayToday(SourceInfo sourceInfo, IConnection connection)
        {
            try
            {
                if (Constants.EnableHistoricalWebservice)
                {
                    IntradayTodayTaskHandler = new TodayIntradayWebserviceTaskHandler(this)
                    {
                        SourceInfo = sourceInfo
                    };

                }
                else if (FeedServerInfo.PSIntegrationLevel < IntegrationLevel.StringBased)
                {
                    IntradayTodayTaskHandler = new IntradayTodayXmlBasedHandler(this, connection)
                    {
                        SourceInfo = sourceInfo
                    };
                }
                else
                {
                    IntradayTodayTaskHandler = new IntradayTodayStringBasedHandler(this, connection)
                    {
                        SourceInfo = sourceInfo
                    };
                }
                Logger.Log("start Intrday Today download , SourceInfo: " + sourceInfo.TopicName, Category.Info, Priority.Low, "Pricing.log");
                IntradayTodayTaskHandler.DoTask();
                Logger.Log("Intrday Today download ended , SourceInfo: " + sourceInfo.TopicName, Category.Info, Priority.Low, "Pricing.log");
            }
            catch (Exception ex)
            {
                Logger.Log("Exception when getting intraday today data from , SourceInfo: " + sourceInfo.TopicName + ", " + ex, Category.Exception, Priority.High, "Pricing.log");
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Does nothing when the historical webservice is enabled. Otherwise it picks the XML or
        /// string-based handler by integration level. Its start and end messages go to the logger's
        /// default target, not Pricing.log.
        /// </summary>
        private void DownloadIntraday(SourceInfo sourceInfo, IConnection connection)
        {
            try
            {
                if (!Constants.EnableHistoricalWebservice)
                {
                    if (FeedServerInfo.PSIntegrationLevel < IntegrationLevel.StringBased)
                    {
                        IntradayTaskHandler = new IntradayXmlBasedHandler(this, connection)
                        {
                            SourceInfo = sourceInfo
                        };
                    }
                    else
                    {
                        IntradayTaskHandler = new IntradayStringBasedHandler(this, connection)
                        {
                            SourceInfo = sourceInfo
                        };
                    }
                    Logger.Log("start Intrday download , SourceInfo:" + sourceInfo.TopicName, Category.Info, Priority.Low);
                    IntradayTaskHandler.DoTask();
                    Logger.Log("Intrday download ended , SourceInfo:" + sourceInfo.TopicName, Category.Info, Priority.Low);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Exception when getting intraday data , SourceInfo:" + sourceInfo.TopicName + ", " + ex, Category.Exception, Priority.High, "Pricing.log");
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        /// <summary>
        /// Does nothing when the historical webservice is enabled. Otherwise it picks the XML or
        /// string-based handler by integration level and also records the topic in
        /// HistoryRequests.log. Errors are logged and reported, not rethrown.
        /// </summary>
        private void DownloadHistory(SourceInfo sourceInfo, IConnection connection)
        {
            try
            {
                if (!Constants.EnableHistoricalWebservice)
                {
                    if (FeedServerInfo.PSIntegrationLevel < IntegrationLevel.StringBased)
                    {
                        HistoryTaskHandler = new HistoryXmlBasedHandler(this, connection)
                        {
                            SourceInfo = sourceInfo
                        };
                    }
                    else
                    {
                        HistoryTaskHandler = new HistoryStringBasedHandler(this, connection)
                        {
                            SourceInfo = sourceInfo
                        };
                    }
                    InfrastructureFacade.Instance.Logger.Log("History: " + sourceInfo.TopicName, Category.Debug, Priority.High, "HistoryRequests.log");
                    Logger.Log("start history download, SourceInfo:" + sourceInfo.TopicName, Category.Info, Priority.Low, "Pricing.log");
                    HistoryTaskHandler.DoTask();
                    Logger.Log("history download ended, SourceInfo:" + sourceInfo.TopicName, Category.Info, Priority.Low, "Pricing.log");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Exception when getting History data , SourceInfo:" + sourceInfo.TopicName + ", " + ex, Category.Exception, Priority.High, "Pricing.log");
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        /// <summary>
        /// Registers the source in _sources and in FeedServerInfo.SourcesInfos. It then connects
        /// the matching feed subscribers on the shared market-feed connection and runs the
        /// historical downloads synchronously, so the caller blocks until they finish.
        /// </summary>
        public void Start(SourceInfo sourceInfo)
        {
            lock (_sources)
            {
                if (!_sources.Contains(sourceInfo))
                {

                    try
                    {
                        _sources.Add(sourceInfo);
                    }
                    catch (Exception ex)
                    {
                        InfrastructureFacade.Instance.Logger.Log("source =" + sourceInfo.LogicalSourceId + " sources count=" + _sources.Count, Category.Debug, Priority.High, "FeedImportantError.log");
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            }
            if (!FeedServerInfo.SourcesInfos.Contains(sourceInfo))
                FeedServerInfo.SourcesInfos.Add(sourceInfo);
            lock (sourceInfo)
            {
                // The source's lock covers the check and the switch to Connecting. A second
                // concurrent Start for the same source therefore sees Connecting and returns.
                // Sources that are inactive or already Connected also return here.
                if (!sourceInfo.Activated || (FeedConnectionState.Connecting == sourceInfo.ConnectionInfo || FeedConnectionState.Connected == sourceInfo.ConnectionInfo))
                    return;
                sourceInfo.ConnectionInfo = FeedConnectionState.Connecting;
            }

            Parallel.ForEach(_feedSubscribers.Values.Where(feedSubscriber => feedSubscriber.SourceTypes.Contains(sourceInfo.LogicalIdType))
                , (feedSubscriber) =>
                {
                    feedSubscriber.Connect(sourceInfo, _marketFeedConnection);
                });
            // Set only after every matching subscriber's Connect has returned.
            sourceInfo.ConnectionInfo = FeedConnectionState.Connected;
            DeleteArchivedTodayData(sourceInfo);
            GetHistoricalData(sourceInfo);

        }
        /// <summary>
        /// Unless the historical webservice is enabled, the downloads use a separate connection
        /// that is shut down afterwards. IsDownloadingHistory is true for the whole run. Each
        /// download catches its own errors, so the flag is reset and the connection closed even
        /// after a failed step.
        /// </summary>
        public void GetHistoricalData(SourceInfo sourceInfo)
        {
            IConnection connection = null;
            if (!Constants.EnableHistoricalWebservice)
            {
                connection = GetConnection();
            }
            sourceInfo.IsDownloadingHistory = true;
            DownloadIntradayToday(sourceInfo, connection);
            if (sourceInfo.LogicalIdType == SourceInfo.IdType.Market)
            {
                DownloadIntraday(sourceInfo, connection);
            }
            DownloadHistory(sourceInfo, connection);
            sourceInfo.IsDownloadingHistory = false;
            if (!Constants.EnableHistoricalWebservice)
            {
                ShutDownConnection(connection);
            }
        }
        /// <summary>
        /// An unknown source is logged as a warning and nothing else happens. Clearing
        /// ConnectionInfo to null lets InternalLogin's filter start the source again if it is still
        /// activated. Every feed subscriber is told to disconnect the source, one after another.
        /// </summary>
        public void Stop(SourceInfo source)
        {
            lock (_sources)
            {
                if (!_sources.Contains(source))
                {
                    InfrastructureFacade.Instance.Logger.Log("source QueuedBackgroundWorker was not found when trying to stop for " + source.LogicalSourceId, Category.Warn, Priority.High, "Pricing.log");
                    return;
                }
                _sources.Remove(source);
            }

            source.ConnectionInfo = null;
            source.IsDownloadingHistory = false;
            _feedSubscribers.Values.ForEach(feedSubscriber =>
            {
                feedSubscriber.Disconnect(source);
            });
        }

        /// <summary>
        /// Teardown runs in this order: mark the sources as Error, disconnect the connection-topic
        /// subscriber, the default subscribers and the feed subscribers, then shut down each
        /// tracked connection. Subscribers are disconnected before their connections close.
        /// Clearing the market-feed connection makes IsFeedConnectionEstablished false.
        /// </summary>
        public void Disconnect()
        {
            SetSourcesStatusDisconnect();
            _connectionTopicSubsriber.Disconnect();
            Parallel.ForEach(_defaultSubscribers.Values, (defaultSubscriber) =>
            {
                defaultSubscriber.Disconnect();
            });
            Parallel.ForEach(_feedSubscribers.Values, (feedSubscriber) =>
            {
                feedSubscriber.Disconnect();
            });
            lock (_openedConnections)
            {
                foreach (IConnection connection in _openedConnections)
                {
                    ShutDownConnection(connection);
                }
                _openedConnections.Clear();
                _marketFeedConnection = null;
            }
        }

        #region IStreamingServerConnector

        /// <summary>
        /// Only handlers whose topic is "DBFeed" are accepted, and the new one replaces any entry
        /// for the same message type. Other topics are ignored. The new subscriber is connected on
        /// the next ConnectDefaultFeedSubscribers pass.
        /// </summary>
        public void AddNewSubscriber(IExternalFeedHandler subscriber)
        {
            if (subscriber.GetTopic() == "DBFeed")
            {
                var externalSubscriber = new ExternalBaseTopicSubscriber(subscriber, this);
                if (_defaultSubscribers.ContainsKey(subscriber.GetMessageType()))
                {
                    _defaultSubscribers.Remove(subscriber.GetMessageType());
                }
                _defaultSubscribers.Add(subscriber.GetMessageType(), externalSubscriber);
            }
        }

        #endregion

        /// <summary>
        /// A non-empty group id is written to NMSXGroupID on ActiveMQ text messages, so the broker
        /// routes messages of the same group to the same consumer. Empty ids and other message
        /// implementations are left unchanged.
        /// </summary>
        public void AddMessageGroup(string dssGroupId, ITextMessage textMessage)
        {
            if (!string.IsNullOrEmpty(dssGroupId))
            {
                var message = textMessage as Apache.NMS.ActiveMQ.Commands.ActiveMQTextMessage;
                if (message != null)
                {
                    message.NMSXGroupID = dssGroupId;
                }
            }
        }

        /// <summary>
        /// Reads the static exit flag, so it is true for every instance once any instance has
        /// handled the exit command.
        /// </summary>
        public static bool IsApplicationExiting
        {
            get
            {
                return _applicationExiting;
            }
        }
    }
}
