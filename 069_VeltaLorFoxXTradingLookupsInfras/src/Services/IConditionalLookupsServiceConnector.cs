using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Services
{
    /// <summary>
    /// Conditional Lookups Service connector contract
    /// </summary>
    public interface IConditionalLookupsServiceConnector
    {
        /// <summary>
        /// Get The Currency Lookups
        /// </summary>
        /// <returns>Currency Lookups</returns>
        BindingList<Currency> GetCurrencyLookups();

        /// <summary>
        /// Get the Market Dates
        /// </summary>
        /// <returns>Market Dates</returns>
        BindingList<MarketDates> GetMarketDates();

        /// <summary>
        /// Get the Parameter lookups
        /// </summary>
        /// <param name="parameterLookups">the parameter lookups (parameter name, lookup type)</param>
        /// <returns>the parameter lookups</returns>
        Dictionary<string, Dictionary<System.Type, BindingList<BaseLookup>>> GetParameterLookups(Dictionary<string, System.Type> parameterLookups);

        /// <summary>
        /// Get the channel setup
        /// </summary>
        /// <returns>The channel setup</returns>
        ChannelSetup GetChannelSetup();

        /// <summary>
        /// Get The system banks lookups
        /// </summary>
        /// <returns>The system banks lookups</returns>
        BindingList<Bank> GetSystemBanks();

        /// <summary>
        /// Get the Domain lookups
        /// </summary>
        /// <param name="domainLookups">the domain lookups</param>
        /// <returns>The domain lookups</returns>
        Dictionary<System.Type, BindingList<BaseLookup>> GetDomainLookups(Dictionary<string, System.Type> domainLookups);

        /// <summary>
        /// Get the city lookups
        /// </summary>
        /// <returns>The city lookups</returns>
        BindingList<City> GetCityLookups();

        ConditionalOrderModel GetCoLookups();

        /// <summary>
        /// Service to retrive list of brokers
        /// </summary>
        /// <returns>list of brokers</returns>
        BindingList<Broker> RetreiveListOfBrokers();

        /// <summary>
        /// Get list of exchange rate
        /// </summary>
        /// <returns>Exchange rates keyed by currency pair</returns>
        Dictionary<KeyValuePair<string, string>, decimal> GetExchageRates();
    }
}
