using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference;

namespace VeltaLor.Tests.Institutional
{
    /// <summary>
    /// Plain stand-in of the trading lookups service (one service behind both the trading and the conditional-order
    /// lookups endpoints): answers the domains and parameters asked for from the tables it holds.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TicketLookupsServiceStandIn : lookupsservicePortType
    {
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

        public getCurrencyLookupsResponse getCurrencyLookups(getCurrencyLookupsRequest request) { return new getCurrencyLookupsResponse { @return = new CurrencyLookupsResponse { replyCode = "0" } }; }
        public getCityLookupsResponse getCityLookups(getCityLookupsRequest request) { return new getCityLookupsResponse { @return = new CityLookupsResponse { replyCode = "0" } }; }
        public getSystemBanksResponse getSystemBanks(getSystemBanksRequest request) { return new getSystemBanksResponse { @return = new InstitutionalOwnerResponse { replyCode = "0", institOwnersList = new InstitutionalOwnerModel[0] } }; }
        public getChannelSetupResponse getChannelSetup(getChannelSetupRequest request) { return new getChannelSetupResponse { @return = new ChannelSetupResponse { replyCode = "0" } }; }
        public getExchangeRatesResponse getExchangeRates(getExchangeRatesRequest request) { return new getExchangeRatesResponse { @return = new ExchangeRatesResponse { replyCode = "0" } }; }
        public getCOLookupsResponse getCOLookups(getCOLookupsRequest request) { return new getCOLookupsResponse { @return = new COLookupsResponse { replyCode = "0" } }; }
        public getMarketDatesResponse getMarketDates(getMarketDatesRequest request) { throw new NotSupportedException(); }
        public getShariaImplmentationModeResponse getShariaImplmentationMode(getShariaImplmentationModeRequest request) { throw new NotSupportedException(); }
        public getMarketBoardIDsResponse getMarketBoardIDs(getMarketBoardIDsRequest request) { throw new NotSupportedException(); }
    }
}
