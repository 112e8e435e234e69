/*
 * Fetches trading lookup data from a SOAP lookups service and turns each reply into the
 * application's own models, mostly as BindingList collections. The data covers currencies, market
 * dates, per-market parameter values, domain values, cities, banks, brokers, exchange rates,
 * channel setup and conditional-order expression lists. Each public method builds a request that
 * carries the current language from the localization service and a fixed session constant, then
 * sends it through the lazily created ServiceClient. All methods except GetChannelSetup then
 * branch on the reply code: "0" maps the payload, and "na" or "nl" raise WSSecurityException with
 * the server's message. Any other code gives an empty result, except in GetCurrencyLookups, which
 * returns null. The parameter and domain lookups fill their model classes by reflection, so the
 * caller's map from key to Type decides which classes are created.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using Constants = VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using System.Reflection;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.LogInInfrastructure.Models;


namespace VeltaLor.FoxX.TradingLookupsCommunication.Connectors
{
    /// <summary>
    /// Implements IConditionalLookupsServiceConnector by wrapping one shared generated service
    /// client. The public methods keep no state between calls apart from that client.
    /// </summary>
    public class ConditionalLookupsServiceConnectors : IConditionalLookupsServiceConnector
    {
        #region private members
        /// <summary>
        /// Supplies FoxLanguageID, which every request sends so the service can answer with text in
        /// the current language.
        /// </summary>
        private readonly LocalizationService _localizationService;
        /// <summary>
        /// Taken from the infrastructure singleton at construction. Only GetSystemBanks uses it, to
        /// resolve Bank instances.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Backing field for ServiceClient. Code should reach it through that property so that a
        /// faulted channel is replaced first.
        /// </summary>
        private CoditionalOrdersLookupsServiceReference.lookupsservicePortTypeClient _serviceClient;
        #endregion
        
        #region constructors
        
        /// <summary>
        /// Only the localization service is injected. The Unity container comes from the global
        /// InfrastructureFacade instead of a constructor argument.
        /// </summary>
        public ConditionalLookupsServiceConnectors(LocalizationService localizationService)
        {
            _container = InfrastructureFacade.Instance.Container;
            this._localizationService = localizationService;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gives back the cached client and rebuilds it only when none exists or the channel has
        /// entered the Faulted state.
        /// </summary>
        public CoditionalOrdersLookupsServiceReference.lookupsservicePortTypeClient ServiceClient
        {
            get
            {
                // A faulted WCF channel cannot be used again. Without this check, every later call
                // would fail until the connector itself was recreated.
                if (_serviceClient == null || _serviceClient.State == CommunicationState.Faulted)
                {
                    // Abort rather than Close is used on a faulted channel, because Close on a
                    // faulted channel throws instead of releasing it.
                    if (_serviceClient != null) _serviceClient.Abort();
                    // The string names an endpoint configuration in the application config file.
                    // Address and binding come from there, not from this code.
                    _serviceClient = new CoditionalOrdersLookupsServiceReference.lookupsservicePortTypeClient("lookupsserviceHttpSoap11Endpoint1");
                }
                return _serviceClient;
            }
        }
        #endregion
        #region implememntations
        /// <summary>
        /// Returns every currency the service reports. The reply code "0" gives a list, which may
        /// be empty; "na" or "nl" throw; any other code returns null.
        /// </summary>
        public BindingList<Currency> GetCurrencyLookups()
        {
            BindingList<Currency> currencyCollection = new BindingList<Currency>();
           
            CoditionalOrdersLookupsServiceReference.BaseRequest request = new CoditionalOrdersLookupsServiceReference.BaseRequest();
            request.language = _localizationService.FoxLanguageID;
            request.sessionID = Constants.Constants.SESSION_FOR_DEMO;
           
            CoditionalOrdersLookupsServiceReference.CurrencyLookupsResponse response= ServiceClient.getCurrencyLookups(request);
 

            #region check if the service operation is success
            // ToLower makes the check case-insensitive, so "NA" and "na" are handled the same way.
            switch (response.replyCode.ToLower())
            {
                case "0":
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
                default:
                    // Unlike the other lookup methods, a failure code here returns null instead of
                    // an empty list, so callers must check for null.
                    return null;
            }
            #endregion
            if (response.currencyModels != null)
            {
                // Each service model becomes one Currency, keeping the service's order. currencyID
                // fills both ID and CurrencyID.
                foreach (Currency currency in response.currencyModels.Select(item => new Currency
                    {
                        ID = item.currencyID,
                        ArabicFullName = item.arabicName,
                        ArabicShortName = item.arabicAbbreviation,
                        EnglishFullName = item.latinName,
                        EnglishShortName = item.latinAbbreviation,
                        CurrencyID = item.currencyID,
                        CurrencySymbol = item.currencySymbol,
                        DecimalPrecision = item.decimalPrecision
                    }))
                {
                    currencyCollection.Add(currency);
                }
            }
            return currencyCollection;
        }
        /// <summary>
        /// Returns the good-till dates for each market. Any code other than "0", "na" or "nl" falls
        /// through and returns the empty list.
        /// </summary>
        public BindingList<MarketDates> GetMarketDates()
        {
           
            CoditionalOrdersLookupsServiceReference.BaseRequest request = new CoditionalOrdersLookupsServiceReference.BaseRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO
            };
            
            CoditionalOrdersLookupsServiceReference.MarketDatesResponse response = ServiceClient.getMarketDates(request);
        
            BindingList<MarketDates> marketDates = new BindingList<MarketDates>();
            // The reply code is lower-cased once, so the string comparisons below match either
            // case.
            string replyCode = response.replyCode.ToLower();
            if ("0".Equals(replyCode))
            {
                if (response.marketDates != null)
                {
                    foreach (CoditionalOrdersLookupsServiceReference.MarketDates date in response.marketDates)
                    {
                        // Null entries in the service array are skipped, so the result can hold
                        // fewer items than the service sent.
                        if (date != null)
                        {
                            FoxX.TradingLookupsInfrastructure.Models.MarketDates infrastructureMarketDate = new FoxX.TradingLookupsInfrastructure.Models.MarketDates()
                                                                                                               {
                                                                                                                   marketID = date.marketID,
                                                                                                                   GoodTillDate = date.goodTillDate,
                                                                                                                   GoodTillDay = date.goodTillDay,
                                                                                                                   GoodTillMonth = date.goodTillMonth,
                                                                                                                   GoodTillWeek = date.goodTillWeek
                                                                                                               };
                            marketDates.Add(infrastructureMarketDate);
                        }
                    }
                }
            }
            else if ("nl".Equals(replyCode) || "na".Equals(replyCode))
            {
                // "nl" and "na" are the reply codes that the methods in this connector treat as a
                // security failure.
                throw new WSSecurityException(response.replyMessage);
            }
            return marketDates;
        }
        /// <summary>
        /// Maps each market ID (as a string) to a dictionary from model Type to the filled lookup
        /// list. For example, passing {"12": TypeA} sends parameter 12, and a market 5 that returns
        /// parameter 12 produces {"5": {TypeA: [...]}}.
        /// </summary>
        public Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>> GetParameterLookups(Dictionary<string, Type> parameterLookups)
        {
            //Array for requested parameter Ids 
            int?[] requestedParametersIDs = new int?[parameterLookups.Keys.Count];
            // The keys must be integer strings: int.Parse throws FormatException for a key such as
            // "abc", before any request is sent.
            int i = 0;
            foreach (string key in parameterLookups.Keys)
            {
                requestedParametersIDs[i] = int.Parse(key);
                i += 1;
            }
      
            CoditionalOrdersLookupsServiceReference.getParameterLookupsRequest request = new CoditionalOrdersLookupsServiceReference.getParameterLookupsRequest();
            request.request = new CoditionalOrdersLookupsServiceReference.ParameterLookupsRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
                parameters = requestedParametersIDs
            };
            //Dictionary for parameter lookups string--> Dictionary[Type,BindingList[BaseLookup]]
            Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>> parameterLookupsDictionary = new Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>>();
          
            // Only the inner ParameterLookupsRequest is sent; the wrapper object built above only
            // carries it.
            CoditionalOrdersLookupsServiceReference.ParameterLookupsResponse response = ServiceClient.getParameterLookups(request.request);
            switch (response.replyCode.ToLower())
            {

                case "0":
                    if (response.marketParametersData != null)
                    {
                        foreach (CoditionalOrdersLookupsServiceReference.MarketParameters par in response.marketParametersData)
                        {
                            // If the service returns the same marketID twice, the first entry wins
                            // and later ones are ignored.
                            if (!parameterLookupsDictionary.ContainsKey(par.marketID.ToString()))
                            {
                                parameterLookupsDictionary.Add(par.marketID.ToString(), FillMarketParameters(par, parameterLookups));
                            }
                        }
                    }
                    break;
                case "na":
                case "nl":
                    // Reply codes other than "0", "na" and "nl" match no case and return the empty
                    // dictionary.
                    throw new WSSecurityException(response.replyMessage);
            }
            return parameterLookupsDictionary;
        }
        /// <summary>
        /// Builds one market's Type-to-list dictionary, keeping only parameters whose ID appears
        /// among the requested keys.
        /// </summary>
        private Dictionary<Type, BindingList<BaseLookup>> FillMarketParameters(CoditionalOrdersLookupsServiceReference.MarketParameters parameter, Dictionary<string, Type> parameterLookupsTypes)
        {
            Dictionary<Type, BindingList<BaseLookup>> lookupsDictionary = new Dictionary<Type, BindingList<BaseLookup>>();

            //Check for lookup parameter ==>markerRelatedParameters in the exchange webservice
            if (parameter.markerRelatedParameters == null)
            {
                // A market with no related parameters yields an empty dictionary, not null, so
                // callers can enumerate it directly.
                return lookupsDictionary;
            }
            foreach (CoditionalOrdersLookupsServiceReference.ParameterModel inputModel in parameter.markerRelatedParameters)
            {
                // Matching is done on the string form of parameterID, the same form the caller
                // used for the request keys.
                if (parameterLookupsTypes.ContainsKey(inputModel.parameterID.ToString()))
                {
                    // Each mapped Type gets its own new list. If two returned parameters resolve
                    // to the same Type, the Add below throws ArgumentException.
                    BindingList<BaseLookup> lookupsList = new BindingList<BaseLookup>();
                    Type type = parameterLookupsTypes[inputModel.parameterID.ToString()];
                    // A parameter with no values still gets an entry, holding an empty list.
                    foreach (CoditionalOrdersLookupsServiceReference.ParameterValue value in inputModel.parameterValues ?? Enumerable.Empty<CoditionalOrdersLookupsServiceReference.ParameterValue>())
                    {
                        // The Type must have a public parameterless constructor, because
                        // Activator.CreateInstance is called without arguments.
                        object obj = Activator.CreateInstance(type);
                        // Each named property must exist on the Type. GetProperty returns null for
                        // a missing name, and the SetValue call then throws
                        // NullReferenceException.
                        type.GetProperty("ID").SetValue(obj, value.key, null);
                        // value2 fills both English names and value3 fills both Arabic names, so
                        // full and short names are the same for parameter lookups.
                        type.GetProperty("EnglishFullName").SetValue(obj, value.value2, null);
                        type.GetProperty("EnglishShortName").SetValue(obj, value.value2, null);
                        type.GetProperty("ArabicFullName").SetValue(obj, value.value3, null);
                        type.GetProperty("ArabicShortName").SetValue(obj, value.value3, null);
                        type.GetProperty("Value1").SetValue(obj, value.value1, null);
                        type.GetProperty("Value2").SetValue(obj, value.value2, null);
                        type.GetProperty("Value3").SetValue(obj, value.value3, null);
                        type.GetProperty("SerialNumber").SetValue(obj, value.serialNumber, null);

                        // PopulateLookupProperties is invoked only after all raw values are set,
                        // so it can derive its own fields from them.
                        type.GetMethod("PopulateLookupProperties").Invoke(obj, null);
                      
                        // The "as" cast adds null if the Type does not derive from BaseLookup, so
                        // mapped types must be BaseLookup subclasses.
                        lookupsList.Add(obj as BaseLookup);
                    }
                    lookupsDictionary.Add(type, lookupsList);
                }
            }
            return lookupsDictionary;
        }
        /// <summary>
        /// Returns the channel's default language, default market and password requirement.
        /// </summary>
        public ChannelSetup GetChannelSetup()
        {
            CoditionalOrdersLookupsServiceReference.getChannelSetupRequest request = new CoditionalOrdersLookupsServiceReference.getChannelSetupRequest
            {
                request=new CoditionalOrdersLookupsServiceReference.BaseRequest()
                {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO
                }
            };
            // The response fields are copied straight into a new ChannelSetup; this method does
            // not read replyCode.
            var response = ServiceClient.getChannelSetup(request.request);
            return new ChannelSetup()
                                         {
                                             DefaultLanguage = response.defaultLanguage,
                                             DefaultMarket = response.defaultMarket,
                                             RequirePassword = response.requirePassword
                                         };
        }
        /// <summary>
        /// Returns the institutional owners (banks). For a code other than "0", "na" or "nl", the
        /// list is empty.
        /// </summary>
        public BindingList<Bank> GetSystemBanks()
        {
            BindingList<Bank> systemBanks = new BindingList<Bank>();
            CoditionalOrdersLookupsServiceReference.BaseRequest request = new CoditionalOrdersLookupsServiceReference.BaseRequest()
            {
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            CoditionalOrdersLookupsServiceReference.InstitutionalOwnerResponse retreiveListOfInstitutionalOwnerResponse = ServiceClient.getSystemBanks(request);
            // This check is a plain equality test without ToLower. That makes no difference for
            // "0", which has no letter case.
            if (retreiveListOfInstitutionalOwnerResponse.replyCode == "0")
            {
                foreach (CoditionalOrdersLookupsServiceReference.InstitutionalOwnerModel bankItem in retreiveListOfInstitutionalOwnerResponse.institOwnersList ?? Enumerable.Empty<CoditionalOrdersLookupsServiceReference.InstitutionalOwnerModel>())
                {
                    // Banks come from the Unity container rather than from "new", so any
                    // registration or injection set up for Bank applies here.
                    Bank bank = _container.Resolve<Bank>();
                    bank.ArabicFullName = bankItem.institOwnerArabicName;
                    // The service sends one name per language, so full and short names get the
                    // same text.
                    bank.ArabicShortName = bankItem.institOwnerArabicName;
                    bank.EnglishFullName = bankItem.institOwnerEnglishName;
                    bank.EnglishShortName = bankItem.institOwnerEnglishName;
                    bank.ID = bankItem.institOwnerId;

                    if (bankItem.bankOwnerIndex != null)
                    {
                        // "T" maps to Owner and any other non-null value maps to TransferAgent. A
                        // null index leaves the property as the container created it.
                        bank.BankOwnerIndex = (bankItem.bankOwnerIndex.Equals("T")) ? BankOwnderIndex.Owner : BankOwnderIndex.TransferAgent;
                    }
                    if (bankItem.status != null)
                    {
                        // Status is copied only when the service sends one, so a resolved default
                        // is not overwritten with null.
                        bank.Status = bankItem.status;
                    }
                    systemBanks.Add(bank);
                }

            }
            else if (retreiveListOfInstitutionalOwnerResponse.replyCode.ToLower() == "nl" ||
                     retreiveListOfInstitutionalOwnerResponse.replyCode.ToLower() == "na")
            {
                // The "nl"/"na" test lower-cases the code, so upper-case variants also throw.
                throw new WSSecurityException(retreiveListOfInstitutionalOwnerResponse.replyMessage);
            }
            return systemBanks;
        }

        /// <summary>
        /// Sends the domain names (the dictionary keys) and returns a dictionary from Type to list,
        /// with one entry per returned domain whose name is a requested key.
        /// </summary>
        public Dictionary<Type, BindingList<BaseLookup>> GetDomainLookups(Dictionary<string, Type> domainLookups)
        {
            CoditionalOrdersLookupsServiceReference.getDomainLookupsRequest request = new CoditionalOrdersLookupsServiceReference.getDomainLookupsRequest();
            request.request = new CoditionalOrdersLookupsServiceReference.DomainLookupsRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
                domains = domainLookups.Keys.ToArray()
            };
         
            Dictionary<Type, BindingList<BaseLookup>> finalResult = new Dictionary<Type, BindingList<BaseLookup>>();
            CoditionalOrdersLookupsServiceReference.DomainLookupsResponse response = ServiceClient.getDomainLookups(request.request);
            switch (response.replyCode.ToLower())
            {

                case "0":
                    if (response.cgDomainModels != null)
                    {
                        foreach (CoditionalOrdersLookupsServiceReference.CGDomainModel model in response.cgDomainModels)
                        {
                            if (model != null)
                            {
                                // Returned domains that were not requested, or whose name differs
                                // in letter case from the key, are ignored, because the dictionary
                                // lookup is case-sensitive.
                                if (domainLookups.ContainsKey(model.domainName))
                                {
                                    // The result is keyed by Type. If two requested domain names
                                    // map to the same Type and both are returned, Add throws
                                    // ArgumentException.
                                    finalResult.Add(domainLookups[model.domainName], FillDomainModels(model, domainLookups[model.domainName]));
                                }
                            }
                        }
                    }
                    break;

                case "na":
                case "nl":
                    // Reply codes other than "0", "na" and "nl" return the empty dictionary.
                    throw new WSSecurityException(response.replyMessage);
            }
            return finalResult;
        }
        

        /// <summary>
        /// It will create generic list of the required type and fill it with the data contained in the CGDOMAIN model. 
        /// Each item in the model has RESULT collection with LOWVALUE and HIGHVALUE
        /// </summary>
        private BindingList<BaseLookup> FillDomainModels(CoditionalOrdersLookupsServiceReference.CGDomainModel domainModel, Type type)
        {
            BindingList<BaseLookup> result = new BindingList<BaseLookup>();
            // domainResult is enumerated without a null check, so the model must carry a result
            // array, even an empty one.
            foreach (CoditionalOrdersLookupsServiceReference.CGDomainRowModel domainResultEDS in domainModel.domainResult)
            {
                // As in FillMarketParameters, the Type needs a parameterless constructor and every
                // property named below.
                object obj = Activator.CreateInstance(type);

                // lowValue is both the ID and LowValue. For example, a row with lowValue "A" and
                // highValue "Z" gives ID "A", LowValue "A" and HighValue "Z".
                type.GetProperty("ID").SetValue(obj, domainResultEDS.lowValue, null);
                type.GetProperty("EnglishFullName").SetValue(obj, domainResultEDS.englishDescription, null);
                // Each language has one description, so it fills both the full and the short name.
                type.GetProperty("EnglishShortName").SetValue(obj, domainResultEDS.englishDescription, null);
                type.GetProperty("ArabicFullName").SetValue(obj, domainResultEDS.arabicDescription, null);
                type.GetProperty("ArabicShortName").SetValue(obj, domainResultEDS.arabicDescription, null);
                type.GetProperty("HighValue").SetValue(obj, domainResultEDS.highValue, null);
                type.GetProperty("LowValue").SetValue(obj, domainResultEDS.lowValue, null);

                // Called after every field is assigned, so the type's own derived properties can
                // be built from them.
                type.GetMethod("PopulateLookupProperties").Invoke(obj, null);
               
                // Types that are not BaseLookup subclasses would add null here, through the "as"
                // cast.
                result.Add(obj as BaseLookup);
            }
            return result;
        }
        /// <summary>
        /// Returns every city the service reports. For a code other than "0", "na" or "nl", the
        /// list is empty.
        /// </summary>
        public BindingList<FoxX.TradingLookupsInfrastructure.Models.City> GetCityLookups()
        {
         
            BindingList<FoxX.TradingLookupsInfrastructure.Models.City> cities = new BindingList<FoxX.TradingLookupsInfrastructure.Models.City>();
            CoditionalOrdersLookupsServiceReference.getCityLookupsRequest request = new CoditionalOrdersLookupsServiceReference.getCityLookupsRequest();
            request.request = new CoditionalOrdersLookupsServiceReference.BaseRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
            };
            CoditionalOrdersLookupsServiceReference.CityLookupsResponse response = ServiceClient.getCityLookups(request.request);
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if (response.cityModels != null)
                    {
                        foreach (CoditionalOrdersLookupsServiceReference.CityModel model in response.cityModels)
                        {
                            if (model != null)
                            {
                                // latinName fills both English names and arabicName fills both
                                // Arabic names. Country and region IDs are passed through
                                // unchanged.
                                FoxX.TradingLookupsInfrastructure.Models.City cityInfrastructrueModel =
                                    new FoxX.TradingLookupsInfrastructure.Models.City()
                                    {
                                        ID = model.cityID.ToString() ?? "",
                                        EnglishFullName = model.latinName,
                                        EnglishShortName = model.latinName,
                                        ArabicFullName = model.arabicName,
                                        ArabicShortName = model.arabicName,
                                        CountryID = model.countryID,
                                        RegionID = model.regionID
                                    };
                                cities.Add(cityInfrastructrueModel);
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
        /// Gets the three expression lists used to build conditional orders and returns them
        /// together in one ConditionalOrderModel.
        /// </summary>
        public ConditionalOrderModel GetCoLookups()
        {
            ConditionalOrderModel co = new ConditionalOrderModel();
            // These names are both the request and the labels the switch below matches on the
            // service's reply.
            string[] expressions = new[] { "CO_EXPRESSIONTYPE", "CO_EXPRESSIONOPERATORS", "CO_EXPRESSIONVARIABLES" };
            CoditionalOrdersLookupsServiceReference.getCOLookupsRequest request = new CoditionalOrdersLookupsServiceReference.getCOLookupsRequest();
            request.request = new CoditionalOrdersLookupsServiceReference.COLookupsRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
                expressions = expressions
            };
            CoditionalOrdersLookupsServiceReference.COLookupsResponse response = ServiceClient.getCOLookups(request.request);
            switch (response.replyCode.ToLower())
            {
                case "0":
                    if (response.coExpressionModel != null)
                    {
                        foreach (CoditionalOrdersLookupsServiceReference.COExpressionModel expressionModlRes in response.coExpressionModel)
                        {
                            if (expressionModlRes != null)
                            {
                                // Each returned expression model is sent to a branch by its name.
                                // Names that match none of the three cases are ignored, and lists
                                // the service omits are not assigned by this method.
                                switch (expressionModlRes.coexpressionName)
                                {
                                    case "CO_EXPRESSIONTYPE":
                                        int ex = 0;
                                        // The array is sized from the service array's Length, so
                                        // that array must be non-null when its name is present.
                                        co.CO_EXPRESSIONTYPE = new COExpressionTypeModel[expressionModlRes.coExpressionTypeModel.Length];
                                        foreach (CoditionalOrdersLookupsServiceReference.COExpressionTypeModel item in expressionModlRes.coExpressionTypeModel)
                                        {
                                            co.CO_EXPRESSIONTYPE[ex] = new COExpressionTypeModel();
                                            co.CO_EXPRESSIONTYPE[ex].ArabicNameField = item.arabicName;
                                            co.CO_EXPRESSIONTYPE[ex].LatinNameField = item.latinName;
                                            // The index advances only on the last assignment for
                                            // each item, so all fields of one item go to the same
                                            // slot. For three items, slots 0, 1 and 2 are filled.
                                            co.CO_EXPRESSIONTYPE[ex++].ValueField = item.value;

                                        }
                                        break;
                                    case "CO_EXPRESSIONVARIABLES":
                                        int exv = 0;
                                        co.CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel[expressionModlRes.coExpressionVariablesModel.Length];
                                        foreach (CoditionalOrdersLookupsServiceReference.COExpressionVariablesModel item in expressionModlRes.coExpressionVariablesModel)
                                        {
                                            co.CO_EXPRESSIONVARIABLES[exv] = new COExpressionVariablesModel();
                                            co.CO_EXPRESSIONVARIABLES[exv].arabicNameField = item.arabicName;
                                            co.CO_EXPRESSIONVARIABLES[exv].englishNameField = item.englishName;
                                            co.CO_EXPRESSIONVARIABLES[exv].variableIDField = item.variableID;
                                            co.CO_EXPRESSIONVARIABLES[exv].dataTypeField = item.dataType;
                                            // The same post-increment pattern applies: the index
                                            // moves forward only after expressionTypeField is set.
                                            co.CO_EXPRESSIONVARIABLES[exv++].expressionTypeField = item.expressionType;

                                        }
                                        break;
                                    case "CO_EXPRESSIONOPERATORS":
                                        int exo = 0;
                                        co.CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel[expressionModlRes.coExpressionOperatorsModel.Length];
                                        foreach (CoditionalOrdersLookupsServiceReference.COExpressionOperatorsModel item in expressionModlRes.coExpressionOperatorsModel)
                                        {
                                            co.CO_EXPRESSIONOPERATORS[exo] = new COExpressionOperatorsModel();
                                            co.CO_EXPRESSIONOPERATORS[exo].operatorArabicDescField = item.operatorArabicDesc;
                                            co.CO_EXPRESSIONOPERATORS[exo].operatorEnglishDescField = item.operatorEnglishDesc;
                                            co.CO_EXPRESSIONOPERATORS[exo].operatorIdField = item.operatorId;
                                            // As with the other two lists, each operator keeps the
                                            // service's order.
                                            co.CO_EXPRESSIONOPERATORS[exo++].expressionTypeField = item.expressionType;

                                        }
                                        break;
                                }
                            }
                        }
                    }
                    break;
                case "na":
                case "nl":
                    throw new WSSecurityException(response.replyMessage);
            }
            return co;
        }
        /// <summary>
        /// Returns the brokers the service lists. For a code other than "0", "na" or "nl", the list
        /// is empty.
        /// </summary>
        public BindingList<Broker> RetreiveListOfBrokers()
        {
            BindingList<Broker> brokers = new BindingList<Broker>();
            CoditionalOrdersLookupsServiceReference.BaseRequest request = new CoditionalOrdersLookupsServiceReference.BaseRequest()
            {
                sessionID = Constants.Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            CoditionalOrdersLookupsServiceReference.BrokersResponse retreiveListOfBrokersResponse = ServiceClient.retreiveListOfBrokers(request);
            if (retreiveListOfBrokersResponse.replyCode == "0")
            {
                // The loop condition tests brokers for null, so a missing array ends the loop at
                // once instead of throwing.
                for (int i = 0; retreiveListOfBrokersResponse.brokers != null && i < retreiveListOfBrokersResponse.brokers.Length; i++)
                {
                    Broker broker = new Broker();
                    broker.ArabicFullName = retreiveListOfBrokersResponse.brokers[i].brokerArabicName;
                    broker.EnglishFullName = retreiveListOfBrokersResponse.brokers[i].brokerEnglishName;
                    broker.ID = retreiveListOfBrokersResponse.brokers[i].brokerId;
                    // The institutionBroker value is copied to InstBroker unchanged.
                    broker.InstBroker = retreiveListOfBrokersResponse.brokers[i].institutionBroker;

                    brokers.Add(broker);
                }

            }
            else if (retreiveListOfBrokersResponse.replyCode.ToLower() == "nl" ||
                     retreiveListOfBrokersResponse.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(retreiveListOfBrokersResponse.replyMessage);
            }
            return brokers;
        }

        /// <summary>
        /// Maps each (fromCurrencyID, toCurrencyID) pair to its rate.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, decimal> GetExchageRates()
        {
            Dictionary<KeyValuePair<string, string>, decimal> exchanveRates = new Dictionary<KeyValuePair<string, string>, decimal>();
            CoditionalOrdersLookupsServiceReference.getExchangeRatesRequest request = new CoditionalOrdersLookupsServiceReference.getExchangeRatesRequest()
            {
                request = new CoditionalOrdersLookupsServiceReference.BaseRequest()
                {
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.Constants.SESSION_FOR_DEMO,
                }
            };
            CoditionalOrdersLookupsServiceReference.ExchangeRatesResponse response;
            // Only FaultException is caught. Other communication errors still reach the caller.
            try
            {
                response = ServiceClient.getExchangeRates(request.request);
            }
            catch (FaultException ex)
            {
                // A service fault is handed to the infrastructure's exception handler, and the
                // caller gets an empty dictionary instead of an exception.
                InfrastructureFacade.Instance.HandleException(ex);
                return exchanveRates;
            }
            if (response.replyCode == "0")
            {
                if (response.exchangeRates != null)
                {
                    foreach (var exchangeRate in response.exchangeRates)
                    {
                        // A missing rate is stored as 0m. For example, from "1" to "2" with a null
                        // rate becomes ((1,2), 0). If the same pair appears twice, Add throws
                        // ArgumentException.
                        exchanveRates.Add(new KeyValuePair<string, string>(exchangeRate.fromCurrencyID, exchangeRate.toCurrencyID), exchangeRate.exchangeRate.HasValue ? exchangeRate.exchangeRate.Value : 0m);
                    }
                }

            }
            else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                // As in the other methods, "nl" and "na" are checked case-insensitively.
                throw new WSSecurityException(response.replyMessage);
            }
            return exchanveRates;
        }
        #endregion


    }
}
