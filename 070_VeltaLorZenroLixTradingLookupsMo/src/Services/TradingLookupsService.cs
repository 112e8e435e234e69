using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.ZenroLix.TradingLookupsModule.Services
{
    /// <summary>
    /// Keeps the trading lookups for every module: the domain and parameter lookups that the loaded
    /// assemblies declare (by their ConstantName), currencies, brokers, cities, banks and exchange rates
    /// from the lookups connector, and the conditional-order lookups from the conditional connector.
    /// Market-specific lookups are kept under the market ID, the others under "".
    /// </summary>
    public class TradingLookupsService : ILookupsService
    {
        private readonly ILookupsServiceConnector _connector;
        private readonly IConditionalLookupsServiceConnector _conditionalConnector;
        private readonly object _currencyLoadingMonitor = new object();
        private Dictionary<KeyValuePair<string, string>, decimal> _exchangeRates = new Dictionary<KeyValuePair<string, string>, decimal>();

        public TradingLookupsService(ILookupsServiceConnector connector, IConditionalLookupsServiceConnector conditionalConnector)
        {
            _connector = connector;
            _conditionalConnector = conditionalConnector;
            FoxXLookupsDictionary = new LookupsDictionary();
            DesiredLookupsDictionary = new Dictionary<Type, Dictionary<string, Type>>();
            OpsDectionary = new Dictionary<string, ObservableCollection<COExpressionOperatorsModel>>();
            VarsDectionary = new Dictionary<string, ObservableCollection<COExpressionVariablesModel>>();
            AllExpressionTypes = new ObservableCollection<COExpressionTypeModel>();
        }

        public LookupsDictionary FoxXLookupsDictionary { get; set; }
        public ConditionalOrderModel CoDectionary { get; set; }
        public Dictionary<string, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary { get; set; }
        public Dictionary<string, ObservableCollection<COExpressionVariablesModel>> VarsDectionary { get; set; }
        public ObservableCollection<COExpressionTypeModel> AllExpressionTypes { get; set; }
        public Dictionary<Type, Dictionary<string, Type>> DesiredLookupsDictionary { get; set; }
        public object CurrencyLoadingMonitor { get { return _currencyLoadingMonitor; } }

        /// <summary>
        /// Collects the domain and parameter lookup types of the loaded assemblies, keyed by their
        /// ConstantName, then loads the lookups.
        /// </summary>
        public void GetLookupsListFromAssemblies(AppDomain appDomain)
        {
            foreach (Type baseType in new[] { typeof(BaseDomainLookup), typeof(BaseParameterLookup) })
            {
                var lookups = new Dictionary<string, Type>();
                foreach (Type type in appDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(GetTypes))
                {
                    FieldInfo constant = type.IsSubclassOf(baseType) && !type.IsAbstract ? type.GetField("ConstantName", BindingFlags.Public | BindingFlags.Static) : null;
                    if (constant != null && constant.IsLiteral)
                    {
                        lookups[(string)constant.GetValue(null)] = type;
                    }
                }
                DesiredLookupsDictionary[baseType] = lookups;
            }
            LoadLookupsDictionary();
        }

        private static Type[] GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        public void LoadLookupsDictionary(bool online = false)
        {
            lock (_currencyLoadingMonitor)
            {
                AddLookup(typeof(Currency), new BindingList<BaseLookup>(_connector.GetCurrencies().Cast<BaseLookup>().ToList()), "");
                Monitor.PulseAll(_currencyLoadingMonitor);
            }
            Dictionary<string, Type> lookups;
            if (DesiredLookupsDictionary.TryGetValue(typeof(BaseDomainLookup), out lookups) && lookups.Count > 0)
            {
                foreach (var domainLookup in _connector.GetDomainLookups(lookups))
                {
                    AddLookup(domainLookup.Key, domainLookup.Value, "");
                }
            }
            if (DesiredLookupsDictionary.TryGetValue(typeof(BaseParameterLookup), out lookups) && lookups.Count > 0)
            {
                foreach (var market in _connector.GetParameterLookups(lookups))
                {
                    foreach (var parameterLookup in market.Value)
                    {
                        AddLookup(parameterLookup.Key, parameterLookup.Value, market.Key);
                    }
                }
            }
            AddLookup(typeof(Broker), new BindingList<BaseLookup>(_connector.GetBrokers().Cast<BaseLookup>().ToList()), "");
            AddLookup(typeof(City), new BindingList<BaseLookup>(_connector.GetCities().Cast<BaseLookup>().ToList()), "");
            AddLookup(typeof(Bank), new BindingList<BaseLookup>(_connector.GetBanks().Cast<BaseLookup>().ToList()), "");
            AddLookup(typeof(OrderSideModel), new BindingList<BaseLookup>
            {
                new OrderSideModel { Side = OrderSide.Buy, EnglishFullName = "Buy", EnglishShortName = "Buy", ArabicFullName = "شراء", ArabicShortName = "شراء" },
                new OrderSideModel { Side = OrderSide.Sell, EnglishFullName = "Sell", EnglishShortName = "Sell", ArabicFullName = "بيع", ArabicShortName = "بيع" }
            }, "");
            AddLookup(typeof(ChannelSetup), new BindingList<BaseLookup> { _connector.GetChannelSetup() }, ChannelID.Fix);
            _exchangeRates = _connector.GetExchageRates();
            FillCOlookups();
        }

        public ConditionalOrderModel FillCOlookups()
        {
            CoDectionary = _conditionalConnector.GetCoLookups();
            AllExpressionTypes = new ObservableCollection<COExpressionTypeModel>(CoDectionary.CO_EXPRESSIONTYPE ?? new COExpressionTypeModel[0]);
            OpsDectionary = (CoDectionary.CO_EXPRESSIONOPERATORS ?? new COExpressionOperatorsModel[0])
                .GroupBy(o => o.expressionTypeField).ToDictionary(g => g.Key, g => new ObservableCollection<COExpressionOperatorsModel>(g));
            VarsDectionary = (CoDectionary.CO_EXPRESSIONVARIABLES ?? new COExpressionVariablesModel[0])
                .GroupBy(v => v.expressionTypeField).ToDictionary(g => g.Key, g => new ObservableCollection<COExpressionVariablesModel>(g));
            return CoDectionary;
        }

        public void AddLookup<Type>(BindingList<BaseLookup> lookupsList, string marketId = "") where Type : BaseLookup
        {
            AddLookup(typeof(Type), lookupsList, marketId);
        }

        private void AddLookup(Type type, BindingList<BaseLookup> lookupsList, string marketId)
        {
            Dictionary<Type, BindingList<BaseLookup>> marketLookups;
            if (!FoxXLookupsDictionary.TryGetValue(marketId ?? "", out marketLookups))
            {
                FoxXLookupsDictionary[marketId ?? ""] = marketLookups = new Dictionary<Type, BindingList<BaseLookup>>();
            }
            marketLookups[type] = lookupsList;
        }

        public BindingList<BaseLookup> GetLookup<Type>(string marketID = "") where Type : BaseLookup
        {
            return GetLookup(typeof(Type), marketID);
        }

        /// <summary>
        /// The market's own list of the type where it has one, else the list kept for every market.
        /// </summary>
        public BindingList<BaseLookup> GetLookup(Type type, string marketId = "")
        {
            Dictionary<Type, BindingList<BaseLookup>> marketLookups;
            BindingList<BaseLookup> lookups;
            foreach (string key in new[] { marketId ?? "", "" })
            {
                if (FoxXLookupsDictionary.TryGetValue(key, out marketLookups) && marketLookups.TryGetValue(type, out lookups))
                {
                    return lookups;
                }
            }
            return new BindingList<BaseLookup>();
        }

        public BaseLookup GetLookupItem<Type>(string itemId, string marketId = "") where Type : BaseLookup
        {
            return GetLookupItem(typeof(Type), itemId, marketId);
        }

        public BaseLookup GetLookupItem(Type type, string itemId, string marketId)
        {
            return GetLookup(type, marketId).FirstOrDefault(item => item != null && BaseModel.EqualStringOrInt(item.ID, itemId));
        }

        public BaseLookup GetLookupItem(Type type, string itemId)
        {
            return GetLookupItem(type, itemId, "");
        }

        /// <summary>
        /// The lookup led by an "all" item, whose ID is null, keeping the items the filter allows.
        /// </summary>
        public BindingList<BaseLookup> GetLookupWithAllOption<Type>(string marketId = "", Filter filter = null) where Type : BaseLookup
        {
            var all = (BaseLookup)Activator.CreateInstance(typeof(Type));
            all.ID = null;
            all.EnglishFullName = all.EnglishShortName = "All";
            all.ArabicFullName = all.ArabicShortName = "\u0627\u0644\u0643\u0644";
            var result = new BindingList<BaseLookup> { all };
            foreach (BaseLookup item in GetLookup<Type>(marketId).Where(item => filter == null || filter(item)))
            {
                result.Add(item);
            }
            return result;
        }

        public City GetCity(string cityID, string countryID, string regionID)
        {
            return GetLookup<City>().Cast<City>().FirstOrDefault(city => BaseModel.EqualStringOrInt(city.ID, cityID) && city.CountryID == countryID && city.RegionID == regionID);
        }

        /// <summary>
        /// The rate from one currency to another: 1 between a currency and itself, the inverse of the
        /// opposite pair's rate where only that one is known, 0 where neither is.
        /// </summary>
        public decimal GetExchangeRate(string fromCurrency, string toCurrency)
        {
            decimal rate;
            if (fromCurrency == toCurrency)
            {
                return 1;
            }
            if (_exchangeRates.TryGetValue(new KeyValuePair<string, string>(fromCurrency, toCurrency), out rate))
            {
                return rate;
            }
            if (_exchangeRates.TryGetValue(new KeyValuePair<string, string>(toCurrency, fromCurrency), out rate) && rate != 0)
            {
                return 1 / rate;
            }
            return 0;
        }
    }
}
