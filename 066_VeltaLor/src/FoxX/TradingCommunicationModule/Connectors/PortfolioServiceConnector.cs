/*
 * Wraps two SOAP service clients, one for portfolios and one for client data, and turns their
 * replies into the application's portfolio, client, balance, document and feedback models. Each
 * public method builds a request stamped with a language (the localization service's FoxLanguageID
 * or Constants.WebServiceLang) and Constants.SESSION_FOR_DEMO. It sends the request through the
 * lazily built PortofolioServiceClient or ClientServiceClient and then reads the string replyCode.
 * Most methods turn "nl" or "na" (compared in lower case) into a WSSecurityException and any other
 * code but "0" into a TradingException, and only then map the payload. The OperationResult methods
 * report failure through their return value instead, and TransferTransaction counts "00" as
 * success. Lookups, market symbols, the mapper and fresh model objects come from the injected
 * services and the Unity container, and all calls on one instance share the two service clients,
 * which are rebuilt after they fault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Security;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.FoxX.ClientServicesInfrastructure.Models;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference;
using VeltaLor.FoxX.TradingCommunicationModule.Mappers;
using VeltaLor.FoxX.TradingCommunicationModule.PortfolioService;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.LogInInfrastructure.Models;
using Client = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client;
using ClientInformationModel = VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation.ClientInformationModel;
using SharesModel = VeltaLor.FoxX.TradingInfrastructure.Models.SharesModel;
using PortfolioPositionModel = VeltaLor.FoxX.TradingInfrastructure.Models.PortfolioPositionModel;
using BaseRequest = VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference.BaseRequest;
using BaseResponse = VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference.BaseResponse;
using CashAccount = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.CashAccount;
using Exception = System.Exception;
using PortfolioBalance = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.PortfolioBalance;

namespace VeltaLor.FoxX.TradingCommunicationModule.Connectors
{
    /// <summary>
    /// Connector behind IPortfolioServiceConnector; all of its state is the injected services plus
    /// the cached mapper and service clients, so one instance can serve many calls in turn.
    /// </summary>
    public class PortfolioServiceConnector : IPortfolioServiceConnector
    {
        /// <summary>
        /// Every reply check in this class lowers the code before comparing it with this value and
        /// the next, so "NL" or "Na" also match, and either one becomes a WSSecurityException.
        /// </summary>
        const string NlReplycode="nl";
        const string NaReplyCode="na"; 
        /// <summary>
        /// The usual success code. FindClients and GetClientInformation compare it after ToLower
        /// and the other methods compare it directly; for a digit both give the same outcome.
        /// </summary>
        const string ReplyCodeZero = "0";
        /// <summary>
        /// Success code for TransferTransaction only; for that call a reply of "0" counts as an
        /// Error.
        /// </summary>
        const string ReplyCodeZeroZero = "00";
        /// <summary>
        /// GetShares (both overloads), GetLinkedCachAccount and GetAccountBalance treat this code
        /// as a security failure. Every other method handles it like any other code that is not
        /// success.
        /// </summary>
        const string ReplyCodeMinusOne = "-1";
        /// <summary>
        /// Fixed text handed back through the message out parameter when a method that returns
        /// OperationResult catches a TradingException instead of receiving a reply.
        /// </summary>
        const string ServerError = "Can not Connect to the server.";
        /// <summary>
        /// GetAccountBalance compares this value with the reply's linkStatus, both lowered. Any
        /// other non-empty status counts as a dead link.
        /// </summary>
        const string LiveStatus="Live";
        /// <summary>
        /// Supplies FoxLanguageID, the language sent with most requests; FindClients and
        /// GetClientInformation use Constants.WebServiceLang instead.
        /// </summary>
        private readonly LocalizationService _localizationService;
        /// <summary>
        /// Resolves product and market IDs into symbols for the product lists and the liquidation
        /// confirmations.
        /// </summary>
        private readonly IMarketStructure _marketStructure;
        /// <summary>
        /// Turns reply codes such as ID types, statuses, currencies, custody types and template
        /// types into lookup items, and builds cities from their three IDs.
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;
        /// <summary>
        /// Resolves the mapper and the fresh Portfolio and Client objects. GetClientInformation
        /// takes ITradingService from InfrastructureFacade's container instead of this one.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Backing field for PortofolioServiceClient; it stays null until the property is first
        /// read and is replaced once the client faults.
        /// </summary>
        private portfolioservicePortTypeClient _portofolioServiceClient;
        /// <summary>
        /// Backing field for ClientServiceClient, with the same lazy creation and the same
        /// replacement after a fault.
        /// </summary>
        private clientservicePortTypeClient _clientServiceClient;
        /// <summary>
        /// Resolved on first use by the TradingCommunicationModuleMapper property, not in the
        /// constructor.
        /// </summary>
        private TradingCommunicationModuleMapper _tradingCommunicationModuleMapper;

        /// <summary>
        /// Only stores the dependencies. No service client or mapper is created here, so nothing
        /// talks to a service until one of the methods below runs.
        /// </summary>
        public PortfolioServiceConnector(IUnityContainer container, LocalizationService localizationService, IMarketStructure marketStructure, ILookupsService lookupsService)
        {
            _localizationService = localizationService;
            _marketStructure = marketStructure;
            _tradingLookupsService = lookupsService;
            _container = container;
        }

        private TradingCommunicationModuleMapper TradingCommunicationModuleMapper
        {
            get
            {
                // The ?? with assignment resolves the mapper on the first read and caches it, so
                // later reads reuse that same instance.
                return _tradingCommunicationModuleMapper ?? (_tradingCommunicationModuleMapper = _container.Resolve<TradingCommunicationModuleMapper>());
            }
        }

        public portfolioservicePortTypeClient PortofolioServiceClient
        {
            get
            {
                // A WCF client in the Faulted state cannot be used again, so a new one is built. A
                // client in any other state is returned and reused across calls.
                if (_portofolioServiceClient == null || _portofolioServiceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    // Abort tears the faulted channel down without the graceful Close, which would
                    // itself throw on a faulted client.
                    if (_portofolioServiceClient != null) _portofolioServiceClient.Abort();
                    // The string is the name of an endpoint configuration, so the address and
                    // binding come from the application's configuration file.
                    _portofolioServiceClient = new portfolioservicePortTypeClient("portfolioserviceHttpSoap11Endpoint");
                }
                return _portofolioServiceClient;
            }
        }

        public clientservicePortTypeClient ClientServiceClient
        {
            get
            {
                // Same rule as the portfolio client: build the client on the first read and
                // rebuild it only when it has faulted.
                if (_clientServiceClient == null || _clientServiceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_clientServiceClient != null) _clientServiceClient.Abort();
                    // Named endpoint configuration for the client service; its address and binding
                    // are read from configuration, as for the portfolio client.
                    _clientServiceClient = new clientservicePortTypeClient("clientserviceHttpSoap11Endpoint");
                }
                return _clientServiceClient;
            }
        }

        #region IPortfolioServiceConnector Members

        /// <summary>
        /// Gets the client porfolio positioning.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="accountNumber">The account number.</param>
        /// <param name="attachAccountBalance">if set to <c>true</c> [attach account balance].</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public Portfolio GetClientPorfolioPositioning(string clientID, long accountNumber, bool attachAccountBalance, out string message)
        {
            // The three caller values go into the request unchanged; attachAccountBalance tells
            // the service whether to include the account balance with the positions.
            var portofolioServiceRequest = new PortfolioPositioningRequest
            {
                clientID = clientID,
                accountNumber = accountNumber,
                attachAccountBalance = attachAccountBalance,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            // Runs after every field of the request has been set, so it works on the finished
            // request; a field set after this call would not be seen by it.
            ConnectorsHandlings.SetSpecifiedFields(portofolioServiceRequest);
            // The reply starts as null and is only assigned when the service call returns.
            PortfolioPositioningResponse response = null;
            try
            {
                // A TradingException from the call goes to the global handler, and the method then
                // continues to the reply checks below.
                response = PortofolioServiceClient.getClientPorfolioPositioning(portofolioServiceRequest);
            }
            catch (TradingException ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            // The security codes are tested first, so "nl" or "na" raise a WSSecurityException
            // rather than the TradingException that any other code but "0" raises next.
            if (response.replyCode.ToLower()==NlReplycode||response.replyCode.ToLower()==NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // message is only assigned on success; every failure path leaves the method by
            // throwing.
            message = response.replyMessage;
            if (response.portfolioDetails == null)
            {
                // A successful reply with no details gives an empty Portfolio resolved from the
                // container, so callers get an object rather than null.
                return _container.Resolve<Portfolio>();
            }
            // The mapper receives the reply's portfolio details together with the clientID that
            // was sent in the request.
            return TradingCommunicationModuleMapper.MapToPortfolio(response.portfolioDetails, clientID);
        }

        /// <summary>
        /// Gets the portfolios products.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public BindingList<Portfolio> getPortfoliosProducts(string clientID, out string message)
        {
            // The wrapper request object is built here, but only its inner
            // PortfoliosProductRequest is passed to the service.
            var request = new getPortfoliosProductsRequest
            {
                request = new PortfoliosProductRequest
                {
                    clientID = clientID,
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO
                }
            };
            // Assigned only when the service call returns, before the reply checks read it.
            PortfoliosProductResponse response = null;
            try
            {
                response = PortofolioServiceClient.getPortfoliosProducts(request.request);
            }
            catch (TradingException tradingException)
            {
                // The caught exception is replaced by a new TradingException that carries only its
                // message, so callers see the same text but a new stack trace.
                throw new TradingException(tradingException.Message);
            }
            // Security codes are checked before the success code, as in the other portfolio calls.
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            message = response.replyMessage;
            // An empty list, not null, is returned when the reply has no portfolio models.
            var items = new BindingList<Portfolio>();
            if (response.portfolioModels == null)
            {
                return items;
            }
            foreach (var productModel in response.portfolioModels)
            {
                // Null entries are skipped, so the returned list can be shorter than the reply
                // array; each remaining entry becomes one container-resolved Portfolio.
                if (productModel != null)
                {
                    Portfolio portfolio = _container.Resolve<Portfolio>();
                    // The numeric account number becomes the string ID, e.g. 10023 becomes
                    // "10023". getPortfolioBalance later parses this ID back with long.Parse.
                    portfolio.ID = productModel.accountNumber.ToString();
                    // A portfolio with no product array is still added, with an empty symbol list.
                    if (productModel.productModel != null)
                        foreach (var model in productModel.productModel)
                        {
                            // Each product is turned into a symbol through IMarketStructure, using
                            // its product and market IDs; the symbols keep the order of the reply.
                            portfolio.PortfolioSymbols.Add(_marketStructure.GetSymbol(model.productID, model.marketID));
                        }
                    items.Add(portfolio);
                }
            }
            return items;
        }

        /// <summary>
        /// Gets the portfolio balance.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="portfolio">The portfolio.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public Portfolio getPortfolioBalance(Client client, Portfolio portfolio, out string message)
        {
            // A missing client, a missing portfolio or a missing ID on either one returns null
            // with a null message, and no call is made.
            if (client == null || client.ID == null || portfolio == null || portfolio.ID == null)
            {
                message = null;
                return null;
            }
            // accountNumber comes from long.Parse(portfolio.ID), so an ID that is not numeric
            // throws a FormatException before the request is sent.
            var getPortfolioBalanceRequest = new getPortfolioBalanceRequest
            {
                request = new PortfolioBalanceRequest
                {
                    accountNumber = long.Parse(portfolio.ID),
                    accountNumberSpecified = portfolio != null && portfolio.ID != null,
                    clientID = client.ID,
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO
                }
            };
            // Assigned only by a successful call; the rethrow below means the checks never run
            // after a caught exception.
            PortfolioBalanceResponse response = null;
            try
            {
                response = PortofolioServiceClient.getPortfolioBalance(getPortfolioBalanceRequest.request);
            }
            catch (TradingException tradingException)
            {
                throw new TradingException(tradingException.Message);
            }
            // Reply checks run in the same order as the other portfolio calls: security codes
            // first, then any code other than "0".
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            message = response.replyMessage;
            // The portfolio passed in is changed in place and also returned, so callers that hold
            // it see the new balance. Each nullable figure falls back to 0 when it is missing,
            // e.g. a reply with no blockedAmount gives BlockedAmount 0; LinkStatus is copied as it
            // is.
            portfolio.PortfolioBalance = new PortfolioBalance
            {
                AccountLimit = response.portfolioBalance.accountLimit ?? 0,
                AdjustedCashPosition = response.portfolioBalance.adjustedCashPosition ?? 0,
                AdjustedMargin = response.portfolioBalance.adjustedMargin ?? 0,
                BlockedAmount = response.portfolioBalance.blockedAmount ?? 0,
                BuyAmountInTransit = response.portfolioBalance.buyAmountInTransit ?? 0,
                ClearedBalance = response.portfolioBalance.clearedBalance ?? 0,
                CoverageRatio = response.portfolioBalance.coverageRatio ?? 0,
                HoldingValue = response.portfolioBalance.holdingValue ?? 0,
                LinkStatus = response.portfolioBalance.linkStatus,
                PurchasePower = response.portfolioBalance.purchasePower ?? 0
            };
            // A new collection replaces CashAccountDetails completely instead of merging with
            // earlier details.
            var items = new ObservableCollection<CashAccountDetail>();
            // A reply without cash account details leaves the portfolio with an empty collection
            // rather than null.
            var arry = response.cashAccountsDetails;
            if (arry != null)
            foreach (var item in arry)
            {
                // Null entries are skipped, and the rest go through the mapper in the order of the
                // reply.
                if (item != null)
                {
                    var detail = TradingCommunicationModuleMapper.MapToCashAccountDetail(item);
                    items.Add(detail);
                }
            }
            portfolio.CashAccountDetails = items;
            return portfolio;
        }

        public List<Client> GetClientIDs(out string message)
        {
            // Uses the institutional-owner request type with no institution ID set;
            // GetInstitutionalOwnerClients makes the same call with one.
            var getClientIDsRequest = new getClientIDsRequest
            {
                request = new GetInstitutionalOwnerClientsRequest
                {
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO
                }
            };
            // There is no try/catch here, so any exception from the call reaches the caller
            // unchanged.
            var response = ClientServiceClient.getClientIDs(getClientIDsRequest.request);
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // message is only set once both reply checks have passed.
            message = response.replyMessage;
            var items = new List<Client>();
            // A reply with no search models gives an empty list rather than null.
            if (response.clientSearchModels != null)
            {
                foreach (var clientSearchModel in response.clientSearchModels)
                {
                    // Each Client is resolved from the container, and the single name per language
                    // fills both the full and the short name fields.
                    Client client = _container.Resolve<Client>();
                    client.ID = clientSearchModel.clientID;
                    client.EnglishFullName = client.EnglishShortName = clientSearchModel.latinName;
                    client.ArabicFullName = client.ArabicShortName = clientSearchModel.arabicName;
                    items.Add(client);
                }
            }
            return items;
        }


        public FoxObservableCollection<Client> GetInstitutionalOwnerClients(string instituionId)
        {
            // Differs from GetClientIDs only in sending instituionId and in returning a
            // FoxObservableCollection without a message out parameter.
            var getClientIDsRequest = new getClientIDsRequest
            {
                request = new GetInstitutionalOwnerClientsRequest
                {
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO,
                    instituionId = instituionId
                }
            };
            // Calls the same service operation as GetClientIDs, again without a try/catch.
            var response = ClientServiceClient.getClientIDs(getClientIDsRequest.request);
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // A reply with no search models gives an empty collection.
            var items = new FoxObservableCollection<Client>();
            if (response.clientSearchModels != null)
            {
                foreach (var clientSearchModel in response.clientSearchModels)
                {
                    // Same mapping as GetClientIDs: a container-resolved Client whose full and
                    // short names are equal in each language.
                    Client client = _container.Resolve<Client>();
                    client.ID = clientSearchModel.clientID;
                    client.EnglishFullName = client.EnglishShortName = clientSearchModel.latinName;
                    client.ArabicFullName = client.ArabicShortName = clientSearchModel.arabicName;
                    items.Add(client);
                }
            }
            return items;
        }


        /// <summary>
        /// Gets the user portfolios.
        /// </summary>
        /// <returns></returns>
        public BindingList<Client> GetUserPortfolios(out string message, string[] clientsIds = null, string institutionalOwner = null)
        {
            // institutionalOwner may be null and is sent as it is.
            var request = new ClientRequest
                              {
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO,
                                  instituionId = institutionalOwner
                              };
            // clientIDs is only set when ids are given, so with no ids the request keeps that
            // field at its default.
            if (clientsIds != null)
            {
                request.clientIDs = clientsIds;
            }
            ClientDetailsResponse response;
            try
            {
                response = ClientServiceClient.getClientsDetails(request);
            }
            catch (TradingException tradingException)
            {
                // The exception is rethrown as a new TradingException that carries only the
                // original message.
                throw new TradingException(tradingException.Message);
            }
            if (response.replyCode.ToLower() == NlReplycode||response.replyCode.ToLower()==NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            message = response.replyMessage;
            var items = new List<Client>();
            // Here an empty reply is an error: no details, an empty array or a null first entry
            // throws a plain Exception naming the first requested id, or no id when none was
            // given.
            if (response.clientsDetails == null || !response.clientsDetails.Any() || response.clientsDetails[0] == null)
            {
                string requestedClientId = clientsIds != null && clientsIds.Length > 0 ? clientsIds[0] : null;
                throw new Exception("client id " + requestedClientId + " was not found so exception is thrown");
            }
            // Null entries after the first are skipped; the rest are mapped one by one and wrapped
            // in a BindingList.
            foreach (var item in response.clientsDetails)
            {
                if (item != null)
                {
                    items.Add(TradingCommunicationModuleMapper.MapToClient(item));
                }
            }
            return new BindingList<Client>(items);
        }

        public List<Client> FindClients(string cashAccountNumber, string clientName, string marketAccountNumber, string iDNumber, IDType iDType, string address, string clientID, string email, string mobile, string phone, string postOfficeBox, string postalCode, ClientStatus status, City city,string investorId)
        {
            // Every text criterion goes into the search model as given, and the language is
            // Constants.WebServiceLang rather than FoxLanguageID.
            var request = new ClientSearchRequest
                              {
                                  clientSearchRequestModel = new ClientSearchRequestModel()
                                                                 {
                                                                     clientID = clientID,
                                                                     bankAccountNumber = cashAccountNumber,
                                                                     clientName = clientName,
                                                                     marketAccountNumber = marketAccountNumber,
                                                                     IDNumber = iDNumber,
                                                                     address = address,
                                                                     email = email,
                                                                     mobile = mobile,
                                                                     phone = phone,
                                                                     postalCode = postalCode,
                                                                     postOfficeBox = postOfficeBox,
                                                                     investorId = investorId,
                                                                 },
                                  language = Constants.WebServiceLang,
                                  sessionID = Constants.SESSION_FOR_DEMO
                              };

            // The ID type, status and city are lookup objects, and each is added to the search
            // only when it is not null.
            if (iDType != null)
            {
                request.clientSearchRequestModel.IDType = iDType.ID;
            }

            if (status != null)
            {
                request.clientSearchRequestModel.status = status.ID;
            }

            if (city != null)
            {
                // city.ID goes through int.Parse, so a city ID that is not numeric throws a
                // FormatException before the search is sent; cityIDSpecified marks the city ID as
                // present.
                request.clientSearchRequestModel.city = new CityModel()
                                                            {
                                                                cityID = int.Parse(city.ID),
                                                                countryID = city.CountryID,
                                                                regionID = city.RegionID,
                                                                cityIDSpecified = true
                                                            };
            }
            // There is no try/catch here, so transport or service exceptions reach the caller.
            var response = ClientServiceClient.searchClients(request);
            // The switch uses the lowered code. "0" with a list returns the clients and "na" or
            // "nl" throw. Any other code, and "0" without a client list, falls through to the log
            // and returns null.
            switch (response.replyCode.ToLower())
            {
                case ReplyCodeZero:
                    if (response.clientSearchModels != null)
                    {
                        // Clients are built with new here rather than resolved from the container,
                        // and the full and short names share one value per language.
                        return
                            response.clientSearchModels.Select(clientSearchModel => new Client
                                                                                        {
                                                                                            ID = clientSearchModel.clientID,
                                                                                            ArabicFullName = clientSearchModel.arabicName,
                                                                                            ArabicShortName = clientSearchModel.arabicName,
                                                                                            EnglishFullName = clientSearchModel.latinName,
                                                                                            EnglishShortName = clientSearchModel.latinName
                                                                                        }).ToList();
                    }
                    break;
                case NaReplyCode:
                case NlReplycode:
                    throw new WSSecurityException(response.replyMessage);
            }
            // Failures that are not security codes are logged in the Exception category with the
            // service text, and the caller gets null rather than an empty list.
            InfrastructureFacade.Instance.Logger.Log(response.replyMessage, Category.Exception, Priority.None);
            return null;
        }

        /// <summary>
        /// Gets the client information.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public ClientInformationModel GetClientInformation(string clientId)
        {
            // Uses Constants.WebServiceLang like FindClients; there is no try/catch, so call
            // failures reach the caller.
            var response = ClientServiceClient.getClientInformation(new ClientInformationRequest
                {
                    clientID = clientId,
                    language = Constants.WebServiceLang,
                    sessionID = Constants.SESSION_FOR_DEMO
                });
            // Same switch shape as FindClients: "0" builds the model, "na" or "nl" throw, and any
            // other code is logged and returns null.
            switch (response.replyCode.ToLower())
            {
                case ReplyCodeZero:
                    // Lookup-backed fields are resolved through ILookupsService only when the
                    // reply has a value: IDType when it is non-empty, Status when it is non-null,
                    // and City from cityID, countryID and regionID when a city model exists.
                    var clientInformation = new ClientInformationModel
                                                {
                                                    ID = clientId,
                                                    Address = response.clientInformationModel.address,
                                                    ArabicShortName =
                                                        response.clientInformationModel.arabicName,
                                                    ArabicFullName = response.clientInformationModel.arabicName,
                                                    EnglishShortName = response.clientInformationModel.latinName,
                                                    EnglishFullName = response.clientInformationModel.latinName,
                                                    Email = response.clientInformationModel.email,
                                                    IDNumber = response.clientInformationModel.IDNumber,
                                                    IDType = string.IsNullOrEmpty(response.clientInformationModel.IDType)
                                                                 ? null
                                                                 : (IDType)
                                                                   _tradingLookupsService.GetLookupItem
                                                                       <IDType>(
                                                                           response.clientInformationModel.IDType),
                                                    Mobile = response.clientInformationModel.mobile,
                                                    Phone = response.clientInformationModel.phone,
                                                    PostalCode = response.clientInformationModel.postalCode,
                                                    PostOfficeBox = response.clientInformationModel.postOfficeBox,
                                                    FaxNumber = response.clientInformationModel.faxNumber,
                                                    BrithDate = response.clientInformationModel.brithDate,
                                                    Status =
                                                        response.clientInformationModel.status == null
                                                            ? null
                                                            : (ClientStatus)
                                                              _tradingLookupsService.GetLookupItem<ClientStatus>(
                                                                  response.clientInformationModel.status),
                                                    City =
                                                        response.clientInformationModel.city != null
                                                            ? _tradingLookupsService.GetCity(
                                                                response.clientInformationModel.city.cityID.ToString(),
                                                                response.clientInformationModel.city.countryID,
                                                                response.clientInformationModel.city.regionID)
                                                            : null,
                                                };
                    // The reply has one row per channel login. Rows are grouped by channelID, so
                    // rows with channel IDs A, A, B give two ClientChannel entries, and the first
                    // of them holds two ChannelLogin items.
                    if (response.clientInformationModel.clientChannels != null)
                    {
                        foreach (var clientChannelModel in response.clientInformationModel.clientChannels)
                        {
                            // A channel's names come from the first row seen for its ID; later
                            // rows with that ID only add logins.
                            if (!clientInformation.ClientChannels.ContainsKey(clientChannelModel.channelID))
                            {
                                clientInformation.ClientChannels.Add(clientChannelModel.channelID,
                                                                      new ClientChannel
                                                                      {
                                                                          ArabicFullName = clientChannelModel.channelArabicName,
                                                                          ArabicShortName = clientChannelModel.channelArabicName,
                                                                          EnglishFullName = clientChannelModel.channelLatinName,
                                                                          EnglishShortName = clientChannelModel.channelLatinName,
                                                                          ID = clientChannelModel.channelID
                                                                      });
                            }

                            // Each row adds one login. MaxOrderAmount falls back to 0 when it is
                            // missing, and agentIDType and status go through lookups only when
                            // they are non-empty.
                            clientInformation.ClientChannels[
                                clientChannelModel.channelID].ChannelLogins.Add(new ChannelLogin
                                                                                    {
                                                                                        AgentID =
                                                                                            clientChannelModel.agentID,
                                                                                        AgentIDType =
                                                                                            string.IsNullOrEmpty(
                                                                                                clientChannelModel
                                                                                                    .agentIDType)
                                                                                                ? null
                                                                                                : (IDType)
                                                                                                  _tradingLookupsService
                                                                                                      .GetLookupItem
                                                                                                      <IDType>(
                                                                                                          clientChannelModel
                                                                                                              .agentIDType),
                                                                                        AgentName =
                                                                                            clientChannelModel.agentName,
                                                                                        Stp =
                                                                                            clientChannelModel
                                                                                                .channelApprovalNeeded,
                                                                                        ClientLoginID =
                                                                                            clientChannelModel
                                                                                                .clientLoginID,
                                                                                        Comments =
                                                                                            clientChannelModel.comments,
                                                                                        ExpirationDate =
                                                                                            clientChannelModel
                                                                                                .expirationDate,
                                                                                        MaxOrderAmount =
                                                                                            clientChannelModel
                                                                                                .maxOrderAmount ?? 0,
                                                                                        Phone = clientChannelModel.phone,
                                                                                        Status =
                                                                                            string.IsNullOrEmpty(
                                                                                                clientChannelModel.status)
                                                                                                ? null
                                                                                                : (ChannelStatus)
                                                                                                  _tradingLookupsService
                                                                                                      .GetLookupItem
                                                                                                      <ChannelStatus>(
                                                                                                          clientChannelModel
                                                                                                              .status),
                                                                                        Email =
                                                                                            clientChannelModel.
                                                                                            serviceMail,
                                                                                        Mobile =
                                                                                            clientChannelModel.
                                                                                            serviceMobile
                                                                                    });
                        }
                    }
                    // ITradingService is resolved from InfrastructureFacade's container, and
                    // GetClientData is called with the reply's clientID and false. The custody
                    // step below depends on the Portfolios list it returns.
                    var tradingService = InfrastructureFacade.Instance.Container.Resolve<ITradingService>();
                    clientInformation.Client = tradingService.GetClientData(response.clientInformationModel.clientID, false);
                    try
                    {
                        // Custody types are matched to the loaded portfolios by account number.
                        // The portfolio ID is trimmed and lowered, so " 1234 " matches
                        // accountNumber 1234.
                        if (response.clientInformationModel.clientPortfolios != null)
                        foreach (var clientPortfolio in response.clientInformationModel.clientPortfolios)
                        {
                            if (clientPortfolio != null)
                            {
                                var portfolio =
                                    clientInformation.Client.Portfolios.FirstOrDefault(
                                        p =>
                                        p.ID.Trim().ToLower() ==
                                        clientPortfolio.accountNumber.ToString());
                                // Reply portfolios with no matching loaded portfolio are ignored.
                                if (portfolio != null)
                                {
                                    // An empty custodyType leaves the portfolio's current
                                    // CustodianType as it is.
                                    if (!string.IsNullOrEmpty(clientPortfolio.custodyType))
                                    portfolio.CustodianType =
                                        (CustodianType)
                                        _tradingLookupsService.GetLookupItem<CustodianType>(
                                            clientPortfolio.custodyType);
                                }
                            }
                        }
                    }
                    catch (TradingException e)
                    {
                        // A TradingException here stops the remaining custody updates but not the
                        // method; documents are still read and the model is returned.
                        InfrastructureFacade.Instance.HandleException(e);
                    }
                    if (response.clientInformationModel.documentModels != null)
                    {
                        foreach (var model in response.clientInformationModel.documentModels)
                        {
                            // Each document has its own try, so one failing entry is reported and
                            // the others are still added.
                            try
                            {
                                if (model != null)
                                {
                                    // Document fields are copied one to one, and null entries are
                                    // skipped.
                                    clientInformation.ClientDocuments.Add(new ClientDocuments
                                                                            {
                                                                                DocumentDescription = model.documentDescription,
                                                                                DocumentID = model.documentID,
                                                                                DocumentSerial = model.documentSerial,
                                                                                DocumentType = model.documentType,
                                                                                ExpirationDate = model.expirationDate,
                                                                                UploadDate = model.uploadDate,
                                                                                DocumentStatus = model.documentStatus,
                                                                                ExpiryNotidyPeriod = model.expiryNotifyPeriod
                                                                            });
                                }
                            }
                            catch (Exception e)
                            {
                                InfrastructureFacade.Instance.HandleException(e); 
                            }
                        }
                    }
                    // The model is returned only on the "0" path, after channels, client data,
                    // custody types and documents have all been applied.
                    return clientInformation;
                case NaReplyCode:
                case NlReplycode:
                    throw new WSSecurityException(response.replyMessage);
            }
            // Codes other than "0", "na" and "nl" are logged and give null.
            InfrastructureFacade.Instance.Logger.Log(response.replyMessage, Category.Exception, Priority.None);
            return null;
        }

        /// <summary>
        /// Gets the shares.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="portfolioId">The portfolio id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="marketId">The market id.</param>
        /// <param name="availableShares">The available shares.</param>
        /// <param name="outstandingSahres">The outstanding sahres.</param>
        public void GetShares(string clientId, string portfolioId, string productId, string marketId, out int? availableShares, out int? outstandingSahres)
        {
            // Both outputs start as null, so a successful reply without a shares model hands back
            // nulls.
            availableShares = null;
            outstandingSahres = null;
            var request = new SharesRequest
                              {
                                  clientID = clientId,
                                  accountNumber = portfolioId,
                                  marketId = marketId,
                                  productId = productId,
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO
                              };
            SharesResponse response = null;
            try
            {
                response = PortofolioServiceClient.getShares(request);
            }
            catch (TradingException ex)
            {
                // The exception goes to the global handler and is then also rethrown as a new
                // TradingException, so the caller still sees the failure.
                InfrastructureFacade.Instance.HandleException(ex);
                throw new TradingException(ex.Message);
            }

            // Here "-1" counts as a security failure along with "nl" and "na".
            if (response.replyCode == ReplyCodeMinusOne || response.replyCode.ToLower()==NlReplycode||response.replyCode.ToLower()==NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            // Any other code but "0" becomes a TradingException carrying the service's message.
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.sharesModel == null)
            {
                return;
            }
            var model = response.sharesModel;
            availableShares = model.availableShares;
            // The second output receives outstandingSellShares; outstanding buy shares are only
            // returned by the SharesModel overload below.
            outstandingSahres = model.outstandingSellShares;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="portfolioId">The portfolio id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="marketId">The market id.</param>
        /// <param name="purchasePower">The purchase power.</param>
        /// <param name="blockedAmount">The blocked amount.</param>
        public void GetPosition(string clientId, string portfolioId, string productId, string marketId, out decimal? purchasePower, out decimal? blockedAmount)
        {
            // Returns only purchase power and blocked amount; the PortfolioPositionModel overload
            // below also returns the cleared balance and the buy amount in transit.
            var request = new SimplePortfolioPositionRequest
                              {
                                  clientID = clientId,
                                  accountNumber = portfolioId,
                                  marketId = marketId,
                                  productId = productId,
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO
                              };
            SimplePortfolioPositionResponse response = null;
            try
            {
                response = PortofolioServiceClient.getPosition(request);
            }
            catch (TradingException tradingException)
            {
                // The exception is rethrown as a new TradingException with only its message.
                throw new TradingException(tradingException.Message);
            }
            if (response.replyCode.ToLower()==NlReplycode||response.replyCode.ToLower()==NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // A successful reply with no position model sets both outputs to null.
            if (response.portfolioPositionModel == null)
            {
                purchasePower = null;
                blockedAmount = null;
                return;
            }
            var model = response.portfolioPositionModel;
            purchasePower = model.purchasePower;
            blockedAmount = model.blockedAmount;
        }

        /// <summary>
        /// Gets the linked cach account.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public List<CoreBankTransferModel> GetLinkedCachAccount(string clientId)
        {
            // Groups the reply rows into one CoreBankTransferModel per core account, each carrying
            // the cash accounts linked to it.
            var linkedCachAccount = new List<CoreBankTransferModel>();
            var cashAccountRequest = new CoreCashAccountRequest
                                        {
                                            clientID = clientId,
                                            language = _localizationService.FoxLanguageID,
                                            sessionID = Constants.SESSION_FOR_DEMO
                                        };
            // Runs after the request fields are set, as in the other calls that use it.
            ConnectorsHandlings.SetSpecifiedFields(cashAccountRequest);
            // Starts as a fresh response object and is replaced by the service reply when the call
            // returns.
            var response = new CoreCashAccountResponse();
            try
            {
                response = ClientServiceClient.getLinkedCachAccount(cashAccountRequest);
            }
            catch (TradingException tradingException)
            {
                // A TradingException is reported to the global handler, and the method goes on to
                // the reply checks.
                InfrastructureFacade.Instance.HandleException(tradingException);
            }
            // "-1" is treated as a security failure before "nl" and "na". No other code is
            // checked, so mapping goes ahead for any reply that passes these two tests.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            try
            {
                // A reply without cashAccountModel returns null, while a TradingException during
                // mapping returns an empty list.
                if (response.cashAccountModel != null)
                {
                    foreach (var responseData in response.cashAccountModel)
                    {
                        //Core Account msut containg cashAccountList and cash current exist in it ;

                        var transferModel = responseData;
                        // Rows (C1,A1), (C1,A2), (C2,A3) give two models: C1 with cash accounts A1
                        // and A2, and C2 with A3. A later row for a known core only appends its
                        // cash account.
                        var core =
                            linkedCachAccount.FirstOrDefault(model => model.CoreBankAccount.ID == transferModel.coreAccount);
                        if (core != null)
                        {
                            // Finds the group for this core account ID again to reach its
                            // CashAccountList.
                            BindingList<CashAccount> cashAccountList =
                                linkedCachAccount.FirstOrDefault(
                                    model =>
                                    model.CoreBankAccount != null &&
                                    model.CoreBankAccount.ID == transferModel.coreAccount).CashAccountList;
                            // Currency is looked up for each row from that row's
                            // settlementCurrency.
                            var curCachAccount = new CashAccount
                                                     {
                                                         ID = responseData.cashAccount,
                                                         ArabicFullName = responseData.cashArabicName,
                                                         EnglishFullName = responseData.cashLatinName,
                                                         Currency =
                                                             (Currency)
                                                             _tradingLookupsService.GetLookupItem<Currency>(
                                                                 transferModel.settlementCurrency)
                                                     };
                            cashAccountList.Add(curCachAccount);
                              
                        }
                        else
                        {
                            // The first row for a core account sets the group's core names,
                            // currency, PriorityId and PrimaryAcc; later rows for the same core do
                            // not change them.
                            linkedCachAccount.Add(
                                new CoreBankTransferModel()
                                    {
                                        CoreBankAccount = new CashAccount()
                                                              {
                                                                  ID = responseData.coreAccount,
                                                                  ArabicFullName = responseData.coreArabicName,
                                                                  EnglishFullName = responseData.coreLatinName,
                                                                  Currency = (Currency) _tradingLookupsService.GetLookupItem<Currency>(
                                                                        transferModel.settlementCurrency)
                                                              },
                                        PriorityId = responseData.priority,
                                        CashAccountList = new BindingList<CashAccount>()
                                                              {
                                                                  new CashAccount()
                                                                      {
                                                                          ID = responseData.cashAccount,
                                                                          ArabicFullName = responseData.cashArabicName,
                                                                          EnglishFullName = responseData.cashLatinName,
                                                                          Currency = (Currency) _tradingLookupsService.GetLookupItem<Currency>(
                                                                                transferModel.settlementCurrency)
                                                                      }
                                                              },
                                        PrimaryAcc = responseData.primaryAcc
                                    });
                        }
                    }
                    // The list keeps the order in which each core account first appears in the
                    // reply.
                    return linkedCachAccount;
                }
                return null;
            }
            catch (TradingException e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                // The handled exception is reported and the caller gets an empty list, which
                // differs from the null returned for a reply without rows.
                return new List<CoreBankTransferModel>();
            }
        }

        /// <summary>
        /// Returns the default BalanceModel when the reply has no balance model or an empty
        /// linkStatus.
        /// </summary>
        public BalanceModel GetAccountBalance(string currencyid, string coreAccountId)
        {
            var balanceModel = new BalanceModel();
            var cashAccountRequest = new AccountBalanceRequest
                                         {
                                             currency = currencyid,
                                             accountID = coreAccountId,
                                             language = _localizationService.FoxLanguageID,
                                             sessionID = Constants.SESSION_FOR_DEMO
                                         };
            // Runs once currency, account, language and session are all set.
            ConnectorsHandlings.SetSpecifiedFields(cashAccountRequest);
            var response = new AccountBalanceResponse();
            try
            {
                response = ClientServiceClient.getAccountBalance(cashAccountRequest);
            }
            catch (TradingException tradingException)
            {
                // A TradingException is reported to the global handler and the reply checks still
                // run.
                InfrastructureFacade.Instance.HandleException(tradingException);
            }
            // "-1" and the "nl"/"na" codes throw WSSecurityException; other codes are not checked
            // before the balance is read.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.accountbalanceModed != null && !string.IsNullOrEmpty(response.accountbalanceModed.linkStatus))
            {
                // Only a "Live" link status, in any letter case, gives a live model.
                if (LiveStatus.ToLower().Equals(response.accountbalanceModed.linkStatus.ToLower()))
                {
                    balanceModel.Sataus = LinkSatus.Live;
                    // The usable balance adds the account limit to the account balance, e.g. a
                    // balance of 1000 and a limit of 500 give 1500.
                    balanceModel.Balance = response.accountbalanceModed.accountBalance + response.accountbalanceModed.accountLimit;
                }
                else
                {
                    // Any other status reports Dead with a zero balance, whatever figures the
                    // reply holds.
                    balanceModel.Sataus = LinkSatus.Dead;
                    balanceModel.Balance = 0.0M;
                }
            }
            return balanceModel;
        }


        /// <summary>
        /// Transfers the transaction.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="coreAccountId">The core account id.</param>
        /// <param name="cashAccountId">The cash account id.</param>
        /// <param name="transactionAmount">The transaction amount.</param>
        /// <param name="latinNarrative">The latin narrative.</param>
        /// <param name="arabicNarrative">The arabic narrative.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public OperationResult TransferTransaction(string clientId, string coreAccountId, string cashAccountId, decimal transactionAmount, string latinNarrative, string arabicNarrative,
                                                   out string message)
        {
            // firstAccount is the core account and secondAccount the cash account; the amount and
            // both narratives are passed through unchanged.
            var request = new TransferTransactionRequest()
                              {
                                  clientID = clientId,
                                  firstAccount = coreAccountId,
                                  secondAccount = cashAccountId,
                                  latinNarrative = latinNarrative,
                                  arabicNarrative = arabicNarrative,
                                  transferAmount = transactionAmount,
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO
                              };
            ConnectorsHandlings.SetSpecifiedFields(request);
            var response= new BaseResponse();
            try
            {
                // The reply's message is always copied out, whether the call succeeded or not.
                response = ClientServiceClient.transferTransaction(request);
                message = response.replyMessage;
                // Only "00" counts as success for this call. "0" or any other code returns Error
                // with the service message, and no reply code raises an exception here.
                return response.replyCode != ReplyCodeZeroZero ? OperationResult.Error : OperationResult.Success;
            }
            catch (TradingException tradingException)
            {
                // A TradingException is reported and turned into Error with the fixed ServerError
                // text.
                InfrastructureFacade.Instance.HandleException(tradingException);
                message = ServerError;
                return OperationResult.Error;
            }
        }

        /// <summary>
        /// Gets the shares.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="portfolioId">The portfolio id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="marketId">The market id.</param>
        /// <returns></returns>
        public SharesModel GetShares(string clientId, string portfolioId, string productId, string marketId)
        {
            // Same request and reply checks as the GetShares overload with out parameters, but
            // this one returns a model.
            var request = new SharesRequest
            {
                clientID = clientId,
                accountNumber = portfolioId,
                marketId = marketId,
                productId = productId,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            SharesResponse response = null;
            try
            {
                response = PortofolioServiceClient.getShares(request);
            }
            catch (TradingException ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // The exception is reported, then rethrown as a new TradingException so the caller
                // still sees the failure.
                throw new TradingException(ex.Message);
            }

            // "-1" joins "nl" and "na" as security failures, as in the other GetShares overload.
            if (response.replyCode == ReplyCodeMinusOne || response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // A successful reply with no shares model gives null rather than an empty SharesModel.
            if (response.sharesModel == null)
            {
                return null;
            }
            var model = response.sharesModel;
            // Unlike the other overload, this one also carries outstandingBuyShares.
            return new SharesModel()
            {
                AvailableShares = model.availableShares,
                OutstandingBuyShares = model.outstandingBuyShares,
                OutstandingSellShares = model.outstandingSellShares
            };
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="portfolioId">The portfolio id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="marketId">The market id.</param>
        /// <returns></returns>
        public PortfolioPositionModel GetPosition(string clientId, string portfolioId, string productId, string marketId)
        {
            // Same request and checks as the GetPosition overload with out parameters.
            var request = new SimplePortfolioPositionRequest
            {
                clientID = clientId,
                accountNumber = portfolioId,
                marketId = marketId,
                productId = productId,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            SimplePortfolioPositionResponse response = null;
            try
            {
                response = PortofolioServiceClient.getPosition(request);
            }
            catch (TradingException tradingException)
            {
                throw new TradingException(tradingException.Message);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            // A successful reply with no position model gives null.
            if (response.portfolioPositionModel == null)
            {
                return null;
            }
            var model = response.portfolioPositionModel;
            // cleared balance becomes CashAmount and buy amount in transit becomes
            // OutstandingBuyAmount; both are copied without conversion.
            return new PortfolioPositionModel()
            {
                BlockedAmount = model.blockedAmount,
                PurchasePower = model.purchasePower,
                CashAmount = model.clearedBalance,
                OutstandingBuyAmount = model.buyAmountInTransit
            };
        }

        /// <summary>
        /// Liquidates the protfolio.
        /// </summary>
        /// <param name="accountNumber">The account number.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="orderPeriod">The order period.</param>
        /// <param name="expiryDate">The expiry date.</param>
        /// <param name="portfolioLiquidationModels">The portfolio liquidation models.</param>
        /// <param name="isFulliquidation">if set to <c>true</c> [is fulliquidation].</param>
        /// <param name="password">The password.</param>
        /// <param name="result">The operation result.</param>
        /// <param name="replyMessage">The reply message.</param>
        /// <returns></returns>
        public List<LiquidationOrdersModel> LiquidateProtfolio(string accountNumber, string clientId, string orderPeriod, DateTime? expiryDate, List<PortfolioLiquidationModel> portfolioLiquidationModels, bool isFulliquidation, SecureString password, out OperationResult result, out string replyMessage)
        {
            // accountNumber goes through long.Parse, so a string that is not numeric throws first.
            // A given expiry is written day/month/year with 24-hour time, the quoted slashes
            // keeping '/' whatever the culture; without one, the current local time in
            // Constants.DateTimeFormat is sent. InfrastructureFacade.DecryptSecureString turns the
            // password into plain text, and the mapper converts the liquidation rows.
            var request = new LiqudationRequest
                              {
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO,
                                  clientId = clientId,
                                  accountNumber = long.Parse(accountNumber),
                                  fullLiquidationTimeToinforce = orderPeriod,
                                  fullLiqStringuidationExpirayDate = expiryDate.HasValue ? expiryDate.Value.ToString("dd'/'MM'/'yyyy HH:mm:ss") : DateTime.Now.ToString(Constants.DateTimeFormat),
                                  fullLiquidation = isFulliquidation,
                                  password = InfrastructureFacade.Instance.DecryptSecureString(password),
                                  protfolioSymbolModels = TradingCommunicationModuleMapper.MapToServicePortfolioLiquidationModel(portfolioLiquidationModels)
                              };
            // Runs after the request fields are set, as in the other calls.
            ConnectorsHandlings.SetSpecifiedFields(request);
            // result starts as Error and replyMessage as null, and only a "0" reply switches
            // result to Success.
            result = OperationResult.Error;
            replyMessage = null;
            PortfolioLiquidationResponse response;
            try
            {
                response = PortofolioServiceClient.lequidate(request);    
            }
            catch (TradingException tradingException)
            {
                // The exception is rethrown as a new TradingException with only its message.
                throw new TradingException(tradingException.Message);
            }
            
            var liquidationOrdersModels = new List<LiquidationOrdersModel>();
            // On success each confirmation becomes a LiquidationOrdersModel. A missing
            // confirmation list gives an empty list with result still Success.
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.Success;
                if (response.processConfirmationModels != null)
                foreach (ProcessConfirmationModel model in response.processConfirmationModels)
                {
                    // The symbol is resolved from the confirmation's symbol and market IDs; the
                    // order number and status are copied as they are.
                    LiquidationOrdersModel liquidationOrdersModel = new LiquidationOrdersModel() { OrderNumber = model.orderNumber, Symbol = _marketStructure.GetSymbol(model.symbolID, model.marketID), OrderStatus = model.status };
                    liquidationOrdersModels.Add(liquidationOrdersModel);
                }
            }
            else
            {
                // On failure, security codes throw WSSecurityException; any other code stores the
                // reply text in replyMessage and throws TradingException.
                if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                {
                    throw new WSSecurityException(response.replyMessage);
                }
                if (response.replyCode!=ReplyCodeZero)
                {
                    replyMessage = response.replyMessage;
                    throw new TradingException(response.replyMessage);
                }
            }
            return liquidationOrdersModels;
        }

        /// <summary>
        /// Updates the client information.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="mobile">The mobile.</param>
        /// <param name="poBox">The po box.</param>
        /// <param name="token">The token.</param>
        /// <param name="replymessage">The replymessage.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public OperationResult UpdateClientInformation(string email, string mobile, string poBox, string token,bool updateChannelIsChecked,bool updateContactInfoChecked, out string replymessage, out OperationResult result)
        {
            // updateChannelIsChecked becomes updateAllChannels and updateContactInfoChecked
            // becomes updateBasicInforamtion; the token is sent as rsaToken.
            var updateClientInformationModel = new UpdateClientInformationModel()
                                                   {
                                                       email = email, 
                                                       mobile = mobile, 
                                                       poBox = poBox, 
                                                       rsaToken = token, 
                                                       updateAllChannels = updateChannelIsChecked, 
                                                       updateBasicInforamtion = updateContactInfoChecked
                                                   };
            
            // Applied to the inner model, not to the outer request that is built afterwards.
            ConnectorsHandlings.SetSpecifiedFields(updateClientInformationModel);
            var request =
                new UpdateClientInformationRequest
                    {
                        language = _localizationService.FoxLanguageID,
                        sessionID = Constants.SESSION_FOR_DEMO,
                        updateClientInformationModel = updateClientInformationModel
                    };
            // Outputs start as Error and null and are overwritten on both paths below.
            result = OperationResult.Error;
            replymessage = null;
            var response = new BaseResponse();
            try
            {
                response = ClientServiceClient.updateClientInformation(request);
                replymessage = response.replyMessage;
                // The 0 or 1 is cast to OperationResult, so the outcome depends on the enum's
                // numeric values.
                int in32 = response.replyCode != ReplyCodeZero ? 1 // Error
                           : 0;//OK
                OperationResult enumResult = (OperationResult)in32;
                // The same value is written to the result out parameter and returned, so both
                // always agree.
                result = (OperationResult)in32;
                return enumResult;
            }
            catch (TradingException tradingException)
            {
                // A TradingException is reported, the message becomes ServerError, and both
                // outputs report the value cast from 1.
                InfrastructureFacade.Instance.HandleException(tradingException);
                replymessage = ServerError;
                int in32 = 1;  // Error
                OperationResult enumResult = (OperationResult)in32;
                result = (OperationResult)in32;
                return enumResult;
            }
        }

        /// <summary>
        /// Saves the client document.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="docID">The doc ID.</param>
        /// <param name="docSerial">The doc serial.</param>
        /// <param name="docDescryption">The doc descryption.</param>
        /// <param name="docFile">The doc file.</param>
        /// <param name="docFileType"></param>
        /// <param name="docExpiryDate">The doc expiry date.</param>
        /// <param name="docExpiryNotifyPeriod">The doc expiry notify period.</param>
        /// <param name="editable">Whether is editable or not.</param>
        /// <param name="message">The message.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public OperationResult SaveClientDocument(string clientId, string docID, string docSerial, string docDescryption,
            string docFile, string docFileType, string docExpiryDate, int docExpiryNotifyPeriod, bool editable, out string message,
            out OperationResult result)
        {
            // Outputs start as an empty message and Error; the catch path keeps that Error and
            // sets ServerError as the message.
            message = string.Empty;
            result = OperationResult.Error;
            var request = new DocumentRequest()
                              {
                                  language = _localizationService.FoxLanguageID,
                                  sessionID = Constants.SESSION_FOR_DEMO,
                                  clientID = clientId,
                                  documentId = docID,
                                  documentSerial = docSerial,
                                  doucmentDescription = docDescryption,
                                  documentFile = docFile,
                                  documentType = docFileType,
                                  expiryDate = docExpiryDate,
                                  expiryNotifyPeriod = docExpiryNotifyPeriod,
                                  editable = editable
                              };
            // Runs after every document field is set, including editable and the notify period.
            ConnectorsHandlings.SetSpecifiedFields(request);
            try
            {
                // The document content is sent as the docFile string together with its type,
                // serial, expiry date and notify period.
                var response = ClientServiceClient.addClientDocumet(request);
                message = response.replyMessage;
                // Any code other than "0" is cast to failure, and the same value is written to
                // result and returned.
                int in32 = response.replyCode != ReplyCodeZero ? 1 // false
                           : 0; // success
                OperationResult enumResult = (OperationResult)in32;
                result = (OperationResult)in32;
                return enumResult;
            }
            catch (TradingException tradingException)
            {
                InfrastructureFacade.Instance.HandleException(tradingException);
                message = ServerError;
                return OperationResult.Error;
            }
        }

        /// <summary>
        /// Gets the client document.
        /// </summary>
        /// <returns>The client document.</returns>
        public ClientDocumnetModel GetclientDocumet(string clientID, string docID, string docSerial)
        {
            // Requests one document identified by client, document ID and serial.
            var request = new ClientDocumentRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                clientID = clientID,
                documentID = docID,
                documentSerial = docSerial
            };
            ConnectorsHandlings.SetSpecifiedFields(request);
            var response = new ClientDocumentResponse();
            try
            {
                // A successful call returns the document and file type as given, without checking
                // the reply code.
                response = ClientServiceClient.getclientDocumet(request);
                return new ClientDocumnetModel
                           {
                               Document = response.documet,
                               FileType = response.fileType
                           };
            }
            catch (Exception e)
            {
                // Any exception, not only TradingException, is reported and the method falls
                // through to return null.
                InfrastructureFacade.Instance.HandleException(e); 
            }
            return null;
        }

        /// <summary>
        /// Gets the feed back templates.
        /// </summary>
        /// <returns></returns>
        public BindingList<ClientFeedbackTemplate> GetFeedBackTemplates()
        {
            // Only language and session are sent, so the templates do not depend on a client.
            var request = new BaseRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            FeedbackTemplatesResponse response = null;
            try
            {
                response = ClientServiceClient.getFeedbackTemplates(request);
            }
            catch (TradingException tradingException)
            {
                // After a handled TradingException the response stays null and the method returns
                // an empty list.
                InfrastructureFacade.Instance.HandleException(tradingException);
            }
            var templates = new BindingList<ClientFeedbackTemplate>();
            if (response != null)
            {
                // On "0" every template model is read, and its typeId is turned into a
                // TemplateFeedbackType through the lookups service.
                if (response.replyCode == ReplyCodeZero)
                {
                    foreach (TemplatesModel templatesModel in response.templateModels)
                    {
                        var feedback = new ClientFeedbackTemplate()
                        {
                            ID = templatesModel.templateId,
                            TemplateArabicText = templatesModel.templateArabicText,
                            TemplateEnglishText = templatesModel.templateEnglishText,
                            TemplateType = (TemplateFeedbackType)_tradingLookupsService.GetLookupItem<TemplateFeedbackType>(templatesModel.typeId)
                        };
                        // Display names are copied from the template's type, so a template whose
                        // type lookup gives null is added without those names.
                        if (feedback.TemplateType != null)
                        {
                            feedback.EnglishFullName = feedback.TemplateType.EnglishFullName;
                            feedback.ArabicFullName = feedback.TemplateType.ArabicFullName;
                        }
                        templates.Add(feedback);
                    }
                }
                else
                {
                    // Other codes throw, WSSecurityException for "nl"/"na" and TradingException
                    // otherwise, so the caller never gets a partial list.
                    if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                    {
                        throw new WSSecurityException(response.replyMessage);
                    }
                    if (response.replyCode != ReplyCodeZero)
                    {
                        throw new TradingException(response.replyMessage);
                    }
                }
            }
            
            // A list is returned only for a "0" reply or after a handled call failure.
            return templates;
        }

        /// <summary>
        /// Submits the feed back.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="description">The description.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public OperationResult SubmitFeedBack(string templateId, string clientId, string description, out string message)
        {
            // Sends the template ID, the client ID and the free text as entered.
            var submitFeedBackRequest = new SubmitFeedBackRequest()
                                            {
                                                language = _localizationService.FoxLanguageID,
                                                sessionID = Constants.SESSION_FOR_DEMO,
                                                clientID = clientId,
                                                templateId = templateId,
                                                feedbackText = description
                                            };
            try
            {
                var response = ClientServiceClient.submitFeedBack(submitFeedBackRequest);
                message = response.replyMessage;
                // Only "0" counts as success; the reply message is copied out either way.
                return response.replyCode != ReplyCodeZero ? OperationResult.Error : OperationResult.Success;
            }
            catch (TradingException tradingException)
            {
                // A TradingException is reported and becomes Error with the fixed ServerError
                // message.
                InfrastructureFacade.Instance.HandleException(tradingException);
                message = ServerError;
                return OperationResult.Error;
            }
        }

        #endregion
    }
}
