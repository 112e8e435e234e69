/*
 * Places subscriptions, lists a client's subscriptions and finds tradeable-rights symbols by
 * calling a SOAP subscription service. Each public method builds a request carrying the
 * localization service's language ID and the fixed demo session ID, passes it to
 * ConnectorsHandlings.SetSpecifiedFields, and sends it through the cached SubscriptionService
 * client. The reply code is then checked: "0" means success, "nl" or "na" in any letter case raise
 * WSSecurityException, and any other code raises TradingException with the service's reply
 * message. The service client and the mapper are created on first use and kept in fields that
 * every call shares.
 */
using Microsoft.Practices.Unity;
using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingCommunicationModule.Mappers;
using VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using SubscriptionModel = VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription.SubscriptionModel;

namespace VeltaLor.FoxX.TradingCommunicationModule.Connectors
{
    public class SubscriptionServiceConnector : ISubscriptionServiceConnector
    {
        #region Private members

        /// <summary>
        /// The reply code is lower-cased before it is compared with this value or with
        /// _naReplyCode, so "NL" and "Na" also match; a match becomes a WSSecurityException.
        /// </summary>
        private const string _nlReplycode = "nl";

        private const string _naReplyCode = "na";

        /// <summary>
        /// Success is this exact string, compared without changing case.
        /// </summary>
        private const string _replyCodeZero = "0";

        private const string _eReplyCode = "e";

        private const string _replyCodeMinusOne = "-1";

        private readonly IUnityContainer _container;
        private readonly LocalizationService _localizationService;
        private readonly ILookupsService _tradingLookupsService;
        private readonly IMarketStructure _marketStructure;

        /// <summary>
        /// Reused across calls until it faults; see SubscriptionService.
        /// </summary>
        private SubscriptionServicePortTypeClient _subscriptionServiceClient;
        private TradingCommunicationModuleMapper _tradingCommunicationModuleMapper;

        #endregion Private members

        public SubscriptionServiceConnector(
            IUnityContainer container,
            LocalizationService localizationService,
            ILookupsService tradingLookupsService,
            IMarketStructure marketStructure)
        {
            _container = container;
            _localizationService = localizationService;
            _tradingLookupsService = tradingLookupsService;
            _marketStructure = marketStructure;
        }

        /// <summary>
        /// Gives back the cached WCF client, building a new one when none exists yet or the current
        /// one is Faulted. A faulted WCF channel cannot be used again, so it is aborted rather than
        /// closed, because Close on a faulted channel throws. A client in the Closed state is
        /// returned as it is.
        /// </summary>
        public SubscriptionServicePortTypeClient SubscriptionService
        {
            get
            {
                if (_subscriptionServiceClient == null || _subscriptionServiceClient.State == CommunicationState.Faulted)
                {
                    if (_subscriptionServiceClient != null)
                    {
                        _subscriptionServiceClient.Abort();
                    }

                    // The endpoint name selects binding and address from the application's WCF
                    // client configuration.
                    _subscriptionServiceClient = new SubscriptionServicePortTypeClient("SubscriptionServiceHttpSoap11Endpoint");
                }

                return _subscriptionServiceClient;
            }
        }

        /// <summary>
        /// Resolved from the Unity container on first access rather than in the constructor, then
        /// reused.
        /// </summary>
        private TradingCommunicationModuleMapper TradingCommunicationModuleMapper
        {
            get
            {
                if (_tradingCommunicationModuleMapper == null)
                {
                    _tradingCommunicationModuleMapper = _container.Resolve<TradingCommunicationModuleMapper>();
                }

                return _tradingCommunicationModuleMapper;
            }
        }

        /// <summary>
        /// Int64.Parse and Int32.Parse throw on non-numeric portfolio or market IDs before any
        /// request is sent. On success the service's subscription number is written back into the
        /// passed subscriptionDetails.
        /// </summary>
        public void SendSubsciptionRequest(SubscriptionDetails subscriptionDetails, out string replayMessage, out OperationResult result)
        {
            SubscriptionRequest request = new SubscriptionRequest()
            {
                accountNumber = Int64.Parse(subscriptionDetails.Portfolio.ID),
                clientID = subscriptionDetails.ClientID,
                language = _localizationService.FoxLanguageID,
                marketID = Int32.Parse(subscriptionDetails.Market.ID),
                productID = subscriptionDetails.Symbol.ID,
                quantity = subscriptionDetails.Quantity,
                sessionID = Constants.SESSION_FOR_DEMO
            };

            ConnectorsHandlings.SetSpecifiedFields(request);
            // The out parameters are given defaults here so they are set on every path, including
            // the throwing ones below.
            replayMessage = "";
            result = OperationResult.NO_ERROR;
            SubscriptionResponse response;
            try
            {
                response = SubscriptionService.placeNewSubscription(request);
            }
            catch (Exception ex)
            {
                // Any communication or service fault is rethrown as a TradingException that keeps
                // only the original message.
                throw new TradingException(ex.Message);
            }

            // For example, a reply of "0" with subscription number 123 returns NO_ERROR, the reply
            // message, and sets SubscriptionNumber to 123.
            if (response.replyCode == _replyCodeZero)
            {
                result = OperationResult.NO_ERROR;
                replayMessage = response.replyMessage;
                subscriptionDetails.SubscriptionNumber = response.subscriptionNumber;
            }
            else if (response.replyCode.ToLower() == _nlReplycode || response.replyCode.ToLower() == _naReplyCode)
            {
                // Both out values are assigned before the throw; the exception is what reports the
                // failure.
                replayMessage = response.replyMessage;
                result = OperationResult.ERROR;
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != _replyCodeZero)
            {
                // Any code other than "0", "nl" or "na" ends here.
                replayMessage = response.replyMessage;
                result = OperationResult.ERROR;
                throw new TradingException(response.replyMessage);
            }
        }

        /// <summary>
        /// Builds the filter through the mapper, copies it into a ListSubscriptionsRequest together
        /// with the language and session, and maps each returned model to SubscriptionDetails. The
        /// message out value is set only when the reply code is "0"; on any other code an exception
        /// is thrown first.
        /// </summary>
        public BindingList<SubscriptionDetails> GetSubscriptions(SubscriptionModel subscriptionModel, out string message)
        {
            var request = TradingCommunicationModuleMapper.MapToServicegetClientSubscritionRequestModel(subscriptionModel);
            if (request.accountNumber == -1)
            {
                request.accountNumberSpecified = false;
            }

            ListSubscriptionsRequest listSubscriptionRequest = new ListSubscriptionsRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                clientID = request.clientID,
                accountNumber = request.accountNumber,
                marketID = request.marketID,
                symbolID = request.symbolID,
                status = request.status,
                subscriptionNumber = request.subscriptionNumber,
                fromDate = request.fromDate,
                toDate = request.toDate
            };

            ConnectorsHandlings.SetSpecifiedFields(listSubscriptionRequest);
            ListSubscriptionModelResponse getClientSubscritionResponse;
            try
            {
                // Unlike the other two methods, exceptions from this call propagate unchanged,
                // because the catch only rethrows them.
                getClientSubscritionResponse = SubscriptionService.getClientSubscrition(listSubscriptionRequest);
            }
            catch
            {
                throw;
            }

            // This check comes before the success check, so "nl" or "na" yield WSSecurityException
            // and not the general TradingException below.
            if (getClientSubscritionResponse.replyCode.ToLower() == _nlReplycode || getClientSubscritionResponse.replyCode.ToLower() == _naReplyCode)
            {
                throw new WSSecurityException(getClientSubscritionResponse.replyMessage);
            }

            if (getClientSubscritionResponse.replyCode != _replyCodeZero)
            {
                throw new TradingException(getClientSubscritionResponse.replyMessage);
            }

            message = getClientSubscritionResponse.replyMessage;

            BindingList<SubscriptionDetails> result = new BindingList<SubscriptionDetails>();

            // A null model array from the service gives an empty list, not null.
            if (getClientSubscritionResponse.subscriptionModels != null)
            {
                foreach (var subscriptionDetail in getClientSubscritionResponse.subscriptionModels)
                {
                    result.Add(TradingCommunicationModuleMapper.MapToSubscriptionDetails(subscriptionDetail));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns only those tradeable-rights products that match a symbol in the market
        /// structure's online symbol list, in the order the service lists them. Transport failures
        /// and non-"0" reply codes are handled as in SendSubsciptionRequest.
        /// </summary>
        public BindingList<Symbol> GetTradableRightsSymbols()
        {
            BaseRequest getTradeablreRightsProductsRequest = new BaseRequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };

            ConnectorsHandlings.SetSpecifiedFields(getTradeablreRightsProductsRequest);

            TradeableRightsProductResponse getTradeablreRightsProductsResponse;

            try
            {
                getTradeablreRightsProductsResponse = SubscriptionService.getTradeablreRightsProducts(getTradeablreRightsProductsRequest);
            }
            catch (Exception ex)
            {
                throw new TradingException(ex.Message);
            }

            if (getTradeablreRightsProductsResponse.replyCode.ToLower() == _nlReplycode || getTradeablreRightsProductsResponse.replyCode.ToLower() == _naReplyCode)
            {
                throw new WSSecurityException(getTradeablreRightsProductsResponse.replyMessage);
            }

            if (getTradeablreRightsProductsResponse.replyCode != _replyCodeZero)
            {
                throw new TradingException(getTradeablreRightsProductsResponse.replyMessage);
            }

            BindingList<Symbol> symbols = new BindingList<Symbol>();

            // Read once per call; symbols found here are returned as the same instances, not
            // copies.
            var tradableSymbols = _marketStructure.TradingOnlineSymbols;

            // Parse the tradeable rights products, and add the symbol if found in the FOX online symbols
            if (getTradeablreRightsProductsResponse.marketTradeableRightsProductModels != null)
            foreach (var marketTradeableRightsProductModel in getTradeablreRightsProductsResponse.marketTradeableRightsProductModels)
            {
                // Both the product ID and the market ID must match; the market ID is turned into a
                // string to compare with Symbol.MarketID, so product ID "X" with market 5 matches
                // only a symbol with ID "X" and MarketID "5". A product that appears twice in the
                // reply adds its symbol twice, and products with no match are dropped.
                Symbol foundExistingSymbol = tradableSymbols.FirstOrDefault(s => s.ID.Equals(marketTradeableRightsProductModel.ID) && s.MarketID.Equals(marketTradeableRightsProductModel.marektID.ToString()));
                if (foundExistingSymbol != null)
                {
                    symbols.Add(foundExistingSymbol);
                }
            }

            return symbols;
        }
    }
}
