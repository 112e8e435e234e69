using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Services
{
    /// <summary>
    /// Lookups service connector contract
    /// This interface holds the lookup loading methods that are loaded from the server
    /// </summary>
    public interface ILookupsServiceConnector
    {
        /// <summary>
        /// Get the Domain lookups
        /// </summary>
        /// <param name="domainLookups">the domain lookups</param>
        /// <returns>The domain lookups</returns>
        Dictionary<System.Type, BindingList<BaseLookup>> GetDomainLookups(Dictionary<string, System.Type> domainLookups);

        /// <summary>
        /// Get the brokers
        /// </summary>
        /// <returns>List of brokers</returns>
        BindingList<Broker> GetBrokers();

        /// <summary>
        /// Get the cities
        /// </summary>
        /// <returns>List of cities</returns>
        BindingList<City> GetCities();

        /// <summary>
        /// Get the market dates
        /// </summary>
        /// <returns>List of dates</returns>
        BindingList<MarketDates> GetMarketDates();

        /// <summary>
        /// Get the parameter lookups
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
        /// Get the currencies
        /// </summary>
        /// <returns>List of currencies</returns>
        BindingList<Currency> GetCurrencies();

        /// <summary>
        /// Get the banks
        /// </summary>
        /// <returns>List of banks</returns>
        BindingList<Bank> GetBanks();

        /// <summary>
        /// Get list of exchange rate
        /// </summary>
        /// <returns>Exchange rates keyed by currency pair</returns>
        Dictionary<KeyValuePair<string, string>, decimal> GetExchageRates();
    }
}
