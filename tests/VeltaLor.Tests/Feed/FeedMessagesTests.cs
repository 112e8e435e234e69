using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Apache.NMS;
using Apache.NMS.ActiveMQ;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Events;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.InstitutionalTradingCom;
using VeltaLor.FoxX.InstitutionalTradingCom.Models;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingModule;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Security;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.Trading;
using Xunit;
using OrderDetails = VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails;
using Ticket = VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;

namespace VeltaLor.Tests.Feed
{
    /// <summary>The logged-in user of the feed: holds every function code.</summary>
    public class FeedUserLogIn : ReLogInRecorder, ILogInStateManagerService
    {
        User ILogInStateManagerService.CurrentUser { get { return new User { LoginID = "trader" }; } }
        bool ILogInStateManagerService.HasFunction(string functionCode) { return true; }
    }

    /// <summary>
    /// Plain stand-in of the pricing server on the in-process broker: its catalog of a message type lists the fields the
    /// client's configuration maps (and the depth rows), in that order; it answers a symbol's full image with the message
    /// the test sets, the intraday requests with the lines the test sets, and every other request with its end mark.
    /// </summary>
    public class PricingServerStandIn : IDisposable
    {
        private static readonly XNamespace Ns = "http://tempuri.org/ActiveMQConfigurationModel.xsd";
        private static readonly string[] DepthRows =
            { "REGULAR_BID_PRICE_0", "REGULAR_BID_VOLUME_0", "TOTAL_ORDERS_BID_0", "REGULAR_BID_MEMBER_ID_0", "REGULAR_ASK_PRICE_0", "REGULAR_ASK_VOLUME_0", "TOTAL_ORDERS_ASK_0", "REGULAR_ASK_MEMBER_ID_0" };
        private readonly XDocument _configuration = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeedConfiguration.xml"));
        private readonly IConnection _connection;
        private readonly ISession _session;
        private volatile bool _stopped;
        public readonly ConcurrentDictionary<string, string> Images = new ConcurrentDictionary<string, string>();
        public readonly ConcurrentDictionary<string, string> Lines = new ConcurrentDictionary<string, string>();

        public PricingServerStandIn(string brokerUrl)
        {
            _connection = new ConnectionFactory(brokerUrl).CreateConnection("", "");
            _connection.Start();
            _session = _connection.CreateSession();
            var requests = _session.CreateConsumer(new ActiveMQQueue("request-response-queue"));
            new Thread(() =>
            {
                while (!_stopped)
                {
                    var request = (ITextMessage)requests.Receive(TimeSpan.FromMilliseconds(200));
                    if (request != null)
                        Answer(request);
                }
            }) { IsBackground = true }.Start();
        }

        public string[] Catalog(string messageType)
        {
            var fields = _configuration.Root.Elements(Ns + "Messages").Where(m => (string)m.Attribute("feedType") == messageType)
                .SelectMany(m => m.Elements(Ns + "MessgeFields")).Select(f => (string)f.Attribute("FeedPropertyName"));
            return fields.Concat(messageType == "MarketByPrice" || messageType == "MarketDepthByOrderFeed" ? DepthRows : new string[0]).ToArray();
        }

        /// <summary>A message's text: the given "FIELD=value;..." values at their places in the type's catalog.</summary>
        public string Text(string messageType, string fields)
        {
            var values = fields.Split(';').Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]);
            return string.Join("*", Catalog(messageType).Select(name => values.ContainsKey(name) ? values[name] : ""));
        }

        public void Publish(string topic, string messageType, string fields, string itemId = null)
        {
            var message = _session.CreateTextMessage();
            message.Properties.SetString("MESSAGE_TYPE", messageType);
            message.Properties.SetString("MARKET_ID", FeedMessagesFixture.MarketId);
            if (itemId != null)
                message.Properties.SetString("ITEM_ID", itemId);
            message.Text = Text(messageType, fields);
            _session.CreateProducer(new ActiveMQTopic(topic)).Send(message);
        }

        private void Answer(ITextMessage request)
        {
            var type = request.Properties.GetString("MESSAGE_TYPE");
            var reply = _session.CreateProducer(request.NMSReplyTo);
            var requestType = request.Properties.GetString("REQUEST_TYPE");
            string text;
            if (requestType == "SC")
            {
                var catalog = new xmlModel { serviceCatalog = new[] { new serviceCatalogBean { topicName = request.Properties.GetString("TOPIC_NAME"),
                    adaptorServiceDetails = new[] { new adaptorServiceDetails { messageType = type, messgeFields = Catalog(type).Select(n => new messageField { fieldName = n }).ToArray() } } } } };
                var writer = new StringWriter();
                new System.Xml.Serialization.XmlSerializer(typeof(xmlModel)).Serialize(writer, catalog);
                reply.Send(TextMessage(writer.ToString()));
                return;
            }
            if (requestType == "FI" && request.Properties.GetString("FI_QUERY_TYPE") == "PRODUCT_ID_REQUEST")
            {
                var image = TextMessage(Images.TryGetValue(type, out text) ? Text(type, text) : null);
                image.Properties.SetString("MESSAGE_TYPE", type);
                image.Properties.SetString("MARKET_ID", request.Properties.GetString("MARKET_ID"));
                reply.Send(image);
                return;
            }
            if (requestType == "TID" && Lines.TryGetValue(type, out text))
                reply.Send(TextMessage(text));
            var end = _session.CreateTextMessage();
            foreach (var mark in new[] { "FULL_IMAGE_ENDED", "HISTORY_END", "END_OF_INTRADAY" })
                end.Properties.SetBool(mark, true);
            reply.Send(end);
        }

        private ITextMessage TextMessage(string text)
        {
            var message = _session.CreateTextMessage();
            message.Text = text;
            return message;
        }

        public void Dispose()
        {
            _stopped = true;
            _connection.Dispose();
        }
    }

    /// <summary>
    /// The feed as the shell starts it: market structure, feed, trading and institutional communication modules, the
    /// broker connector, a market "7" with symbol S1 and index IDX, the snapshot laid out before log-in, and the connector
    /// logged in to the pricing server stand-in with the market's source started.
    /// </summary>
    public class FeedMessagesFixture : IDisposable
    {
        public const string MarketId = "7";
        private const string BrokerUrl = "tcp://127.0.0.1:61636";
        public readonly UnityContainer Container;
        public readonly PricingServerStandIn Server;
        public readonly IStreamingServerConnector Connector;
        public readonly MarketModel Market;
        public readonly ConcurrentQueue<object> Received = new ConcurrentQueue<object>();
        private readonly IStreamingServersManager _streamingServersManager;
        private readonly bool _registeredTicketConverter;

        public FeedMessagesFixture()
        {
            Container = FeedTestBed.Container(MarketId, "S1");
            var structure = Container.Resolve<IMarketStructure>();
            Market = structure.MarketModels.First(m => m.ID == MarketId);
            Market.Indices.Add(new Index { IndexName = "IDX" });
            Market.MbpRowCount = Market.MboRowCount = 1;
            structure.GetSymbol("S1", MarketId).MarketID = MarketId;
            Container.RegisterInstance<ILogInStateManagerService>(new FeedUserLogIn());
            Container.RegisterType<IConnectionStateManager, ConnectionStateManager>(new ContainerControlledLifetimeManager());
            var managerType = typeof(FoxX.FeedModule.FeedModule).Assembly.GetType("VeltaLor.FoxX.FeedModule.Managers.StreamingServersManager");
            Container.RegisterType(typeof(IStreamingServersManager), managerType, new ContainerControlledLifetimeManager());
            // Unity's build plan reflects over these models' WPF Visibility properties, which do not load under Mono.
            Container.RegisterType<OrderDetails>(new InjectionFactory(c => new OrderDetails()));
            Container.RegisterType<Ticket>(new InjectionFactory(c => new Ticket()));
            new FoxX.TradingCommunicationModule.TradingCommunicationModule(Container).Initialize();
            new TradingModule(Container).Initialize();
            _streamingServersManager = Container.Resolve<IStreamingServersManager>();
            // The manager keeps its converters process-wide: the institutional tests may have registered the ticket's already.
            if (!_streamingServersManager.ConversionMethods.ContainsKey(typeof(ExtendedWebServiceTicket)))
            {
                Container.Resolve<InstitutionalTradingCom>().Initialize();
                _registeredTicketConverter = true;
            }
            var events = Container.Resolve<IEventAggregator>();
            Container.Resolve<IConnectionStateManager>();
            events.GetEvent<ConnectionStateChangedEvent>().Publish(new ConnectionState { IsOnline = true });
            FeedTestBed.EmptySnapShot(Container);
            events.GetEvent<OrderMonitorEvent>().Subscribe(o => Received.Enqueue(o), ThreadOption.PublisherThread, true);
            events.GetEvent<NewsReceivedEvent>().Subscribe(n => Received.Enqueue(n), ThreadOption.PublisherThread, true);
            events.GetEvent<TradeModelUpdatedEvent>().Subscribe(t => Received.Enqueue(t), ThreadOption.PublisherThread, true);
            events.GetEvent<FeedModelReceivedEvent>().Subscribe(m => Received.Enqueue(m), ThreadOption.PublisherThread, true);

            // ActiveMqManager reads BaseDirectory + "FeedConfiguration.xml"; under the test host BaseDirectory has no trailing separator.
            var configuration = AppDomain.CurrentDomain.BaseDirectory + "FeedConfiguration.xml";
            if (configuration != Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeedConfiguration.xml"))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeedConfiguration.xml"), configuration, true);
            Server = new PricingServerStandIn(BrokerUrl);
            new ActiveMQConnectorModule(Container).Initialize();
            var source = new SourceInfo { LogicalSourceId = MarketId, TopicName = MarketId, LogicalIdType = SourceInfo.IdType.Market, Activated = true, IsPricesFeedSuported = true };
            var info = new FeedServerInfo { Url = BrokerUrl, SecurityContext = (ISecurityContext)Container.Resolve(managerType.GetNestedType("BrokerSecurityContext")) };
            info.SourcesInfos.Add(source);
            Connector = Container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", info));
            Connector.Login();
            for (int i = 0; i < 300 && source.ConnectionInfo != FeedConnectionState.Connected; i++)
                Thread.Sleep(100);
            Assert.Equal(FeedConnectionState.Connected, source.ConnectionInfo);
        }

        public void Dispose()
        {
            if (_registeredTicketConverter)
                _streamingServersManager.ConversionMethods.Remove(typeof(ExtendedWebServiceTicket));
            Server.Dispose();
        }

        /// <summary>Whether one of the objects has every "Property.Path=value;..." expected (indexers as Rows[0]).</summary>
        public static bool HasAll(object model, string expected)
        {
            return expected.Split(';').Select(e => e.Split(new[] { '=' }, 2)).All(e => Format(Read(model, e[0])) == e[1]);
        }

        private static object Read(object model, string path)
        {
            foreach (var part in path.Split('.'))
            {
                var property = model?.GetType().GetProperty(part.Split('[')[0]);
                if (property == null) return null;
                model = property.GetValue(model, null);
                if (part.Contains("["))
                    model = ((IList)model)[int.Parse(part.Split('[', ']')[1])];
            }
            return model;
        }

        private static string Format(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class FeedMessagesTests : IClassFixture<FeedMessagesFixture>
    {
        private readonly FeedMessagesFixture _feed;

        public FeedMessagesTests(FeedMessagesFixture feed)
        {
            _feed = feed;
        }

        private IEnumerable<object> ModelsOf(string messageType)
        {
            var symbol = _feed.Container.Resolve<IMarketStructure>().GetSymbol("S1", FeedMessagesFixture.MarketId);
            switch (messageType)
            {
                case "Security":
                case "ProjectedOpenPrice": return new object[] { symbol.PriceFeedModel };
                case "Index": return new object[] { _feed.Market.Indices[0].IndexFeedModel };
                case "MarketStatus": return new object[] { _feed.Market.StatusFeedModel };
                case "SummaryFeed": return new object[] { _feed.Market.SummaryFeedModel };
                case "MarketByPrice": return new object[] { symbol.DepthByPriceFeedModel };
                case "MarketDepthByOrderFeed": return new object[] { symbol.DepthByOrderFeedModel };
                default: return _feed.Received.ToArray();
            }
        }

        private void AssertReaches(string messageType, string expected)
        {
            for (int i = 0; i < 100 && !ModelsOf(messageType).Any(m => FeedMessagesFixture.HasAll(m, expected)); i++)
                Thread.Sleep(100);
            Assert.Contains(ModelsOf(messageType), m => FeedMessagesFixture.HasAll(m, expected));
        }

        [Theory]
        [InlineData("7", "Security", "PRODUCT_ID=S1;LAST_PRICE=9.5;TOTAL_VOLUME_TRADED=1200;TRADE_TIME=04/03/2024 13:00:00", "LastPrice=9.5;TotalVolumeTraded=1200;TradeTime=2024-03-04 13:00:00")]
        [InlineData("7", "ProjectedOpenPrice", "PRODUCT_ID=S1;INDICATIVE_PRICE=9.75;INDICATIVE_VOLUME=300", "IndicativePrice=9.75;IndicativeVolume=300")]
        [InlineData("7", "Index", "INDEX_ID=IDX;INDEX_CURRENT_VALUE=10500.5;NET_CHANGE=12.25;TOTAL_VOLUME=5000", "IndexCurrentValue=10500.5;NetChange=12.25;TotalVolume=5000")]
        [InlineData("7", "MarketStatus", "SESSION_STATUS=OPENED", "SessionStatusAsString=OPENED")]
        [InlineData("7", "SummaryFeed", "MARKET_ID=7;EGYPT_PERCENT_VALUE=60.5;ARAB_PERCENT_VALUE=25;FOREIGNERS_PERCENT_VALUE=14.5;INSTITUTION_PERCENT_VALUE=70;RETAIL_PERCENT_VALUE=30",
            "EgyptPercentValue=60.5;ArabPercentValue=25;ForeignersPercentValue=14.5;InstitutionPercentValue=70;RetailPercentValue=30")]
        [InlineData("7", "Trade", "PRODUCT_ID=S1;TRADE_PRICE=9.6;TRADE_QUANTITY=150;EXECUTION_TIME=04/03/2024 13:05:00", "ID=S1;TradePrice=9.6;TradeQuantity=150;ExecutionTime=2024-03-04 13:05:00")]
        [InlineData("7", "BroadcastMessage", "TEXT=TWFya2V0IG9wZW5zIGxhdGU=;RECEIVED_TIME=04/03/2024 09:00:00", "Text=Market opens late;ReceivedTime=2024-03-04 09:00:00")]
        [InlineData("DBFeed", "BROKER_NEWS", "MARKET_ID=7;PRODUCT_ID=S1;TEXT=RGl2aWRlbmQgYW5ub3VuY2Vk;RECEIVED_TIME=04/03/2024 10:00:00", "Text=Dividend announced;Symbol.ID=S1;ReceivedTime=2024-03-04 10:00:00")]
        [InlineData("DBFeed", "NEWS_BROADCAST", "MARKET_ID=7;TEXT=VHJhZGluZyBob3VycyBjaGFuZ2U=;RECEIVED_TIME=04/03/2024 11:00:00", "Text=Trading hours change;ReceivedTime=2024-03-04 11:00:00")]
        [InlineData("DBFeed", "ORDER_MONITOR", "ORDER_NUMBER=O1;CLIENT_ID=C9;PRODUCT_ID=S1;MARKET_ID=7;QUANTITY=100;PRICE=9.5;TRANSACTION_STATUS=Executed;ORDER_DATE=04/03/2024 10:30:00",
            "OrderNumber=O1;ClientID=C9;Symbol.ID=S1;Quantity=100;Price=9.5;TransactionStatus=Executed;OrderDate=2024-03-04 10:30:00")]
        [InlineData("DBFeed", "SUSPENDED_ORDER_MONITOR", "ORDER_NUMBER=O2;SERIAL_NUMBER=1;PRODUCT_ID=S1;MARKET_ID=7;CLIENT_ID=C9;QUANTITY=50;PRICE=9.4;ORDER_DATE=04/03/2024 10:45:00",
            "ID=O2-1;Symbol.ID=S1;ClientId=C9;Quantity=50;Price=9.4;OrderDate=2024-03-04 10:45:00")]
        [InlineData("DBFeed", "SALES_TICKET_MONITOR", "TICKET_NUMBER=T1;CLIENT_ID=9;ACCOUNT_NUMBER=90;PRODUCT_ID=S1;MARKET_ID=7;QUANTITY=1000;PRICE=12.5;EXPIRATION_DATE=31/01/2030 00:00:00;MASTER_TICKET_STATUS=1",
            "TicketNumber=T1;ClientID=9;PortfolioID=90;Quantity=1000;Price=12.5;HasOrders=True;ExpiryDate=2030-01-31 00:00:00")]
        public void AServerMessageOfEachConfiguredTypeReachesItsModelWithItsFields(string topic, string messageType, string fields, string expected)
        {
            _feed.Server.Publish(topic, messageType, fields);

            AssertReaches(messageType, expected);
        }

        [Theory]
        [InlineData(FeedMessageTypes.DepthByPrice, "MarketByPrice")]
        [InlineData(FeedMessageTypes.DepthByOrder, "MarketDepthByOrderFeed")]
        public void ADepthScreenRegisteredOnASymbolGetsItsImageThenItsUpdates(FeedMessageTypes screenType, string messageType)
        {
            var symbol = _feed.Container.Resolve<IMarketStructure>().GetSymbol("S1", FeedMessagesFixture.MarketId);
            _feed.Server.Images[messageType] = "PRODUCT_ID=S1;REGULAR_BID_PRICE_0=9.4;REGULAR_BID_VOLUME_0=500;REGULAR_ASK_PRICE_0=9.6;REGULAR_ASK_VOLUME_0=700";
            ((IFeedRegisterationService)_feed.Connector).RegisterInFeed(symbol, screenType, GetHashCode());
            AssertReaches(messageType, "BidModels[0].Price=9.4;BidModels[0].Quantity=500;OfferModels[0].Price=9.6;OfferModels[0].Quantity=700");

            _feed.Server.Publish(FeedMessagesFixture.MarketId, messageType, "PRODUCT_ID=S1;REGULAR_BID_PRICE_0=9.45;REGULAR_BID_VOLUME_0=650", "S1");
            AssertReaches(messageType, "BidModels[0].Price=9.45;BidModels[0].Quantity=650;OfferModels[0].Price=9.6");
        }

        [Fact]
        public void BothDepthScreensFillForAMarketWhoseFeedTopicIsNotItsId()
        {
            var structure = _feed.Container.Resolve<IMarketStructure>();
            var markets = new MarketStructureModel(true);
            markets.MarketModels.Add(new MarketModel { ID = "10", MbpRowCount = 1, MboRowCount = 1, Indices = new List<Index>(), DeletedSymbols = new List<Symbol>(), Symbols = new List<Symbol> { new Symbol { ID = "S10", MarketID = "10" } } });
            structure.MergeMarketModel(markets);
            _feed.Container.Resolve<ISnapShotService>().PopulateMarketStructure();
            var source = new SourceInfo { LogicalSourceId = "10", TopicName = "MAIN", LogicalIdType = SourceInfo.IdType.Market, Activated = true, IsPricesFeedSuported = true };
            _feed.Connector.Start(source);
            var symbol = structure.GetSymbol("S10", "10");
            _feed.Server.Images["MarketByPrice"] = _feed.Server.Images["MarketDepthByOrderFeed"] = "PRODUCT_ID=S10;REGULAR_BID_PRICE_0=3.1;REGULAR_BID_VOLUME_0=40";
            foreach (var screenType in new[] { FeedMessageTypes.DepthByPrice, FeedMessageTypes.DepthByOrder })
                ((IFeedRegisterationService)_feed.Connector).RegisterInFeed(symbol, screenType, GetHashCode());

            Func<bool> filled = () => new object[] { symbol.DepthByPriceFeedModel, symbol.DepthByOrderFeedModel }.All(m => FeedMessagesFixture.HasAll(m, "BidModels[0].Price=3.1;BidModels[0].Quantity=40"));
            for (int i = 0; i < 100 && !filled(); i++)
                Thread.Sleep(100);
            Assert.True(filled());
        }

        [Fact]
        public void TheStringBasedIntradayTodayHandlerStoresTheTradesIndicesAndNewsLinesByTheirCatalogs()
        {
            var store = _feed.Container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "8" };
            store.DeleteAllItems<TradeFeedModel>(RequestType.Today, criteria);
            store.DeleteAllItems<IndexFeedModel>(RequestType.Today, criteria);
            store.DeleteAllItems<NewsFeedModel>(RequestType.Today, criteria);
            _feed.Server.Lines["TRADES"] = _feed.Server.Text("INTRADAY_TRADES", "MARKET_ID=8;PRODUCT_ID=S8;TRADE_PRICE=4.5;TRADE_QUANTITY=20;CHANGE_DIRECTION=+;EXECUTION_TIME=04/03/2024 12:00:00;SEQUENCE_NUMBER=5");
            _feed.Server.Lines["MINX"] = _feed.Server.Text("INTRADAY_MINX", "MARKET_ID=8;INDEX_ID=IDX8;INDEX_CURRENT_VALUE=880.5;CHANGE_DIRECTION=-;MESSAGE_TIME=04/03/2024 12:00:00;SEQUENCE_NUMBER=6");
            _feed.Server.Lines["NEWS"] = _feed.Server.Text("INTRADAY_NEWS", "MARKET_ID=8;PRODUCT_ID=S8;SOURCE=2;LANGUAGE=E;TEXT=UmVzdWx0cyBwdWJsaXNoZWQ=;URL=aHR0cHM6Ly9uZXdzLzE=;RECEIVED_TIME=04/03/2024 12:00:00;SEQUENCE_NUMBER=7");
            RunStringBasedIntradayTodayHandler(new SourceInfo { LogicalSourceId = "8", TopicName = "8", LogicalIdType = SourceInfo.IdType.Market });

            Assert.True(FeedMessagesFixture.HasAll(Assert.Single(store.GetAllItems<TradeFeedModel>(RequestType.Today, SortType.Descending, criteria)), "ID=S8;TradePrice=4.5;TradeQuantity=20"));
            Assert.True(FeedMessagesFixture.HasAll(Assert.Single(store.GetAllItems<IndexFeedModel>(RequestType.Today, SortType.Descending, criteria)), "ID=IDX8;IndexCurrentValue=880.5"));
            Assert.True(FeedMessagesFixture.HasAll(Assert.Single(store.GetAllItems<NewsFeedModel>(RequestType.Today, SortType.Descending, criteria)), "ID=S8;Text=Results published;Url=https://news/1"));
        }

        [Fact]
        public void TheStringBasedIntradayTodayHandlerStoresTheNewsLinesOfANewsSource()
        {
            var store = _feed.Container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "9" };
            store.DeleteAllItems<NewsFeedModel>(RequestType.Today, criteria);
            _feed.Server.Lines["NEWS"] = _feed.Server.Text("INTRADAY_NEWS", "MARKET_ID=9;PRODUCT_ID=S9;SOURCE=29;LANGUAGE=E;TEXT=UmVzdWx0cyBwdWJsaXNoZWQ=;URL=aHR0cHM6Ly9uZXdzLzE=;RECEIVED_TIME=04/03/2024 12:00:00;SEQUENCE_NUMBER=7");
            RunStringBasedIntradayTodayHandler(new SourceInfo { LogicalSourceId = "29", TopicName = "8", LogicalIdType = SourceInfo.IdType.Source });

            Assert.True(FeedMessagesFixture.HasAll(Assert.Single(store.GetAllItems<NewsFeedModel>(RequestType.Today, SortType.Descending, criteria)), "ID=S9;Source=29;Text=Results published"));
        }

        private void RunStringBasedIntradayTodayHandler(SourceInfo source)
        {
            var connection = new ConnectionFactory("tcp://127.0.0.1:61636").CreateConnection("", "");
            connection.Start();
            try
            {
                var handlerType = typeof(ActiveMQConnectorModule).Assembly.GetType("VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers.IntradayTodayStringBasedHandler");
                var handler = (ITodayIntradayTaskHandler)Activator.CreateInstance(handlerType, _feed.Connector, connection);
                handler.SourceInfo = source;
                handler.DoTask();
            }
            finally
            {
                connection.Dispose();
            }
        }
    }
}
