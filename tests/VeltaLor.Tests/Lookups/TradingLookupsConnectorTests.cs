using System;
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
    /// <summary>Plain stand-in of the trading lookups service: one currency named after the request's language; a bank request succeeds with no bank list.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TradingLookupsServiceStandIn : lookupsservicePortType
    {
        public string ReplyCode = "0";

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

        public getExchangeRatesResponse getExchangeRates(getExchangeRatesRequest request) { throw new NotSupportedException(); }
        public getCOLookupsResponse getCOLookups(getCOLookupsRequest request) { throw new NotSupportedException(); }
        public getMarketDatesResponse getMarketDates(getMarketDatesRequest request) { throw new NotSupportedException(); }
        public getSystemBanksResponse getSystemBanks(getSystemBanksRequest request) { return new getSystemBanksResponse { @return = new InstitutionalOwnerResponse { replyCode = ReplyCode } }; }
        public retreiveListOfBrokersResponse retreiveListOfBrokers(retreiveListOfBrokersRequest request) { throw new NotSupportedException(); }
        public getCityLookupsResponse getCityLookups(getCityLookupsRequest request) { throw new NotSupportedException(); }
        public getDomainLookupsResponse getDomainLookups(getDomainLookupsRequest request) { throw new NotSupportedException(); }
        public getShariaImplmentationModeResponse getShariaImplmentationMode(getShariaImplmentationModeRequest request) { throw new NotSupportedException(); }
        public getMarketBoardIDsResponse getMarketBoardIDs(getMarketBoardIDsRequest request) { throw new NotSupportedException(); }
        public getParameterLookupsResponse getParameterLookups(getParameterLookupsRequest request) { throw new NotSupportedException(); }
        public getChannelSetupResponse getChannelSetup(getChannelSetupRequest request) { throw new NotSupportedException(); }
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
