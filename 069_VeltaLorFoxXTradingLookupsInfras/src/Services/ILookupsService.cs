using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.AppDataLoading;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Services
{
    /// <summary>
    /// Filter function delegate, this method checks a filtering function and returns
    /// true if this item is within the filter, and false otherwise
    /// </summary>
    /// <param name="baseLookup">The lookup item</param>
    /// <returns>true of the item is allowed, false otherwise</returns>
    public delegate bool Filter(BaseLookup baseLookup);

    /// <summary>
    /// Lookups service contract.
    /// This service is responsible for loading the lookup loader, getting lookups and
    /// if more then one page shown will take care of keeping them.
    /// </summary>
    public interface ILookupsService : IApplicationDataLoader
    {
        /// <summary>
        /// Gets or sets the lookups dictionary in the service
        /// </summary>
        LookupsDictionary FoxXLookupsDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the CO  lookups dictionary in the service
        /// </summary>
        ConditionalOrderModel CoDectionary
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an Operatos dictionary where it services Order pages with the operators to compse a condition 
        /// </summary>
        Dictionary<string, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the variable dictionary where it servers the operands for the CO creation order forms via Binding
        /// </summary>
        Dictionary<string, ObservableCollection<COExpressionVariablesModel>> VarsDectionary
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an observable collection of all expression types
        /// </summary>
        ObservableCollection<COExpressionTypeModel> AllExpressionTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Get a lookup dictionary where the first is the lookup type, and the second dictionary
        /// is (parameterName, paramerterTypeName)
        /// </summary>
        Dictionary<Type, Dictionary<string, Type>> DesiredLookupsDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// Get Lookup from service, based on generics
        /// </summary>
        /// <typeparam name="Type">The type which is one of the type that inherits from the BaseLookup class.</typeparam>
        /// <param name="marketID">Market ID for MarketBoardID</param>
        /// <returns>The lookup list.</returns>
        BindingList<BaseLookup> GetLookup<Type>(string marketID = "") where Type : BaseLookup;

        /// <summary>
        /// Get lookup item from a lookup of a particular type with a given id
        /// </summary>
        /// <typeparam name="Type">The Items Type</typeparam>
        /// <param name="itemId">Item ID</param>
        /// <param name="marketId">Market ID for MarketBoardID</param>
        /// <returns>THe actual Item that inherits from base lookup</returns>
        BaseLookup GetLookupItem<Type>(string itemId, string marketId = "") where Type : BaseLookup;

        /// <summary>
        /// Get Lookup from service, based on type
        /// </summary>
        /// <param name="type">The type which  inherits from the BaseLookup class.</param>
        /// <param name="marketId">Market Id in case Lookup type is MarketBoardId</param>
        /// <returns>The lookup list.</returns>
        BindingList<BaseLookup> GetLookup(Type type, string marketId = "");

        /// <summary>
        /// Get lookup item from a lookup of a particular type with a given id
        /// </summary>
        /// <param name="type">the type of the lookup</param>
        /// <param name="itemId">Item ID</param>
        /// <param name="marketId">Market Id in case Lookup type is MarketBoardId</param>
        /// <returns>THe actual Item that inherits from base lookup</returns>
        BaseLookup GetLookupItem(Type type, string itemId, string marketId);

        /// <summary>
        /// Get lookup item from a lookup of a particular type with a given id, without passing parameters
        /// </summary>
        /// <param name="type">the type of the lookup</param>
        /// <param name="itemId">Item ID</param>
        /// <returns>THe actual Item that inherits from base lookup</returns>
        BaseLookup GetLookupItem(Type type, string itemId);

        /// <summary>
        /// return the modified lookups (with "All" Option) based on Generics
        /// </summary>
        /// <typeparam name="Type">The lookup type</typeparam>
        /// <param name="marketId">Market Id for MarketBoardId</param>
        /// <param name="filter">Filter</param>
        /// <returns>the modified lookup(with all option)</returns>
        BindingList<BaseLookup> GetLookupWithAllOption<Type>(string marketId = "", Filter filter = null) where Type : BaseLookup;

        /// <summary>
        /// return a city based on cityID, countryID, and regionID
        /// </summary>
        /// <param name="cityID">The city ID</param>
        /// <param name="countryID">The country ID</param>
        /// <param name="regionID">The region ID</param>
        /// <returns>The City</returns>
        City GetCity(string cityID, string countryID, string regionID);

        /// <summary>
        /// Load all the lookups
        /// </summary>
        /// <param name="online">If set, it will not load lookup from cache</param>
        void LoadLookupsDictionary(bool online = false);

        /// <summary>
        /// Adds a lookup to the lookup dictionary
        /// </summary>
        /// <typeparam name="Type">Type of the lookup</typeparam>
        /// <param name="lookupsList">Lookup List</param>
        /// <param name="marketId">Market Id in case the lookup type is MarketBoardId</param>
        void AddLookup<Type>(BindingList<BaseLookup> lookupsList, string marketId = "") where Type : BaseLookup;

        /// <summary>
        /// Get Exchange Rate
        /// </summary>
        /// <param name="fromCurrency">From Currenecy</param>
        /// <param name="toCurrency">To Currency</param>
        /// <returns>the Exchange Rate</returns>
        decimal GetExchangeRate(string fromCurrency, string toCurrency);

        /// <summary>
        /// Gets the currency loading monitor.
        /// </summary>
        /// <value>
        /// The currency loading monitor.
        /// </value>
        object CurrencyLoadingMonitor
        {
            get;
        }

        /// <summary>
        /// Loading COlookups
        /// </summary>
        /// <returns>The conditional order lookups</returns>
        ConditionalOrderModel FillCOlookups();
    }
}
