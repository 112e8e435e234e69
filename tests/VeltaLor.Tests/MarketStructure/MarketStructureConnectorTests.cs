using System;
using System.ComponentModel;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureCom;
using VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference;
using VeltaLor.FoxX.MarketStructureInfrastructure.Exceptions;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;

namespace VeltaLor.Tests.MarketStructure
{
    /// <summary>Plain stand-in of the market structure service: answers from the request with the reply code and product name the test sets.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MarketStructureServiceStandIn : marketstructureservicePortType
    {
        public string ReplyCode = "0";
        public string ReplyMessage;
        public string ProductName = "First";
        public string ExpiryDate;

        public getMarketStructureResponse getMarketStructure(getMarketStructureRequest request)
        {
            var market = new MarketModel { ID = "M-" + request.request.language, enFullName = "Market of session " + request.request.sessionID,
                products = new[] { new ProductModel { ID = "P1", enFullName = ProductName, currencyID = "1", expireyDate = ExpiryDate } } };
            return new getMarketStructureResponse
            {
                @return = new MarketStructureResponse
                {
                    replyCode = ReplyCode,
                    replyMessage = ReplyMessage,
                    marketStructureModel = new MarketsStructureModel
                    {
                        marketModels = new[] { market },
                        sectorModels = new[] { new SectorModel { ID = "S1", enFullName = "Banks" } }
                    }
                }
            };
        }
    }

    public class MarketStructureConnectorTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:8080/server/services/marketstructureservice.marketstructureserviceHttpSoap11Endpoint/";
        private readonly MarketStructureServiceStandIn _service = new MarketStructureServiceStandIn();
        private readonly ServiceHost _host;
        private readonly IMarketStructureConnector _connector;

        public MarketStructureConnectorTests()
        {
            _host = new ServiceHost(_service, new Uri(Address));
            _host.AddServiceEndpoint(typeof(marketstructureservicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            _host.Open();

            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            var lookups = new TradingLookupsService(null, null);
            lookups.AddLookup<Currency>(new BindingList<BaseLookup> { new Currency { ID = "1", EnglishFullName = "Pound" } });
            container.RegisterInstance<ILookupsService>(lookups);

            new MarketStructureCom(container).Initialize();
            _connector = container.Resolve<IMarketStructureConnector>();
            // Mono's WCF looks the configured contract up through every loaded assembly's types, which
            // fails on the WPF ones; the client is given the configured address and binding directly.
            typeof(VeltaLor.FoxX.MarketStructureCom.Connectors.MarketStructureServiceConnector)
                .GetField("_serviceClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(_connector, new marketstructureservicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(Address)));
        }

        public void Dispose()
        {
            _host.Close();
        }

        [Fact]
        public void MarketStructureIsFetchedAndBuiltFromTheServiceReply()
        {
            var structure = _connector.FetchMarketStructureFromWebService();

            Assert.Equal("M-ENG", Assert.Single(structure.MarketModels).ID);
            Assert.Equal("Banks", Assert.Single(structure.Sectors).EnglishFullName);
            Assert.Equal("Pound", Assert.Single(structure.Currencies).EnglishFullName);
        }

        [Fact]
        public void AnExpiryDateIsReadDayFirstOnAMonthFirstCulture()
        {
            _service.ExpiryDate = "05/03/2024 00:00:00";
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var symbol = Assert.Single(Assert.Single(_connector.FetchMarketStructureFromWebService().MarketModels).Symbols);
                Assert.Equal(new DateTime(2024, 3, 5), symbol.ExpirationDate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ErrorCodesRaiseTheirExceptions()
        {
            _service.ReplyCode = "NL";
            _service.ReplyMessage = "session expired";
            Assert.Equal("session expired", Assert.Throws<WSSecurityException>(() => _connector.FetchMarketStructureFromWebService()).Message);

            _service.ReplyCode = "99";
            _service.ReplyMessage = "bad market";
            Assert.Contains("99", Assert.Throws<MarketStructureException>(() => _connector.FetchMarketStructureFromWebService()).Message);

            _service.ReplyMessage = null;
            Assert.Equal("Web service unreported error", Assert.Throws<MarketStructureException>(() => _connector.FetchMarketStructureFromWebService()).Message);
        }
    }
}
