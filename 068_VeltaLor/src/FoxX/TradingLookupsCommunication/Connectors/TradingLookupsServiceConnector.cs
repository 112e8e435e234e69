/*
 * Fetches lookup data from a SOAP lookup service and maps each reply into the client's own models.
 * Every call goes through ServiceClient, which lazily builds the generated client and replaces it
 * once it has faulted. Every request carries the localization service's language ID and the same
 * constant session ID. A reply code of "0" triggers mapping, and "na" or "nl" in any letter case
 * throws WSSecurityException. Most other codes yield an empty result, but currencies return null
 * and channel setup reads no code. Domain and parameter lookups are built by reflection into
 * caller-supplied types, keyed by domain name or by parameter ID text.
 */
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using System;
using System.ServiceModel;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference;
using System.ComponentModel;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsCommunication.Connectors
{
    /// <summary>
    /// Holds one generated client for as long as that client does not fault, and shares it across
    /// every lookup call on this connector.
    /// </summary>
    public class TradingLookupsServiceConnector : ILookupsServiceConnector
    {
        /// <summary>
        /// Left null until the first ServiceClient access, and reassigned there after a fault.
        /// </summary>
        private TradingLookupsServiceReference.lookupsservicePortTypeClient _serviceClient = null;
        private readonly LocalizationService _localizationService = null;
        /// <summary>
        /// Used only by GetBanks, to resolve each Bank instance.
        /// </summary>
        private readonly IUnityContainer _container = null;
        /// <summary>
        /// Only stores the dependencies. No client is created and no service call is made until a
        /// lookup method runs.
        /// </summary>
        public TradingLookupsServiceConnector(IUnityContainer container, LocalizationService localizationService)
        {
            this._container = container;
            this._localizationService = localizationService;
        }
        /// <summary>
        /// Returns the cached client, building it when none exists or the cached one is Faulted. A
        /// faulted channel cannot be reused, so it is aborted first to release it, and a new client
        /// is then built from the named endpoint configuration. Clients in any other state,
        /// including Closed, are returned as they are.
        /// </summary>
        public TradingLookupsServiceReference.lookupsservicePortTypeClient ServiceClient
        {
            get
            {
                if (this._serviceClient == null || this._serviceClient.State == CommunicationState.Faulted)
                {
                    if (this._serviceClient != null) this._serviceClient.Abort();
                    this._serviceClient = new TradingLookupsServiceReference.lookupsservicePortTypeClient("lookupsserviceHttpSoap11Endpoint");
                }
                return this._serviceClient;
            }
        }
        /// <summary>
        /// Requests all named domains in a single call. It returns each domain's rows keyed by the
        /// Type the caller paired with that domain name. Domains the caller did not ask for, and
        /// null models, are dropped.
        /// </summary>
        public Dictionary<Type, BindingList<BaseLookup>> GetDomainLookups(Dictionary<string, Type> domainLookups)
        {
            var requestParam = new TradingLookupsServiceReference.getDomainLookupsRequest()
            {
                request = new TradingLookupsServiceReference.DomainLookupsRequest()
                {
                    language = this._localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO,
                    domains = domainLookups.Keys.ToArray()
                }
            };
            Dictionary<Type, BindingList<BaseLookup>> result = new Dictionary<Type, BindingList<BaseLookup>>();
            var response = this.ServiceClient.getDomainLookups(requestParam.request);
            // Codes are lowercased before matching, so "NA" and "na" both throw. Any code other
            // than 0, na or nl falls through and returns the empty dictionary.
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if (response.cgDomainModels != null)
                    {
                        foreach (TradingLookupsServiceReference.CGDomainModel item in response.cgDomainModels)
                        {
                            if (item != null && domainLookups.ContainsKey(item.domainName))
                            {
                                // Add throws ArgumentException if two returned models resolve to
                                // the same Type, for example when a domain name repeats in the
                                // reply.
                                result.Add(domainLookups[item.domainName], FillDomainModels(item, domainLookups[item.domainName]));
                            }
                        }
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Builds one instance of type per row by reflection. The type needs a public parameterless
        /// constructor, writable properties ID, EnglishFullName, EnglishShortName, ArabicFullName,
        /// ArabicShortName, HighValue and LowValue with types matching the row fields, and a public
        /// parameterless PopulateLookupProperties. GetProperty returns null for a missing name, so
        /// the following SetValue or Invoke then throws NullReferenceException.
        /// </summary>
        private BindingList<BaseLookup> FillDomainModels(TradingLookupsServiceReference.CGDomainModel domainModel, Type type)
        {
            BindingList<BaseLookup> tempCollection = new BindingList<BaseLookup>();
            // domainResult is iterated without a null check; an empty array gives an empty list.
            foreach (TradingLookupsServiceReference.CGDomainRowModel row in domainModel.domainResult)
            {
                var instance = Activator.CreateInstance(type);
                // ID and LowValue both take row.lowValue, and each language's full and short names
                // get the same description.
                type.GetProperty("ID").SetValue(instance, row.lowValue, null);
                type.GetProperty("EnglishFullName").SetValue(instance, row.englishDescription, null);
                type.GetProperty("EnglishShortName").SetValue(instance, row.englishDescription, null);
                type.GetProperty("ArabicFullName").SetValue(instance, row.arabicDescription, null);
                type.GetProperty("ArabicShortName").SetValue(instance, row.arabicDescription, null);
                type.GetProperty("HighValue").SetValue(instance, row.highValue, null);
                type.GetProperty("LowValue").SetValue(instance, row.lowValue, null);
                // Invoked only after every property is set, so whatever it derives is based on the
                // filled values.
                type.GetMethod("PopulateLookupProperties").Invoke(instance, null);
                // The as cast yields null for a type not derived from BaseLookup, and that null
                // would be added to the list.
                tempCollection.Add(instance as BaseLookup);
            }
            return tempCollection;
        }

        /// <summary>
        /// Maps each broker of a "0" reply to a Broker.
        /// </summary>
        public BindingList<Broker> GetBrokers()
        {
            BindingList<Broker> brokers = new BindingList<Broker>();
            var request = new TradingLookupsServiceReference.BaseRequest()
            {
                sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO,
                language = this._localizationService.FoxLanguageID
            };
            var response = this.ServiceClient.retreiveListOfBrokers(request);
            // This success check is exact and case-sensitive, while the na/nl check below
            // lowercases. Any other code returns an empty list.
            if (response.replyCode == "0")
            {
                // The null check sits in the loop condition, so a null brokers array skips the
                // loop and leaves the list empty.
                for (int i = 0; response.brokers != null && i < response.brokers.Length; i++)
                {
                    var broker = new Broker
                    {
                        ArabicFullName = response.brokers[i].brokerArabicName,
                        EnglishFullName = response.brokers[i].brokerEnglishName,
                        ID = response.brokers[i].brokerId,
                        InstBroker = response.brokers[i].institutionBroker
                    };
                    brokers.Add(broker);
                }
            }
            else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return brokers;

        }
        /// <summary>
        /// Maps each non-null city model of a "0" reply to a City; a null array gives an empty
        /// list.
        /// </summary>
        public BindingList<City> GetCities()
        {
            BindingList<City> cities = new BindingList<City>();
            var cityRequest = new TradingLookupsServiceReference.getCityLookupsRequest()
            {
                request = new TradingLookupsServiceReference.BaseRequest()
                {
                    language = this._localizationService.FoxLanguageID,
                    sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO
                }
            };
            var response = this.ServiceClient.getCityLookups(cityRequest.request);
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if (response.cityModels != null)
                    {
                        foreach (TradingLookupsServiceReference.CityModel tempCity in response.cityModels)
                        {
                            if (tempCity != null)
                            {
                                // The numeric cityID is stored as its text form, so city 3 gets ID
                                // "3".
                                var city = new City() { ID = tempCity.cityID.ToString() ?? "" };
                                // Chained assignment gives full and short names the same value in
                                // each language.
                                city.EnglishFullName = city.EnglishShortName = tempCity.latinName;
                                city.ArabicFullName = city.ArabicShortName = tempCity.arabicName;
                                city.CountryID = tempCity.countryID;
                                city.RegionID = tempCity.regionID;
                                cities.Add(city);
                            }
                        }
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
            }
            return cities;
        }

        /// <summary>
        /// Maps each non-null market date entry of a "0" reply; a null array or an unrecognized
        /// code returns an empty list.
        /// </summary>
        public BindingList<MarketDates> GetMarketDates()
        {
            var response = this.ServiceClient.getMarketDates(new TradingLookupsServiceReference.BaseRequest()
            {
                language = this._localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            });
            BindingList<MarketDates> result = new BindingList<MarketDates>();
            // Lowercased once and reused for both the success and the na/nl comparisons.
            var replyCode = response.replyCode.ToLower();
            if("0".Equals(replyCode))
            {
                if(response.marketDates !=null)
                {
                    foreach(var item in response.marketDates)
                    {
                        if(item !=null)
                        {
                            MarketDates temp = new MarketDates()
                            {
                                marketID= item.marketID,
                                GoodTillDate = item.goodTillDate,
                                GoodTillDay = item.goodTillDay,
                                GoodTillMonth = item.goodTillMonth,
                                GoodTillWeek = item.goodTillWeek
                            };
                            result.Add(temp);
                        }
                    }
                }
            }
            else if ("nl".Equals(replyCode) || "na".Equals(replyCode))
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Returns, for each market ID as text, a map from the caller's types to their value lists
        /// for the requested parameters.
        /// </summary>
        public Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>> GetParameterLookups(Dictionary<string, Type> parameterLookups)
        {
            // Keys must be integer text. For example, keys "12" and "7" become [12, 7] in
            // enumeration order, while a key such as "abc" makes int.Parse throw FormatException
            // before any service call.
            int?[] keysArray = new int?[parameterLookups.Keys.Count];
            int counter = 0;
            foreach (string key in parameterLookups.Keys)
            {
                keysArray[counter] = (int.Parse(key));
                counter++;
            }
            var requestParam = new TradingLookupsServiceReference.getParameterLookupsRequest()
            {
                request = new TradingLookupsServiceReference.ParameterLookupsRequest()
                {
                    language = this._localizationService.FoxLanguageID,
                    sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO,
                    parameters = keysArray
                }
            };

            Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>> result = new Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>>();
            var response = this.ServiceClient.getParameterLookups(requestParam.request);
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if (response.marketParametersData != null)
                    {
                        foreach (TradingLookupsServiceReference.MarketParameters marketParameters in response.marketParametersData)
                        {
                            // Only the first entry per market ID is kept; a later entry with the
                            // same marketID is skipped rather than merged. Market 5 is keyed "5".
                            if (!result.ContainsKey(marketParameters.marketID.ToString()))
                            {
                                result.Add(marketParameters.marketID.ToString(), FillMarketParameters(marketParameters, parameterLookups));
                            }
                        }
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Builds one market's map, with one list per requested parameter. parameterID is matched
        /// by its string form against the caller's keys, so parameter 12 matches key "12" but not
        /// "012". Reflection has the same requirements as FillDomainModels, with Value1, Value2,
        /// Value3 and SerialNumber in place of HighValue and LowValue.
        /// </summary>
        private Dictionary<Type, BindingList<BaseLookup>> FillMarketParameters(TradingLookupsServiceReference.MarketParameters parameter, Dictionary<string, Type> parameterLookupsTypes)
        {
            Dictionary<Type, BindingList<BaseLookup>> marketParameters = new Dictionary<Type, BindingList<BaseLookup>>();
            // markerRelatedParameters has no null check here, unlike parameterValues below.
            foreach (TradingLookupsServiceReference.ParameterModel parameterModel in parameter.markerRelatedParameters)
            {
                if (parameterLookupsTypes.ContainsKey(parameterModel.parameterID.ToString()))
                {
                    BindingList<BaseLookup> tempCollection = new BindingList<BaseLookup>();
                    Type selectedType = parameterLookupsTypes[parameterModel.parameterID.ToString()];
                    // A null value array gives an empty list for that type instead of skipping the
                    // type.
                    foreach (TradingLookupsServiceReference.ParameterValue paramValue in parameterModel.parameterValues ?? Enumerable.Empty<TradingLookupsServiceReference.ParameterValue>())
                    {
                        var instance = Activator.CreateInstance(selectedType);
                        // value2 feeds both English names and Value2, and value3 feeds both Arabic
                        // names and Value3. key becomes ID.
                        selectedType.GetProperty("ID").SetValue(instance, paramValue.key, null);
                        selectedType.GetProperty("EnglishFullName").SetValue(instance, paramValue.value2, null);
                        selectedType.GetProperty("EnglishShortName").SetValue(instance, paramValue.value2, null);
                        selectedType.GetProperty("ArabicFullName").SetValue(instance, paramValue.value3, null);
                        selectedType.GetProperty("ArabicShortName").SetValue(instance, paramValue.value3, null);
                        selectedType.GetProperty("Value1").SetValue(instance, paramValue.value1, null);
                        selectedType.GetProperty("Value2").SetValue(instance, paramValue.value2, null);
                        selectedType.GetProperty("Value3").SetValue(instance, paramValue.value3, null);
                        selectedType.GetProperty("SerialNumber").SetValue(instance, paramValue.serialNumber, null);
                        selectedType.GetMethod("PopulateLookupProperties").Invoke(instance, null);
                        tempCollection.Add(instance as BaseLookup);
                    }
                    // Add throws ArgumentException if a parameter ID repeats within the market or
                    // if two parameter IDs map to the same Type.
                    marketParameters.Add(selectedType, tempCollection);
                }
            }
            return marketParameters;
        }

        /// <summary>
        /// Copies the three setup fields as returned. Unlike the other calls, the reply code is not
        /// examined here, so na/nl replies do not raise WSSecurityException.
        /// </summary>
        public ChannelSetup GetChannelSetup()
        {
            var requestParam = new TradingLookupsServiceReference.getChannelSetupRequest()
            {
                request = new TradingLookupsServiceReference.BaseRequest()
                {
                    language = this._localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO
                }
            };
            var response = this.ServiceClient.getChannelSetup(requestParam.request);
            return new ChannelSetup()
            {
                DefaultLanguage = response.defaultLanguage,
                DefaultMarket = response.defaultMarket,
                RequirePassword = response.requirePassword
            };
        }


        /// <summary>
        /// Maps each currency model of a "0" reply to a Currency; a null array gives an empty list.
        /// </summary>
        public BindingList<Currency> GetCurrencies()
        {
            BindingList<Currency> tmpCurrencies = new BindingList<Currency>();
            var request = new TradingLookupsServiceReference.BaseRequest();
            request.language = this._localizationService.FoxLanguageID;
            request.sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO;
            var response = this.ServiceClient.getCurrencyLookups(request);
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if(response.currencyModels !=null)
                    {
                        // The query projects each model into a Currency, with ID and CurrencyID
                        // both taking currencyID and short names taking the abbreviations.
                        foreach (var item in from TradingLookupsServiceReference.CurrencyModel item in response.currencyModels
                                             let tmp = new Currency()
                                             {
                                                 ID = item.currencyID,
                                                 ArabicFullName = item.arabicName,
                                                 ArabicShortName = item.arabicAbbreviation,
                                                 EnglishFullName = item.latinName,
                                                 EnglishShortName = item.latinAbbreviation,
                                                 CurrencyID = item.currencyID,
                                                 CurrencySymbol = item.currencySymbol,
                                                 DecimalPrecision = item.decimalPrecision
                                             }
                                             select tmp)
                        {
                            tmpCurrencies.Add(item);
                        }
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
                // An unrecognized code returns null rather than an empty list, so callers must
                // handle null from this method.
                default:
                    return null;
            }

            return tmpCurrencies;
        }
        /// <summary>
        /// Explicit interface implementation, so it can only be called through an
        /// ILookupsServiceConnector reference.
        /// </summary>
        BindingList<Bank> ILookupsServiceConnector.GetBanks()
        {
            var bankOwners = new BindingList<Bank>();

            var request = new TradingLookupsServiceReference.BaseRequest()
            {
                sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO,
                language = this._localizationService.FoxLanguageID
            };
            var response = this.ServiceClient.getSystemBanks(request);

            // A "0" reply with a null list falls into the else-if, which does not match "0", so an
            // empty list is returned.
            if (response.replyCode == "0" && response.institOwnersList != null)
            {

                foreach (TradingLookupsServiceReference.InstitutionalOwnerModel bankModel in response.institOwnersList)
                {
                    // Each Bank is resolved from the Unity container rather than constructed
                    // directly, so the container's registration decides how it is built.
                    var bankOwner = this._container.Resolve<Bank>();
                    bankOwner.ArabicFullName = bankModel.institOwnerArabicName;
                    bankOwner.ArabicShortName = bankModel.institOwnerArabicName;
                    bankOwner.EnglishFullName = bankModel.institOwnerEnglishName;
                    bankOwner.EnglishShortName = bankModel.institOwnerEnglishName;
                    bankOwner.ID = bankModel.institOwnerId;
                    // Only an exact "T" means Bank, and any other non-null value means
                    // Institutional. A null leaves the index the resolved instance already has.
                    if (bankModel.bankOwnerIndex != null)
                        bankOwner.BankOwnerIndex = bankModel.bankOwnerIndex.Equals("T") ? BankOwnderIndex.Bank : BankOwnderIndex.Institutional;
                    // A null status likewise keeps the resolved instance's value.
                    if (bankModel.status != null)
                        bankOwner.Status = bankModel.status;

                    bankOwners.Add(bankOwner);
                }
            }
            else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }

            return bankOwners;
        }

        /// <summary>
        /// Returns rates keyed by the (from, to) currency ID pair. (A, B) and (B, A) are separate
        /// keys.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, decimal> GetExchageRates()
        {
            Dictionary<KeyValuePair<string, string>, decimal> result = new Dictionary<KeyValuePair<string, string>, decimal>();
            var requestParam = new TradingLookupsServiceReference.getExchangeRatesRequest()
            {
                request = new TradingLookupsServiceReference.BaseRequest()
                {
                    language = this._localizationService.FoxLanguageID,
                    sessionID = VeltaLor.Infrastructure.Constants.Constants.SESSION_FOR_DEMO
                }
            };
            TradingLookupsServiceReference.ExchangeRatesResponse response;
            // Only FaultException is caught. It is passed to the infrastructure handler, and an
            // empty dictionary is returned. Other exceptions, such as non-fault communication
            // errors or timeouts, propagate to the caller.
            try
            {
                response = this.ServiceClient.getExchangeRates(requestParam.request);
            }
            catch(FaultException fex)
            {
                InfrastructureFacade.Instance.HandleException(fex);
                return result;
            }
            if (response.replyCode == "0" && response.exchangeRates != null)
            {
                foreach (TradingLookupsServiceReference.ExchangeRateModel exchangeRateHandle in response.exchangeRates)
                {
                    // A null rate is stored as 0, so a pair A to B with no rate gives {(A, B): 0}.
                    // A repeated pair makes Add throw ArgumentException.
                    result.Add(new KeyValuePair<string, string>(exchangeRateHandle.fromCurrencyID, exchangeRateHandle.toCurrencyID), exchangeRateHandle.exchangeRate != null ? exchangeRateHandle.exchangeRate.Value : 0);
                }
            }
            else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

    }
}
