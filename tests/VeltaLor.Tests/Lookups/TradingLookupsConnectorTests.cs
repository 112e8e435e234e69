using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingLookupsCommunication;
using VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.LogInInfrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Lookups
{
    /// <summary>
    /// Plain stand-in of the trading lookups service (one service behind both the trading and the conditional-order
    /// lookups endpoints): one currency named after the request's language; a bank request succeeds with no bank list;
    /// the domains and parameters asked for are answered from the tables it holds.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TradingLookupsServiceStandIn : lookupsservicePortType
    {
        public string ReplyCode = "0";

        public readonly Dictionary<string, CGDomainRowModel[]> Domains = new Dictionary<string, CGDomainRowModel[]>
        {
            { "TICKET_PRICE_TYPE", new[] { Row("1", null), Row("2", null) } },
            { "TICKET_STATUS_GROUP", new[] { Row("3", "'12','2'") } }
        };

        public readonly Dictionary<int, ParameterValue[]> Parameters = new Dictionary<int, ParameterValue[]>
        {
            { 1001, new[] { new ParameterValue { key = "1", value1 = "A" } } }
        };

        private static CGDomainRowModel Row(string low, string high)
        {
            return new CGDomainRowModel { lowValue = low, highValue = high, englishDescription = "D" + low };
        }

        public getDomainLookupsResponse getDomainLookups(getDomainLookupsRequest request)
        {
            var found = request.request.domains.Where(Domains.ContainsKey).Select(d => new CGDomainModel { domainName = d, domainResult = Domains[d] });
            return new getDomainLookupsResponse { @return = new DomainLookupsResponse { replyCode = "0", cgDomainModels = found.ToArray() } };
        }

        public getParameterLookupsResponse getParameterLookups(getParameterLookupsRequest request)
        {
            var found = request.request.parameters.Where(p => Parameters.ContainsKey(p.Value)).Select(p => new ParameterModel { parameterID = p, parameterValues = Parameters[p.Value] });
            var market = new MarketParameters { marketID = 3, markerRelatedParameters = found.ToArray() };
            return new getParameterLookupsResponse { @return = new ParameterLookupsResponse { replyCode = "0", marketParametersData = new[] { market } } };
        }

        public retreiveListOfBrokersResponse retreiveListOfBrokers(retreiveListOfBrokersRequest request)
        {
            return new retreiveListOfBrokersResponse { @return = new BrokersResponse { replyCode = "0", brokers = new[] { new BrokerModel { brokerId = "USER1", institutionBroker = true } } } };
        }

        public getCurrencyLookupsResponse getCurrencyLookups(getCurrencyLookupsRequest request)
        {
            return new getCurrencyLookupsResponse
            {
                @return = new CurrencyLookupsResponse
                {
                    replyCode = ReplyCode,
                    replyMessage = "session " + request.request.sessionID + " closed",
                    currencyModels = new[] { new CurrencyModel { currencyID = "818", latinName = "Pound " + request.request.language, decimalPrecision = 2 } }
                }
            };
        }

        public getExchangeRatesResponse getExchangeRates(getExchangeRatesRequest request) { return new getExchangeRatesResponse { @return = new ExchangeRatesResponse { replyCode = "0" } }; }
        public getCOLookupsResponse getCOLookups(getCOLookupsRequest request) { return new getCOLookupsResponse { @return = new COLookupsResponse { replyCode = "0" } }; }
        public getMarketDatesResponse getMarketDates(getMarketDatesRequest request) { throw new NotSupportedException(); }
        public getSystemBanksResponse getSystemBanks(getSystemBanksRequest request) { return new getSystemBanksResponse { @return = new InstitutionalOwnerResponse { replyCode = ReplyCode } }; }
        public getCityLookupsResponse getCityLookups(getCityLookupsRequest request) { return new getCityLookupsResponse { @return = new CityLookupsResponse { replyCode = "0" } }; }
        public getShariaImplmentationModeResponse getShariaImplmentationMode(getShariaImplmentationModeRequest request) { throw new NotSupportedException(); }
        public getMarketBoardIDsResponse getMarketBoardIDs(getMarketBoardIDsRequest request) { throw new NotSupportedException(); }
        public getChannelSetupResponse getChannelSetup(getChannelSetupRequest request) { return new getChannelSetupResponse { @return = new ChannelSetupResponse { replyCode = "0" } }; }
    }

    public class TradingLookupsConnectorTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:8080/server/services/lookupsservice.lookupsserviceHttpSoap11Endpoint/";
        private readonly TradingLookupsServiceStandIn _service = new TradingLookupsServiceStandIn();
        private readonly ServiceHost _host;
        private readonly ILookupsServiceConnector _connector;

        public TradingLookupsConnectorTests()
        {
            _host = new ServiceHost(_service, new Uri(Address));
            _host.AddServiceEndpoint(typeof(lookupsservicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            _host.Open();

            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            new TradingLookupsCommunicationModule(container).Initialize();
            _connector = container.Resolve<ILookupsServiceConnector>();
            // Mono's WCF looks the configured contract up through every loaded assembly's types, which
            // fails on the WPF ones; the client is given the configured address and binding directly.
            _connector.GetType().GetField("_serviceClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(_connector, new lookupsservicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(Address)));
        }

        public void Dispose()
        {
            _host.Close();
        }

        [Fact]
        public void CurrenciesAreLoadedFromTheLookupsService()
        {
            var currency = _connector.GetCurrencies().Single();

            Assert.Equal("818", currency.ID);
            Assert.Equal("Pound ENG", currency.EnglishFullName);
            Assert.Equal(2, currency.DecimalPrecision);
        }

        [Fact]
        public void ASuccessWithNoBanksGivesAnEmptyBankList()
        {
            Assert.Empty(_connector.GetBanks());
        }

        [Fact]
        public void AClosedSessionRaisesTheSecurityException()
        {
            _service.ReplyCode = "NL";
            Assert.Throws<WSSecurityException>(() => _connector.GetCurrencies());
        }
    }
}
