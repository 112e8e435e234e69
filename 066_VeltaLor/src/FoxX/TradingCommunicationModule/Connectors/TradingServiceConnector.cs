/*
 * Turns the trading client's order, monitor, statistics, suspended-order, group-action and basket
 * requests into calls on two generated SOAP clients, and turns their replies back into application
 * models. Each public method builds a request stamped with the current language ID and a fixed
 * session constant, passes it through ConnectorsHandlings.SetSpecifiedFields, calls the order
 * client or the basket client, and then branches on the reply code. In every method that checks
 * codes, "nl" and "na" in any letter case raise WSSecurityException. Success codes copy numbers
 * and amounts back into models. Both clients and the mapper are created lazily and kept in fields
 * that all calls share.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using BasketService = VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService;
using Broker = VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker;
using Currency = VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Currency;
using OrderType = VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType;
using VeltaLor.FoxX.TradingCommunicationModule.Mappers;
using VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Reflection;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using Exception = System.Exception;
using PortfolioBalance = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.PortfolioBalance;

#endregion

namespace VeltaLor.FoxX.TradingCommunicationModule.Connectors
{
    /// <summary>
    /// Implements ITradingServiceConnector over two SOAP clients: the order service and the basket
    /// order service. The Unity container supplies the mapper and some model instances. The
    /// localization service supplies the language ID for almost every request. The lookups service
    /// turns raw IDs into currency, status, type, broker and custodian objects. The market
    /// structure service turns product and market IDs into symbols. Instances keep client state
    /// between calls, so one connector reuses the same channels until one of them faults.
    /// </summary>
    public class TradingServiceConnector : ITradingServiceConnector
    {
        #region Member Variables

        /// <summary>
        /// Used only on demand: it resolves the mapper once, and resolves fresh OrderDetails and
        /// OrderTransactionDetails objects while results are being built.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly LocalizationService _localizationService;
        private readonly ILookupsService _tradingLookupsService;
        /// <summary>
        /// The reply-code constants below drive every result branch. "nl" and "na" are compared
        /// after ToLower, so "NL" or "Na" match as well, and they always raise WSSecurityException.
        /// "0" is the success code for most calls. "-1" raises TradingException where it is
        /// checked. "e" is checked only in OrderCalculating.
        /// </summary>
        private const string NlReplycode = "nl";
        private const string NaReplyCode = "na";
        private const string ReplyCodeZero = "0";
        private const string EReplyCode = "e";
        private const string ReplyCodeMinusOne = "-1";
        /// <summary>
        /// Stays null until the first read of ServiceClient. After that it holds the order channel
        /// that every order-service call shares, and it is replaced only when that channel reaches
        /// the Faulted state.
        /// </summary>
        private orderservicePortTypeClient _serviceClient;
        /// <summary>
        /// Basket-service channel, managed exactly like _serviceClient but exposed through
        /// BasketOrderService.
        /// </summary>
        private BasketService.basketOrderServicePortTypeClient _basketService;
        /// <summary>
        /// Cache behind the TradingCommunicationModuleMapper property, so the container resolves
        /// the mapper at most once per connector.
        /// </summary>
        private TradingCommunicationModuleMapper _tradingCommunicationModuleMapper;
        private readonly VeltaLor.FoxX.MarketStructureInfrastructure.Services.IMarketStructure _marketStructure;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the dependencies. No SOAP client is created here, so a missing endpoint
        /// configuration shows up on the first service call, not during construction.
        /// </summary>
        public TradingServiceConnector(IUnityContainer container, LocalizationService localizationService, ILookupsService lookupsService, VeltaLor.FoxX.MarketStructureInfrastructure.Services.IMarketStructure marketStructure)
        {
            _container = container;
            _localizationService = localizationService;
            _tradingLookupsService = lookupsService;
            _marketStructure = marketStructure;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets trading order service client
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortTypeClient ServiceClient
        {
            get
            {
                // A faulted WCF channel cannot carry further calls. It is aborted, which drops it
                // without a graceful close, and a new client is built. Example: if one call faults
                // the channel, the next read of ServiceClient returns a new client and the failed
                // one is discarded. An open or closed channel is returned as it is.
                if (_serviceClient == null || _serviceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_serviceClient != null) _serviceClient.Abort();
                    // The string names an endpoint configuration that ClientBase looks up in the
                    // application configuration file, so it has to match an endpoint element
                    // there.
                    _serviceClient = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortTypeClient("orderserviceHttpSoap11Endpoint");
                }
                return _serviceClient;
            }
        }

        /// <summary>
        /// Gets trading basket order service client
        /// </summary>
        public BasketService.basketOrderServicePortTypeClient BasketOrderService
        {
            get
            {
                // Same fault-recovery rule as ServiceClient, applied to the basket channel: a
                // faulted client is aborted and replaced before it is handed out.
                if (_basketService == null || _basketService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_basketService != null) _basketService.Abort();
                    // The endpoint name must match a configured endpoint element for the basket
                    // service contract.
                    _basketService = new BasketService.basketOrderServicePortTypeClient("basketOrderServiceHttpSoap11Endpoint");
                }
                return _basketService;
            }
        }

        /// <summary>
        /// Gets FoxX Trading Communication Module mapper
        /// </summary>
        private TradingCommunicationModuleMapper TradingCommunicationModuleMapper
        {
            get
            {
                // Lazy resolution means the container is consulted the first time a method needs
                // mapping, and never again for this connector.
                if (_tradingCommunicationModuleMapper == null)
                {
                    _tradingCommunicationModuleMapper = _container.Resolve<TradingCommunicationModuleMapper>();
                }
                return _tradingCommunicationModuleMapper;
            }
        }

        #endregion

        #region Methods
        #region Order Service

        /// <summary>
        /// Cancel Order
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="clientId"></param>
        /// <param name="accountNumber"></param>
        /// <param name="statusWarning"></param>
        /// <param name="password"></param>
        /// <returns>Status message based on the condition.</returns>
        public TradingReponse CancelOrder(string orderId, string clientId, long? accountNumber, string statusWarning, SecureString password)
        {
            // The result starts as Fail. Only reply "C" turns it into OK, and only "nl"/"na"
            // throw. Every other code, "-1" included, comes back as a failed TradingReponse that
            // carries the server's code and message. Example: reply "X" with message M gives
            // OperationResult.Fail, ReplyCode "X" and ReplyMessage M.
            var request = new CancelOrderRequest();
            var result = new TradingReponse
                             {
                                 OperationResult = OperationResult.Fail
                             };
            // XmlSerializer leaves accountNumber out of the message when accountNumberSpecified is
            // false. A null account therefore sends no account at all instead of 0, while a value
            // such as 1001 is sent with the flag set.
            if (accountNumber != null)
            {
                request.accountNumber = accountNumber.Value;
                request.accountNumberSpecified = true;                
            }
            else
            {
                request.accountNumberSpecified = false;
            }
            // The SecureString becomes plain text through the infrastructure facade because the
            // generated request field is a string.
            request.password = InfrastructureFacade.Instance.DecryptSecureString(password);
            request.orderNumber = orderId;
            request.statusWarning = statusWarning;
            request.clientID = clientId;
            request.language = _localizationService.FoxLanguageID;
            // Every request in this class uses the same constant session ID, except
            // GetExchangeRate, whose session ID comes from the caller.
            request.sessionID = Constants.SESSION_FOR_DEMO;
            BaseResponse response;

            try
            {
                // The code and message are copied straight after the call, so a result that ends
                // up failed still reports what the server said.
                response = ServiceClient.cancelOrder(request);

                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception)
            {
                throw;
            }

            result.ReplyMessage = response.replyMessage;
            // The match on "C" is case-sensitive, while the security codes are lower-cased before
            // they are compared. So "c" falls through to a failed result, but "NL" still throws.
            if (response.replyCode == "C")
            {
                result.OperationResult = OperationResult.OK;
                return result;
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            return result;
        }

        /// <summary>
        /// Activates or suspends one order according to the action string the caller passes. Unlike
        /// CancelOrder, the password arrives as a plain string and the whole request is built in a
        /// single initializer, with no Specified flags to manage.
        /// </summary>
        public ResponseBase ActivateSuspendOrder(string orderNumber, string clientId, string password, string action,
                                         string warningConfirmation)
        {
            var result = new ResponseBase();

            var request = new ActivateSuspendOrderRequest { action = action, language = _localizationService.FoxLanguageID, orderNumber = orderNumber, password = password, warningConfirmation = warningConfirmation, sessionID = Constants.SESSION_FOR_DEMO };
            BaseResponse response;

            try
            {
                response = ServiceClient.activateSuspendOrder(request);
            }
            catch
            {
                throw;
            }
            // The checks run in a fixed order: "-1" throws TradingException, then "nl"/"na" throw
            // WSSecurityException, then "0" gives OK and any other code gives Fail. Example: reply
            // "5" returns Fail, with ReplayCode "5" and the server message.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            result.ReplayCode = response.replyCode;
            result.ReplayMessage = response.replyMessage;
            result.Result = response.replyCode == ReplyCodeZero ? OperationResult.OK : OperationResult.Fail;
            return result;
        }

        /// <summary>
        /// Places a new order and writes the outcome back into the caller's OrderDetails. replyCode
        /// is assigned right after the service call. message is assigned in every branch that does
        /// not throw, and the order's OperationResult always ends as OK or Fail unless an exception
        /// is raised.
        /// </summary>
        public void PlaceNewOrder(OrderDetails order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode)
        {
            // The same mapper method builds the model for placing and for modifying, and receives
            // the password, confirmation, warning and simulate flag together with the order.
            var placeOrderModel = TradingCommunicationModuleMapper.MapToServiceModifyOrderModel(order, password, orderConfirmation, statusWarning, simulate);
            ConnectorsHandlings.SetSpecifiedFields(placeOrderModel);
            // SetSpecifiedFields runs once before and once after this assignment. Whatever the
            // second call does to simulateSpecified is the final value, not just this line.
            placeOrderModel.simulateSpecified = simulate;
            ConnectorsHandlings.SetSpecifiedFields(placeOrderModel);
            var placeOrderRequest = new OrderRequest { placeOrderModel = placeOrderModel, language = _localizationService.FoxLanguageID, sessionID = Constants.SESSION_FOR_DEMO};
            OrderResponse response;

            try
            {
                response = ServiceClient.placeNewOrder(placeOrderRequest);
                replyCode = response.replyCode;
            }
            catch
            {
                throw;
            }
            // "-1" is checked first, so it never reaches the success or "WP" branches below.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            // && binds tighter than ||, so this reads "C" or "I" or ("R" and simulate and a buy
            // order). Example: reply "R" on a simulated buy counts as success. Reply "R" on a real
            // order, or on a simulated sell, falls to the final else and becomes Fail.
            if (response.replyCode == "C" || response.replyCode == "I" || response.replyCode == "R" && simulate && order.OrderType.IsBuy)
            {
                message = response.replyMessage;
                order.OperationResult = OperationResult.OK;
                order.OrderNumber = response.orderNumber;
                order.OperationResult = OperationResult.OK;
                // GetValueOrDefault turns amounts the response leaves empty into 0 instead of
                // throwing.
                order.FeesAmount = response.orderFees.GetValueOrDefault();
                order.TradingAmount = response.orderTradeAmount.GetValueOrDefault();
                order.OrderAmount = response.orderAmount.GetValueOrDefault();
                order.VatAmount = response.ovatamount.GetValueOrDefault();
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            else
            {
                message = response.replyMessage;
                // A "WP" reply is reported as OK, but the order number and amounts are not copied
                // from the response. Any other code gives Fail.
                order.OperationResult = "WP" == response.replyCode ? OperationResult.OK : OperationResult.Fail;
            }
        }

        /// <summary>
        /// Modifies an existing order. It shares PlaceNewOrder's mapper call and its "-1" and
        /// "nl"/"na" checks. It differs in that "WP" counts as full success and copies the order
        /// number and amounts, and "R" is never accepted.
        /// </summary>
        public void ModifyOrder(OrderDetails order, string statusWarning, string orderConfirmation, SecureString password, bool simulate, out string message, out string replyCode)
        {
            var modifyOrderModel = TradingCommunicationModuleMapper.MapToServiceModifyOrderModel(order, password, orderConfirmation, statusWarning, simulate);
            ConnectorsHandlings.SetSpecifiedFields(modifyOrderModel);
            // Set after the only SetSpecifiedFields call, so the simulate argument alone decides
            // whether simulate is serialized.
            modifyOrderModel.simulateSpecified = simulate;
            var modifyOrderRequest = new ExistingOrderRequest { language = _localizationService.FoxLanguageID, sessionID = Constants.SESSION_FOR_DEMO, modifyOrderModel = modifyOrderModel };
            OrderResponse response;

            try
            {
                response = ServiceClient.modifyOrder(modifyOrderRequest);
                replyCode = response.replyCode;
            }
            catch
            {
                throw;
            }
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            // message is assigned before the success test, so the server text reaches the caller
            // for both OK and Fail results.
            message = response.replyMessage;
            if (response.replyCode == "C" || response.replyCode == "I" || "WP" == response.replyCode)
            {
                order.OrderNumber = response.orderNumber;
                order.OperationResult = OperationResult.OK;
                order.FeesAmount = response.orderFees.GetValueOrDefault();
                order.TradingAmount = response.orderTradeAmount.GetValueOrDefault();
                order.OrderAmount = response.orderAmount.GetValueOrDefault();
                order.VatAmount = response.ovatamount.GetValueOrDefault();
            }
            else
            {
                order.OperationResult = OperationResult.Fail;
            }
        }

        /// <summary>
        /// Get client contracts for a specific account number
        /// </summary>
        /// <param name="clientId">The Client ID</param>
        /// <param name="accountNumber">The portfolio account number</param>
        /// <param name="symbol">The symbol</param>
        /// <param name="message">The message recived after invoking the service</param>
        /// <returns></returns>
        public List<OrderContract> GetClientContracts(string clientId, string accountNumber, Symbol symbol, out string message)
        {
            // Returns the contracts that the client holds for one symbol and account. long.Parse
            // runs while the request is being built, so a non-numeric accountNumber throws
            // FormatException before any service call. symbol and symbol.Market must not be null.
            // Example: "1001" is sent as 1001 with accountNumberSpecified set.
            var orderContracts = new List<OrderContract>();
            var clientContractsRequest = new ClientContractsRequest
                                             {
                                                 language = _localizationService.FoxLanguageID,
                                                 sessionID = Constants.SESSION_FOR_DEMO,
                                                 productId = symbol.ID,
                                                 marketId = symbol.Market.ID,
                                                 clientId = clientId,
                                                 accountNumber = long.Parse(accountNumber),
                                                 accountNumberSpecified = true
                                             };
            ClientContractsResponse response;

            try
            {
                response = ServiceClient.getClientContracts(clientContractsRequest);
            }
            catch (Exception ex)
            {
                // The facade's handler runs first and the exception is then rethrown, so the
                // caller still sees the original failure.
                InfrastructureFacade.Instance.HandleException(ex);
                throw;
            }

            // The message is set before the code checks, but because it is an out parameter the
            // caller only reads it after a normal return.
            message = response.replyMessage;

            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            // A null contracts array yields an empty list. Each ContractModel becomes an
            // OrderContract that keeps only the contract number and the remaining quantity.
            if (response.contracts != null)
            foreach (ContractModel contractModel in response.contracts)
            {
                orderContracts.Add(new OrderContract() { ID = contractModel.contractNumber, RemainingQuantity = contractModel.remainingQuantity });
            }
            return orderContracts;
        }

        /// <summary>
        /// Get order details for a specific order with its number.
        /// </summary>
        /// <param name="clientId">The Client ID</param>
        /// <param name="orderNumber">The order number</param>
        /// <param name="password">The password used to authenticate.</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public OrderDetails GetOrderDetails(string clientId, string orderNumber, string password, out string message)
        {
            // The password is a plain string here. SetSpecifiedFields handles the request's
            // Specified flags before the call, and clientId is not part of the request.
            var request = new SimpleOrderRequest { language = _localizationService.FoxLanguageID, orderNumber = orderNumber, password = password, sessionID = Constants.SESSION_FOR_DEMO };
            ConnectorsHandlings.SetSpecifiedFields(request);
            OrderDetailsResponse response;
            OrderDetails orderDetails;

            try
            {
                response = ServiceClient.getOrderDetails(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                throw;
            }

            orderDetails = _container.Resolve<OrderDetails>();
            message = response.replyMessage;

            // Only "-1" and "nl"/"na" are rejected. Any other reply code goes on to mapping and is
            // reported as OK.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            // The mapped model replaces the instance resolved above and is what the method
            // returns, with OperationResult forced to OK.
            orderDetails = TradingCommunicationModuleMapper.MapToOrderDetails(response.orderDetailsModel);
            orderDetails.OperationResult = OperationResult.OK;
            return orderDetails;
        }

        /// <summary>
        /// Get order transactions on details for a specific order with its number.
        /// </summary>
        /// <param name="clientId">The Client ID</param>
        /// <param name="orderNumber">The order number</param>
        /// <param name="password">The password used to authenticate.</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public OrderTransactionDetails GetOrderTransactionDetails(string clientId, string orderNumber, SecureString password, out string message)
        {
            // Fetches an order together with its transactions. The SecureString password is
            // decrypted to text for the request, and the reply checks match GetOrderDetails.
            var request = new SimpleOrderRequest { language = _localizationService.FoxLanguageID, orderNumber = orderNumber, password = InfrastructureFacade.Instance.DecryptSecureString(password), sessionID = Constants.SESSION_FOR_DEMO };
            ConnectorsHandlings.SetSpecifiedFields(request);
            OrderTransactionDetailsResponse response;

            try
            {
                response = ServiceClient.getOrderTransactionDetails(request);
            }
            catch
            {
                throw;
            }
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            // message is assigned only after both error checks pass, so it is set only on the path
            // that returns normally.
            message = response.replyMessage;
            var orderDetails = _container.Resolve<OrderDetails>();
            // The ParameterOverride hands the freshly resolved OrderDetails to the constructor
            // parameter named "orderDetails" when the container builds OrderTransactionDetails.
            var orderTransactions = _container.Resolve<OrderTransactionDetails>(new ParameterOverride("orderDetails", orderDetails));
            // The mapped order replaces the constructor-supplied one. It has to be set before the
            // loop, because each transaction is mapped with this order's ClientID and Market.
            orderTransactions.OrderDetails = TradingCommunicationModuleMapper.MapToOrderDetails(response.orderTransactionModel.orderDetailsModel);
            // The null test sits in the loop condition, so a response without transaction models
            // leaves Transactions empty instead of throwing.
            for (int i = 0; response.orderTransactionModel.transactionModels != null && i < response.orderTransactionModel.transactionModels.Length; i++)
            {
                orderTransactions.Transactions.Add(TradingCommunicationModuleMapper.MapToTransaction(response.orderTransactionModel.transactionModels[i], orderTransactions.OrderDetails.ClientID, orderTransactions.OrderDetails.Market));
            }
            return orderTransactions;
        }

        /// <summary>
        /// Calculates Hit or Take quantity for a certain order
        /// </summary>
        /// <param name="calculateHitTakeQuantityCriteria"></param>
        /// <returns></returns>
        public HitTakeQuantity CalculateHitTakeAmount(CalculateHitTakeQuantityCriteria calculateHitTakeQuantityCriteria, out string message)
        {
            // Builds the hit/take request field by field, so that each optional numeric value gets
            // a matching Specified flag. Example: AccountNumber null sends no account, while
            // OrderAmount 5000 is sent with orderAmountSpecified true.
            var request = new CalculateHitTakeQuantityRequest();
            if (calculateHitTakeQuantityCriteria.AccountNumber != null)
            {
                request.accountNumber = calculateHitTakeQuantityCriteria.AccountNumber.Value;
                request.accountNumberSpecified = true;
            }
            else
            {
                request.accountNumberSpecified = false;
            }
            request.cashAccountNumber = calculateHitTakeQuantityCriteria.CashAccountNumber;
            request.clientID = calculateHitTakeQuantityCriteria.ClientID;
            request.custodianID = calculateHitTakeQuantityCriteria.CustodianID;
            request.language = _localizationService.FoxLanguageID;
            // Market must not be null. A non-empty ID is parsed with int.Parse, so "12" is sent as
            // 12 and "ABC" throws FormatException. An empty or null ID leaves marketID out of the
            // message.
            if (!string.IsNullOrEmpty(calculateHitTakeQuantityCriteria.Market.ID))
            {
                request.marketID = int.Parse(calculateHitTakeQuantityCriteria.Market.ID);
                request.marketIDSpecified = true;
            }
            else
            {
                request.marketIDSpecified = false;
            }
            if (calculateHitTakeQuantityCriteria.OrderAmount != null)
            {
                request.orderAmount = calculateHitTakeQuantityCriteria.OrderAmount.Value;
                request.orderAmountSpecified = true;
            }
            else
            {
                request.orderAmountSpecified = false;
            }
            // The order type goes over the wire as the decimal text of its GetHashCode value.
            request.orderType = calculateHitTakeQuantityCriteria.OrderType.GetHashCode().ToString();
            request.productID = calculateHitTakeQuantityCriteria.Symbol.ID;
            request.sessionID = Constants.SESSION_FOR_DEMO;
            CalculateHitTakeQuantityResponse response;

            try
            {
                response = ServiceClient.calculateHitTakeAmount(request);
            }
            catch
            {
                throw;
            }
            var hitTakeQuantity = new HitTakeQuantity();
            message = response.replyMessage;
            // The order of checks is "-1", then "0", then "nl"/"na". Any other code returns a
            // HitTakeQuantity with Fail and no copied values.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            if (response.replyCode == ReplyCodeZero)
            {
                hitTakeQuantity.OperationResult = OperationResult.OK;
                // PropertiesLoader.TransferProperties copies the server's calculated model into
                // the result, and only on reply "0".
                PropertiesLoader.TransferProperties(response.calculatedHitTakeQuantityModel, hitTakeQuantity);
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            else
            {
                hitTakeQuantity.OperationResult = OperationResult.Fail;
            }
            return hitTakeQuantity;
        }

        /// <summary>
        /// Calculate order amount
        /// </summary>
        /// <param name="orderCalculatorModel"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public OrderCalculatorModel OrderCalculating(OrderCalculatorModel orderCalculatorModel, out string message)
        {
            // Market ID, calculator type ID and portfolio ID are parsed while the request is being
            // built, so non-numeric values throw FormatException before any service call. Client,
            // Symbol, Market, Portfolio and OrderCalculatorType must all be non-null.
            var orderCalculatorRequest = new OrderCalculatorRequest
                                             {
                                                 language = _localizationService.FoxLanguageID,
                                                 sessionID = Constants.SESSION_FOR_DEMO,
                                                 orderAmount = orderCalculatorModel.OrderAmount,
                                                 price = orderCalculatorModel.Price,
                                                 marketID = int.Parse(orderCalculatorModel.Symbol.Market.ID),
                                                 productID = orderCalculatorModel.Symbol.ID,
                                                 calculatorType = int.Parse(orderCalculatorModel.OrderCalculatorType.ID),
                                                 clientID = orderCalculatorModel.Client.ID,
                                                 accountNumber = long.Parse(orderCalculatorModel.Portfolio.ID),
                                                 quantity = orderCalculatorModel.Quantity
                                             };
            CalculateHitTakeQuantityResponse response = null;
            ConnectorsHandlings.SetSpecifiedFields(orderCalculatorRequest);
            // Only TradingException is caught and handed to the facade, which leaves response
            // null. Other exceptions propagate. With a null response the input model is returned
            // unchanged and message is empty.
            try
            {
                response = ServiceClient.callOrderCalculator(orderCalculatorRequest);
            }
            catch (TradingException ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            if (response != null)
            {
                // This method alone also treats "e" as a security rejection, so "E" or "e" raise
                // WSSecurityException as well.
                if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode || response.replyCode.ToLower() == EReplyCode)
                {
                    message = response.replyMessage;
                    throw new WSSecurityException(response.replyMessage);
                }
                if (response.replyCode == ReplyCodeZero)
                {
                    // On "0" the calculated values overwrite the caller's model in place, and the
                    // same object is returned. A missing price becomes 0, and the other fields are
                    // copied as the response supplies them.
                    orderCalculatorModel.Quantity = response.calculatedHitTakeQuantityModel.quantity;
                    orderCalculatorModel.Fees = response.calculatedHitTakeQuantityModel.fees;
                    orderCalculatorModel.TradeAmount = response.calculatedHitTakeQuantityModel.tradingAmount;
                    orderCalculatorModel.Price = response.calculatedHitTakeQuantityModel.price.GetValueOrDefault();
                    orderCalculatorModel.OrderAmount = response.calculatedHitTakeQuantityModel.orderAmount;
                    orderCalculatorModel.VatAmount = response.calculatedHitTakeQuantityModel.vatAmount;
                    orderCalculatorModel.InVatAmount = response.calculatedHitTakeQuantityModel.inVatAmount;
                    orderCalculatorModel.OutVatAmount = response.calculatedHitTakeQuantityModel.outVatAmount;
                }
            }
            // Example: reply "0" gives an empty message, reply "3" gives the server's text, and a
            // null response also gives an empty message. For a code such as "3" the model comes
            // back unchanged.
            message = response != null && response.replyCode != ReplyCodeZero ? response.replyMessage : string.Empty;
            return orderCalculatorModel;
        }

        /// <summary>
        /// Place cross order.
        /// </summary>
        /// <param name="order">the cross order details</param>
        /// <param name="password">the confirmed password of the member</param>
        /// <param name="statusWarning">the status warning</param>
        /// <param name="message">the response message</param>
        /// <param name="replyCode">the reply code of the response</param>
        public void PlaceCrossOrder(CrossOrderDetails order, SecureString password, string statusWarning, out string message, out string replyCode)
        {          
            // Builds one request that carries both sides of a cross order. The two portfolio IDs
            // and MarketId are parsed, so non-numeric text throws before the call. The order type
            // is the fixed text "99". The expiry date is formatted with Constants.DateTimeFormat.
            var request = new CrossOrderRequest
                              {
                                  crossOrderModel = new CrossOrderModel
                                                        {
                                                            fromCashAccountNumber = order.FromClient.CashAccountId,
                                                            fromClientID = order.FromClient.ClientId,
                                                            fromCustodianID = order.FromClient.CustodianId,
                                                            fromAccountNumber = long.Parse(order.FromClient.PortfolioId),
                                                            toCashAccountNumber = order.ToClient.CashAccountId,
                                                            toClientID = order.ToClient.ClientId,
                                                            toCustodianID = order.ToClient.CustodianId,
                                                            toAccountNumber = long.Parse(order.ToClient.PortfolioId),
                                                            orderType = "99",
                                                            marketID = int.Parse(order.MarketId),
                                                            price = order.Price,
                                                            quantity = order.Quantity,
                                                            productID = order.SymbolId,
                                                            expiryDate = order.ExpiryDate.ToString(Constants.DateTimeFormat),
                                                            timeType = order.OrderPeriod,
                                                            statusWarning = statusWarning,
                                                            password = InfrastructureFacade.Instance.DecryptSecureString(password)
                                                        },
                                  sessionID = Constants.SESSION_FOR_DEMO,
                                  language = _localizationService.FoxLanguageID
                              };
            // Both the outer request and the nested cross-order model go through
            // SetSpecifiedFields, because the model is a separate generated type with its own
            // flags.
            ConnectorsHandlings.SetSpecifiedFields(request);
            ConnectorsHandlings.SetSpecifiedFields(request.crossOrderModel);
            // There is no try block, so transport and fault exceptions reach the caller unchanged.
            // replyCode is assigned before any reply check.
            OrderResponse response = ServiceClient.placeCrossOrder(request);         
            replyCode = response.replyCode;
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            // "C" or "I" fill both legs. The fields without a suffix take the first order's
            // number, fees, trade amount and order amount, and the fields ending in 2 take the
            // second's. Missing amounts become 0.
            if (response.replyCode == "C" || response.replyCode == "I")
            {
                message = response.replyMessage;
                order.OperationResult = OperationResult.OK;
                order.OrderNumber = response.orderNumber;
                order.OrderFees = response.orderFees.GetValueOrDefault();
                order.TradeAmount = response.orderTradeAmount.GetValueOrDefault();
                order.OrderAmount = response.orderAmount.GetValueOrDefault();
                order.OrderNumber2 = response.orderNumber2;
                order.OrderFees2 = response.orderFees2.GetValueOrDefault();
                order.TradeAmount2 = response.orderTradeAmount2.GetValueOrDefault();
                order.OrderAmount2 = response.orderAmount2.GetValueOrDefault();
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            else
            {
                message = response.replyMessage;
                // As in PlaceNewOrder, "WP" yields OK without copying numbers or amounts, and
                // every other code yields Fail.
                order.OperationResult = "WP" == response.replyCode ? OperationResult.OK : OperationResult.Fail;
            }
        }

        #endregion

        #region Order Monitor

        /// <summary>
        /// Gets Order monitor settings
        /// </summary>
        /// <param name="orderMonitorModel">Order monitor model</param>
        /// <param name="message">Response update message</param>
        /// <returns>List of order details</returns>
        public BindingList<OrderDetails> GetOrderMonitor(OrderMonitor orderMonitorModel, out string message)
        {            
            // The mapper turns the monitor filter into the service model, and SetSpecifiedFields
            // then sets its flags.
            var orderMonitorRequestModel = TradingCommunicationModuleMapper.MapToServiceOrderMonitorRequestModel(orderMonitorModel);
            ConnectorsHandlings.SetSpecifiedFields(orderMonitorRequestModel);
            // This runs after SetSpecifiedFields, so an account number of -1 always leaves
            // accountNumber out of the request, whatever flag that call set.
            if (orderMonitorRequestModel.accountNumber == -1)
            {
                orderMonitorRequestModel.accountNumberSpecified = false;
            }
            var orderMonitorRequest = new OrderMonitorRequest
                                          {
                                              language = _localizationService.FoxLanguageID,
                                              sessionID = Constants.SESSION_FOR_DEMO,
                                              orderMonitorRequestModel = orderMonitorRequestModel
                                          };            
            ConnectorsHandlings.SetSpecifiedFields(orderMonitorRequest);
            OrderMonitorResponse response;

            try
            {
                response = ServiceClient.getOrderMonitor(orderMonitorRequest);
            }
            catch
            {
                throw;
            }

            // "nl"/"na" are checked first. Every other code except "0", including "-1", then
            // raises TradingException, so a normal return always means success.
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                throw new TradingException(response.replyMessage);
            }
            message = response.replyMessage;
            var orderDetailModels = new BindingList<OrderDetails>();
            // A null orderMonitorModels array produces an empty BindingList. Otherwise each
            // monitor model is mapped to one OrderDetails, in the server's order.
            for (int i = 0; response.orderMonitorModels != null && i < response.orderMonitorModels.Length; i++)
            {
                orderDetailModels.Add(TradingCommunicationModuleMapper.MapToOrderDetails(response.orderMonitorModels[i]));
            }
            return orderDetailModels;
        }

        #endregion

        #region Order Statistics

        /// <summary>
        /// Get ExchangeRate
        /// </summary>
        /// <param name="fromCurrency"></param>
        /// <param name="toCurrency"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public decimal GetExchangeRate(string fromCurrency, string toCurrency, string sessionId, string lang, out string message)
        {
            // Unlike the other calls, the session ID and language come from the caller, not from
            // the constant and the localization service. No reply code is checked, message is
            // always empty, and a missing result returns 0.
            message = "";
            var response = ServiceClient.getExchangeRate(new ExchangeRateRequest() { fromCurrency = fromCurrency, toCurrency = toCurrency, sessionID = sessionId, language = lang });
            return response.result.GetValueOrDefault();
        }

        /// <summary>
        /// Gets the order statstics based on the specified criteria.
        /// </summary>
        /// <param name="accountNumber">Portfolio.</param>
        /// <param name="clientID">Account number.</param>
        /// <param name="createdBy">Account owned by.</param>
        /// <param name="executeType">Execute type.</param>
        /// <param name="fromDate">from date.</param>
        /// <param name="marketID">Market ID</param>
        /// <param name="orderStatusGroup">order status group</param>
        /// <param name="orderType">Order type.</param>
        /// <param name="productID">Product ID.</param>
        /// <param name="toDate">to date</param>
        /// <param name="allProducts">indicate that no product should be specified</param>
        /// <returns>List of order statstics.</returns>
        public List<OrderStatistics> GetOrderStatistics(long? accountNumber, int? marketID, string clientID, string createdBy, string executeType, DateTime? fromDate, string orderStatusGroup, string orderType, string productID, DateTime? toDate, bool allProducts)
        {
            // Null numeric filters are sent as -1 with their Specified flags forced true, so the
            // server always receives a value. Null dates are sent as empty strings. Example:
            // accountNumber null and marketID 5 send accountNumber -1 and marketID 5, and a null
            // toDate sends "".
            OrderStatisticsResponse orderStatisticsResponse = ServiceClient.getOrderStatistics(new OrderStatisticsRequest
                                                                                                   {
                                                                                                       language = _localizationService.FoxLanguageID,
                                                                                                       sessionID = Constants.SESSION_FOR_DEMO,
                                                                                                       orderStatisticsFilter = new OrderStatisticsFilter
                                                                                                                                   {
                                                                                                                                       accountNumber = accountNumber ?? -1L,
                                                                                                                                       accountNumberSpecified = true,
                                                                                                                                       marketID = marketID ?? -1,
                                                                                                                                       marketIDSpecified = true,
                                                                                                                                       clientID = clientID,
                                                                                                                                       createdBy = createdBy,
                                                                                                                                       fromDate = fromDate == null ? "" : fromDate.Value.ToString(Constants.DateTimeFormat),
                                                                                                                                       orderStatusGroup = orderStatusGroup,
                                                                                                                                       orderType = orderType,
                                                                                                                                       productID = productID,
                                                                                                                                       toDate = toDate == null ? "" : toDate.Value.ToString(Constants.DateTimeFormat),
                                                                                                                                       allProducts = allProducts,
                                                                                                                                       allProductsSpecified = true
                                                                                                                                   }
                                                                                                   });
            // The switch uses the lower-cased code. "0" builds the list. "-1" throws a plain
            // Exception, not TradingException. "nl"/"na" throw WSSecurityException. Any other code
            // returns null, so callers have to handle a null list.
            switch (orderStatisticsResponse.replyCode.ToLower())
            {
                case ReplyCodeZero:
                    List<OrderStatistics> orderStatisticsList = new List<OrderStatistics>();
                    // A null orderStatisticsModels array with reply "0" returns an empty list, not
                    // null.
                    if (orderStatisticsResponse.orderStatisticsModels != null)
                        foreach (OrderStatisticsModel orderStatisticsModel in orderStatisticsResponse.orderStatisticsModels)
                        {
                            OrderStatistics orderStatistics = new OrderStatistics
                            {
                                AverageBuyPrice = orderStatisticsModel.averagePriceBuy.GetValueOrDefault(),
                                AverageSellPrice = orderStatisticsModel.averagePriceSell.GetValueOrDefault(),
                                Comission = orderStatisticsModel.comission.GetValueOrDefault(),
                                Currency = (Currency)_tradingLookupsService.GetLookupItem<Currency>(orderStatisticsModel.currencyID ?? "", ""),
                                NetPositionActive = orderStatisticsModel.netPositionActive.GetValueOrDefault(),
                                NetPositionExecuted = orderStatisticsModel.netPositionExecuted.GetValueOrDefault(),
                                OrderCount = orderStatisticsModel.orderCount,
                                TotalBuyAmountActive = orderStatisticsModel.totalBuyAmountActive.GetValueOrDefault(),
                                TotalBuyAmountExecuted = orderStatisticsModel.totalBuyAmountExecuted.GetValueOrDefault(),
                                TotalBuyQuantityActive = orderStatisticsModel.totalBuyQuantityActive,
                                TotalBuyQuantityExecuted = orderStatisticsModel.totalBuyQuantityExecuted,
                                TotalSellAmountActive = orderStatisticsModel.totalSellAmountActive.GetValueOrDefault(),
                                TotalSellAmountExecuted = orderStatisticsModel.totalSellAmountExecuted.GetValueOrDefault(),
                                TotalSellQuantityActive = orderStatisticsModel.totalSellQuantityActive,
                                TotalSellQuantityExecuted = orderStatisticsModel.totalSellQuantityExecuted,
                                Symbol = _marketStructure.GetSymbol(orderStatisticsModel.productId, orderStatisticsModel.marketId)
                            };
                            orderStatisticsList.Add(orderStatistics);
                        }
                    return orderStatisticsList;
                case ReplyCodeMinusOne:
                    throw new Exception(orderStatisticsResponse.replyMessage);
                case NlReplycode:
                case NaReplyCode:
                    throw new WSSecurityException(orderStatisticsResponse.replyMessage);
                default:
                    return null;
            }
        }

        #endregion

        #region Suspended Orders

        /// <summary>
        /// Gets the list of suspended orders
        /// </summary>
        /// <param name="fromTransactionDate">Filter based on From Date</param>
        /// <param name="toTransactionDate">Filter based on To Date</param>
        /// <param name="marketId">Filter based on market ID</param>
        /// <param name="orderType">Filter based on Order Type</param>
        /// <param name="productId">Filter based on Symbol</param>
        /// <param name="queryLevel">Filter based on Query Level</param>
        /// <param name="replayMessage">Reply message received after calling the services</param>
        /// <returns></returns>
        public List<SuspendedOrder> GetSuspendedOrders(DateTime fromTransactionDate, DateTime toTransactionDate, string marketId, string orderType, string productId, string queryLevel, out string replayMessage)
        {
            // Lists suspended orders that match the filters. Both dates are formatted with
            // Constants.DateTimeFormat, and the other filters are passed through as strings.
            var suspendedOrders = new List<SuspendedOrder>();
            var suspendedOrdersRequest = new SuspendedOrdersRequest
                                             {
                                                 fromTransactionDate = fromTransactionDate.ToString(Constants.DateTimeFormat),
                                                 sessionID = Constants.SESSION_FOR_DEMO,
                                                 language = _localizationService.FoxLanguageID,
                                                 marketId = marketId,
                                                 orderType = orderType,
                                                 productId = productId,
                                                 queryLevel = queryLevel,
                                                 toTransactionDate = toTransactionDate.ToString(Constants.DateTimeFormat)
                                             };
            ConnectorsHandlings.SetSpecifiedFields(suspendedOrdersRequest);
            // No reply code is examined and there is no try block. Service exceptions propagate,
            // and security or error codes fall through to the null checks below.
            var suspendedOrdersResponse = ServiceClient.getSuspendedOrders(suspendedOrdersRequest);
            replayMessage = string.Empty;
            // A null response or a null suspendedOrdersModel array returns an empty list with an
            // empty message. The server message is read only when the array is present.
            if (suspendedOrdersResponse != null && suspendedOrdersResponse.suspendedOrdersModel != null)
            {
                replayMessage = suspendedOrdersResponse.replyMessage;
                // Null entries in the array are skipped. Each remaining entry is copied field by
                // field, and its status, type, transaction and broker IDs are resolved through the
                // lookups service.
                suspendedOrders.AddRange(from suspendedOrderModel in suspendedOrdersResponse.suspendedOrdersModel
                                         where suspendedOrderModel != null
                                         select new SuspendedOrder
                                         {
                                             AccountNumber = suspendedOrderModel.accountNumber,
                                             BankId = suspendedOrderModel.bankId,
                                             ClientArabicName = suspendedOrderModel.clientArabicName,
                                             ClientLatinName = suspendedOrderModel.clientLatinName,
                                             Comment = suspendedOrderModel.comment,
                                             IsSameDayOrder = suspendedOrderModel.sameDayOrder,
                                             MarketId = suspendedOrderModel.marketId,
                                             OrderAmont = suspendedOrderModel.orderAmount.GetValueOrDefault(),
                                             OrderDate = suspendedOrderModel.orderDate.GetValueOrDefault(),
                                             OrderBlockedAmount = suspendedOrderModel.orderBlockedAmount.GetValueOrDefault(),
                                             OrderNumber = suspendedOrderModel.orderNumber,
                                             OrderStatusId = suspendedOrderModel.orderStatus,
                                             OrderStatus = _tradingLookupsService.GetLookupItem<OrderStatus>(suspendedOrderModel.orderStatus, "") as OrderStatus,
                                             OrderTypeId = suspendedOrderModel.orderType,
                                             OrderType = _tradingLookupsService.GetLookupItem<OrderType>(suspendedOrderModel.orderType, "") as OrderType,
                                             CreatedById = suspendedOrderModel.createdBy,
                                             Broker = _tradingLookupsService.GetLookupItem<Broker>(suspendedOrderModel.createdBy, suspendedOrderModel.marketId),
                                             Price = suspendedOrderModel.price.GetValueOrDefault(),
                                             Quantity = suspendedOrderModel.quantity,
                                             SerialNumber = suspendedOrderModel.serialNumber,
                                             SymbolId = suspendedOrderModel.productId,
                                             Symbol = _marketStructure.GetSymbol(suspendedOrderModel.productId),
                                             TransactionDate = suspendedOrderModel.transactionDate.GetValueOrDefault(),
                                             TransactionStatusId = suspendedOrderModel.transactionStatus,
                                             TransactionStatus = _tradingLookupsService.GetLookupItem<TransactionStatus>(suspendedOrderModel.transactionStatus, "") as TransactionStatus,
                                             TransactionTypeId = suspendedOrderModel.transactionType,
                                             TransactionType = _tradingLookupsService.GetLookupItem<TransactionType>(suspendedOrderModel.transactionType, "") as TransactionType,
                                             ClientId = suspendedOrderModel.clientId
                                         });
            }

            return suspendedOrders;
        }

        /// <summary>
        /// Fill the suspended order models with missing information retrieved from the other systems
        /// </summary>
        /// <param name="order">The suspended order to fill</param>
        /// <returns></returns>
        public object FillSuspendedOrder(object order)
        {
            // Any argument that is not a SuspendedOrder, null included, returns null. Otherwise
            // the same instance is modified and returned.
            if (!(order is SuspendedOrder suspendedOrder)) return null;

            // Rebuilds every lookup-backed property from the IDs already stored on the order,
            // using the same lookup keys as GetSuspendedOrders. This restores the type, status,
            // broker and symbol objects on an order that carries only its IDs.
            suspendedOrder.TransactionType = _tradingLookupsService.GetLookupItem<TransactionType>(suspendedOrder.TransactionTypeId, "") as TransactionType;
            suspendedOrder.TransactionStatus = _tradingLookupsService.GetLookupItem<TransactionStatus>(suspendedOrder.TransactionStatusId, "") as TransactionStatus;
            suspendedOrder.OrderType = _tradingLookupsService.GetLookupItem<OrderType>(suspendedOrder.OrderTypeId, "") as OrderType;
            suspendedOrder.Broker = _tradingLookupsService.GetLookupItem<Broker>(suspendedOrder.CreatedById, suspendedOrder.MarketId) as Broker;
            suspendedOrder.Symbol = _marketStructure.GetSymbol(suspendedOrder.SymbolId);
            suspendedOrder.OrderStatus = _tradingLookupsService.GetLookupItem<OrderStatus>(suspendedOrder.OrderStatusId, "") as OrderStatus;
            return suspendedOrder;
        }

        /// <summary>
        /// Get the client position according to the parameters
        /// </summary>
        /// <param name="accountNumber">The account number</param>
        /// <param name="clientId">The client id</param>
        /// <param name="marketId">The market id</param>
        /// <param name="orderNumber">The order number</param>
        /// <param name="symbolId">The symbol id</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="replayMessage">Out the replay message from the service</param>
        /// <returns></returns>
        public ClientPosition GetClientPosition(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage)
        {
            // All identifiers are passed as strings, so nothing is parsed here and bad values are
            // left for the server to reject.
            var clientPositionRequest = new ClientPositionRequest
                                            {
                                                accountNumber = accountNumber,
                                                clientId = clientId,
                                                language = _localizationService.FoxLanguageID,
                                                marketId = marketId,
                                                orderNumber = orderNumber,
                                                productId = symbolId,
                                                serialNumber = serialNumber,
                                                sessionID = Constants.SESSION_FOR_DEMO
                                            };
            ConnectorsHandlings.SetSpecifiedFields(clientPositionRequest);
            // No reply code is checked, so a security or error reply still produces a
            // ClientPosition as long as the response object is present.
            ClientPositionResponse positionResponse = ServiceClient.checkApprovePosition(clientPositionRequest);
            replayMessage = string.Empty;
            // A null response returns null and leaves replayMessage empty.
            if (positionResponse != null)
            {
                replayMessage = positionResponse.replyMessage;
                var clientPosition = new ClientPosition
                {
                    CanApprove = positionResponse.approve,
                    CustodyTypeId = positionResponse.custodyType,
                    CustodianType = _tradingLookupsService.GetLookupItem<CustodianType>(positionResponse.custodyType, "") as CustodianType
                };
                // Balance is set only when the response carries a portfolio position, and missing
                // amounts become 0. Otherwise Balance keeps whatever ClientPosition initializes it
                // to.
                if (positionResponse.portfolioPosition != null)
                {
                    clientPosition.Balance = new PortfolioBalance
                    {
                        AccountLimit = positionResponse.portfolioPosition.accountLimit.GetValueOrDefault(),
                        AdjustedCashPosition = positionResponse.portfolioPosition.adjustedCashPosition.GetValueOrDefault(),
                        AdjustedMargin = positionResponse.portfolioPosition.adjustedMargin.GetValueOrDefault(),
                        BlockedAmount = positionResponse.portfolioPosition.blockedAmount.GetValueOrDefault(),
                        BuyAmountInTransit = positionResponse.portfolioPosition.buyAmountInTransit.GetValueOrDefault(),
                        ClearedBalance = positionResponse.portfolioPosition.clearedBalance.GetValueOrDefault(),
                        CoverageRatio = positionResponse.portfolioPosition.coverageRatio.GetValueOrDefault(),
                        HoldingValue = positionResponse.portfolioPosition.holdingValue.GetValueOrDefault(),
                        LinkStatus = positionResponse.portfolioPosition.linkStatus,
                        PurchasePower = positionResponse.portfolioPosition.purchasePower.GetValueOrDefault()
                    };
                }
                return clientPosition;
            }
            return null;
        }

        /// <summary>
        /// Approve a suspended order with the GoodFaith eligibility criteria
        /// </summary>
        /// <param name="accountNumber">The account number</param>
        /// <param name="clientId">The client id</param>
        /// <param name="marketId">The market id</param>
        /// <param name="orderNumber">The order number</param>
        /// <param name="symbolId">The symbol id</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="replayMessage">Out the replyMessage received from the service</param>
        /// <returns>Out the replycode attached to the received message</returns>
        public string ApproveSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage)
        {
            // Approves one suspended order. The raw reply code is returned without any
            // interpretation or exception, so the caller decides what success means.
            var approveSuspendedOrderRequest = new ApproveSuspendedOrderRequest
                                                  {
                                                      accountNumber = accountNumber,
                                                      clientId = clientId,
                                                      language = _localizationService.FoxLanguageID,
                                                      marketId = marketId,
                                                      orderNumber = orderNumber,
                                                      productId = symbolId,
                                                      serialNumber = serialNumber,
                                                      sessionID = Constants.SESSION_FOR_DEMO
                                                  };
            ConnectorsHandlings.SetSpecifiedFields(approveSuspendedOrderRequest);
            var approveSuspendedOrderResponse = ServiceClient.approveSuspendedOrder(approveSuspendedOrderRequest);
            replayMessage = approveSuspendedOrderResponse.replyMessage;
            return approveSuspendedOrderResponse.replyCode;
        }

        /// <summary>
        /// Reject a suspended order with the GoodFaith eligibility criteria
        /// </summary>
        /// <param name="accountNumber">The account number</param>
        /// <param name="clientId">The client id</param>
        /// <param name="marketId">The market id</param>
        /// <param name="orderNumber">The order number</param>
        /// <param name="symbolId">The symbol id</param>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="replayMessage">Out the replyMessage received from the service</param>
        /// <returns>Out the replycode attached to the received message</returns>
        public string RejectSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage)
        {
            // Builds the same request type as ApproveSuspendedOrder and sends it to the reject
            // operation instead. The raw reply code is returned in the same way.
            var approveSuspendedOrderRequest = new ApproveSuspendedOrderRequest
                                                  {
                                                      accountNumber = accountNumber,
                                                      clientId = clientId,
                                                      language = _localizationService.FoxLanguageID,
                                                      marketId = marketId,
                                                      orderNumber = orderNumber,
                                                      productId = symbolId,
                                                      serialNumber = serialNumber,
                                                      sessionID = Constants.SESSION_FOR_DEMO
                                                  };
            ConnectorsHandlings.SetSpecifiedFields(approveSuspendedOrderRequest);
            var approveSuspendedOrderResponse = ServiceClient.rejectSuspendedOrder(approveSuspendedOrderRequest);
            replayMessage = approveSuspendedOrderResponse.replyMessage;
            return approveSuspendedOrderResponse.replyCode;
        }

        #endregion

        #region GroupActions

        /// <summary>
        /// Apply group actions.
        /// </summary>
        /// <param name="supervisorUserName">The supervisor username.</param>
        /// <param name="supervisorPassword">The supervisor password.</param>
        /// <param name="password">The member password.</param>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="result">The operation result.</param>
        /// <param name="replyMessage">The reply message.</param>
        /// <returns>List of OrderModels.</returns>
        public List<GroupActionsOperationResult> ApplyGroupActions(string supervisorUserName, SecureString supervisorPassword, SecureString password, string actionType, string orderNumber, out OperationResult result, out string replyMessage)
        {
            // The orderNumber string goes to the service's orderNumbers field as it is. The
            // supervisor user name is upper-cased, so "ab" is sent as "AB", and a null name stays
            // null. Both passwords are decrypted to text.
            var applyGroupActionsRequest = new ApplyGroupActionsRequest
                                               {
                                                   language = _localizationService.FoxLanguageID,
                                                   sessionID = Constants.SESSION_FOR_DEMO,
                                                   actionType = actionType,
                                                   orderNumbers = orderNumber,
                                                   password = InfrastructureFacade.Instance.DecryptSecureString(password),
                                                   supervisorPassword = InfrastructureFacade.Instance.DecryptSecureString(supervisorPassword),
                                                   supervisorUserName = supervisorUserName != null ? supervisorUserName.ToUpper() : null
                                               };
            ConnectorsHandlings.SetSpecifiedFields(applyGroupActionsRequest);
            // result defaults to Fail and replyMessage to null. So, short of an exception, only a
            // "0" reply changes result, and in that case replyMessage stays null.
            result = OperationResult.Fail;
            replyMessage = null;

            var actionsResponse = ServiceClient.applyGroupActions(applyGroupActionsRequest);
            List<GroupActionsOperationResult> groupActionsOperationResults = new List<GroupActionsOperationResult>();
            // "0" gives OK plus one entry per server result. "nl"/"na" throw WSSecurityException.
            // Any other code records the message and throws TradingException.
            if (actionsResponse.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                {
                    // Each server result becomes one GroupActionsOperationResult pairing an order
                    // number with the server's message for it.
                    foreach (var operationResultModel in actionsResponse.operationResults)
                    {
                        var groupActionsOperationResult = new GroupActionsOperationResult
                        {
                            ActionResult = operationResultModel.replyMessage,
                            OrderNumber = operationResultModel.orderNumber
                        };
                        groupActionsOperationResults.Add(groupActionsOperationResult);
                    }
                }
            }
            else if (actionsResponse.replyCode.ToLower() == NlReplycode ||
                actionsResponse.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(actionsResponse.replyMessage);
            }
            else if (actionsResponse.replyCode != ReplyCodeZero)
            {
                replyMessage = actionsResponse.replyMessage;
                throw new TradingException(actionsResponse.replyMessage);
            }

            return groupActionsOperationResults;
        }
        /// <summary>
        /// Applies one price to every order in the orderNumbers string. The decimal price is
        /// converted to double for the request, and priceSpecified is set explicitly so the price
        /// is serialized. The reply handling matches ApplyGroupActions.
        /// </summary>
        public List<GroupActionsOperationResult> ModifyMultipleOrders(SecureString password, string orderNumber, decimal Price, out OperationResult result, out string replyMessage)
        {
            var modifyAllOrdersRequest = new ModifyAllOrdersRequest
            {
                language = _localizationService.FoxLanguageID,
                orderNumbers = orderNumber,
                password = InfrastructureFacade.Instance.DecryptSecureString(password),
                price = (double)Price,
                priceSpecified = true,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            // SetSpecifiedFields runs after the initializer, so any flag it changes overrides the
            // values set above.
            ConnectorsHandlings.SetSpecifiedFields(modifyAllOrdersRequest);
            result = OperationResult.Fail;
            replyMessage = null;

            var actionsResponse = ServiceClient.modifyMultipleOrders(modifyAllOrdersRequest);
            List<GroupActionsOperationResult> groupActionsOperationResults = new List<GroupActionsOperationResult>();
            if (actionsResponse.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                {
                    foreach (var operationResultModel in actionsResponse.operationResults)
                    {
                        var groupActionsOperationResult = new GroupActionsOperationResult
                        {
                            ActionResult = operationResultModel.replyMessage,
                            OrderNumber = operationResultModel.orderNumber
                        };
                        groupActionsOperationResults.Add(groupActionsOperationResult);
                    }
                }
            }
            else if (actionsResponse.replyCode.ToLower() == NlReplycode ||
                actionsResponse.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(actionsResponse.replyMessage);
            }
            else if (actionsResponse.replyCode != ReplyCodeZero)
            {
                replyMessage = actionsResponse.replyMessage;
                throw new TradingException(actionsResponse.replyMessage);
            }

            return groupActionsOperationResults;
        }

        /// <summary>
        /// Approve / Reject orders group actions.
        /// </summary>
        /// <param name="actionType">Type of the Approve / Reject orders group action.</param>
        /// <param name="suspendedOrders">List of suspended orders.</param>
        /// <param name="replyMessage">The reply message.</param>
        /// <param name="result">The operation result.</param>
        /// <returns>List of GroupActionsOperationResults.</returns>
        public List<GroupActionsOperationResult> ApproveRejectGroupOrders(string actionType, List<SuspendedOrder> suspendedOrders, out string replyMessage, out OperationResult result)
        {
            // The out values are set first, so replyMessage stays null and result stays Fail
            // unless the reply branches below change them.
            replyMessage = null;
            result = OperationResult.Fail;

            // The mapper converts the whole suspended-order list into the service's approve/reject
            // models, and actionType chooses between approving and rejecting.
            var request = new ApproveRejectGroupOrdersRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                actinType = actionType,
                approveRejectedOrders = TradingCommunicationModuleMapper.MapToServiceApproveResjectOrdersModel(suspendedOrders)
            };
            ConnectorsHandlings.SetSpecifiedFields(request);

            GroupActionsResponse response;
            // Only TradingException is caught, and it is rethrown as a new TradingException with
            // the same message. All other exceptions pass through unchanged.
            try
            {
                response = ServiceClient.approveRejectGroupOrders(request);
            }
            catch (TradingException tradingException)
            {
                throw new TradingException(tradingException.Message);
            }
            var groupActionsOperationResults = new List<GroupActionsOperationResult>();

            // The branches match ApplyGroupActions: "0" gives OK and the per-order results,
            // "nl"/"na" give a security exception, and anything else gives TradingException.
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                {
                    foreach (var operationResultModel in response.operationResults)
                    {
                        var groupActionsOperationResult = new GroupActionsOperationResult
                        {
                            OrderNumber = operationResultModel.orderNumber,
                            ActionResult = operationResultModel.replyMessage
                        };
                        groupActionsOperationResults.Add(groupActionsOperationResult);
                    }
                }
            }
            else if (response.replyCode.ToLower() == NlReplycode ||
                response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != ReplyCodeZero)
            {
                replyMessage = response.replyMessage;
                throw new TradingException(response.replyMessage);
            }

            return groupActionsOperationResults;
        }

        #endregion
        #region Basket Orders
        /// <summary>
        /// Gets saved basket orders
        /// </summary>
        /// <param name="savedOrderModel"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public BindingList<OrderDetails> GetSavedOrders(OrderMonitor savedOrderModel, out string message)
        {
            // Uses the saved-orders mapping and the basket client's own request types instead of
            // the order service's, but handles account -1 the same way as GetOrderMonitor.
            var orderMonitorRequestModel = TradingCommunicationModuleMapper.MapToServiceSavedOrdersRequestModel(savedOrderModel);
            ConnectorsHandlings.SetSpecifiedFields(orderMonitorRequestModel);
            // Runs after SetSpecifiedFields, so -1 always leaves the account out of the
            // saved-orders filter.
            if (orderMonitorRequestModel.accountNumber == -1)
            {
                orderMonitorRequestModel.accountNumberSpecified = false;
            }
            var orderMonitorRequest = new BasketService.OrderMonitorRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                orderMonitorRequestModel = orderMonitorRequestModel
            };
            ConnectorsHandlings.SetSpecifiedFields(orderMonitorRequest);

            message = null;
            BasketService.BasketOrderMonitorResponse response;
            try
            {
                response = BasketOrderService.getSavedOrders(orderMonitorRequest);
            }
            catch
            {
                throw;
            }

            // On "0" each basket monitor model is mapped with MapToBasketOrderDetails. A null
            // array returns an empty list, and message carries the server text.
            if (response.replyCode == ReplyCodeZero)
            {
                message = response.replyMessage;
                var orderDetailModels = new BindingList<OrderDetails>();
                for (int i = 0; response.basketOrderMonitorModels != null && i < response.basketOrderMonitorModels.Length; i++)
                {
                    orderDetailModels.Add(TradingCommunicationModuleMapper.MapToBasketOrderDetails(response.basketOrderMonitorModels[i]));
                }
                return orderDetailModels;
            }
            // The security and error branches set message before throwing.
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                throw new WSSecurityException(response.replyMessage);
            }
            if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                throw new TradingException(response.replyMessage);
            }


            return null;
        }

        /// <summary>
        /// Method to delete saved orders
        /// </summary>
        /// <param name="savedOrdersIDs"></param>
        /// <param name="message"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public OperationResult DeleteSavedOrders(string savedOrdersIDs, out string message, out OperationResult result)
        {
            // The saved-order IDs go over in one string field. This request is not passed through
            // SetSpecifiedFields.
            var deleteOrderRequest = new BasketService.DeletSavedOrderRequest
                                         {
                                             language = _localizationService.FoxLanguageID,
                                             sessionID = Constants.SESSION_FOR_DEMO,
                                             savedOrdersNumbers = savedOrdersIDs
                                         };

            message = "";
            result = OperationResult.Fail;
            BasketService.BaseResponse response;

            try
            {
                response = BasketOrderService.deletSavedOrders(deleteOrderRequest);
            }
            catch (Exception)
            {
                throw;
            }

            // "0" gives OK with the server message. "nl"/"na" throw WSSecurityException, and every
            // other code throws TradingException, so a normal return always reports OK through
            // both the return value and result.
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                message = response.replyMessage;
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != (ReplyCodeZero))
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new TradingException(response.replyMessage);
            }

            return result;
        }

        /// <summary>
        /// Method to submit saved orders
        /// </summary>
        /// <param name="savedOrdersIDs"></param>
        /// <param name="ignoreAllWarnings"></param>
        /// <param name="isSimulate"></param>
        /// <param name="password"></param>
        /// <param name="message"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public List<LiquidationOrdersModel> SubmitSavedOrders(string savedOrdersIDs, bool ignoreAllWarnings, bool isSimulate, SecureString password,
                                                       out string message, out OperationResult result)
        {
            // Submits saved basket orders for execution. ignoreAllWarnings and simulate are sent
            // as booleans next to the decrypted password, and SetSpecifiedFields handles their
            // flags.
            var submitOrdersRequest = new BasketService.SumbitSavedOrdersRequest
                                          {
                                              language = _localizationService.FoxLanguageID,
                                              sessionID = Constants.SESSION_FOR_DEMO,
                                              savedOrdersNumbers = savedOrdersIDs,
                                              ignoreAllWarnings = ignoreAllWarnings,
                                              simulate = isSimulate,
                                              password = InfrastructureFacade.Instance.DecryptSecureString(password)
                                          };
            ConnectorsHandlings.SetSpecifiedFields(submitOrdersRequest);
            result = OperationResult.Fail;
            message = null;
            BasketService.SumbitSavedOrdersResponse response;
            // Any exception from the call, fault or transport, is rethrown as a TradingException
            // that keeps only its message, so callers see one exception type here.
            try
            {
                response = BasketOrderService.sumbitSavedOrders(submitOrdersRequest);
            }
            catch (Exception ex)
            {
                throw new TradingException(ex.Message);
            }
            List<LiquidationOrdersModel> orderList = new List<LiquidationOrdersModel>();
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                message = response.replyMessage;
                // A "0" reply without confirmation models returns an empty list while result is
                // still OK.
                if (response.savedOrderProcessConfirmationModel != null)
                {
                    foreach (
                        VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService.SavedOrderProcessConfirmationModel savedOrderProcessConfirmationModel in response.savedOrderProcessConfirmationModel)
                    {
                        // Each confirmation pairs the saved order number with the live order
                        // number and status it produced. The symbol is resolved from the symbol
                        // and market IDs.
                        var liquidationOrdersModel = new LiquidationOrdersModel
                        {
                            BasketOrderNumber = savedOrderProcessConfirmationModel.savedOrderNumber,
                            OrderNumber = savedOrderProcessConfirmationModel.orderNumber,
                            Symbol =
                                _marketStructure.GetSymbol(savedOrderProcessConfirmationModel.symbolID,
                                                                savedOrderProcessConfirmationModel.marketID),
                            OrderStatus = savedOrderProcessConfirmationModel.status
                        };
                        orderList.Add(liquidationOrdersModel);
                    }
                }
            }
            else if (response.replyCode.ToLower() == NlReplycode ||
                     response.replyCode.ToLower() == NaReplyCode)
            {                
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                throw new TradingException(response.replyMessage);
            }
            return orderList;
        }

        /// <summary>
        /// Method to modify Basket Orders
        /// </summary>
        /// <param name="orderDetails"></param>
        /// <param name="password"></param>
        /// <param name="message"></param>
        /// <param name="result"></param>
        public void ModifyBasketOrders(OrderDetails orderDetails, SecureString password,  out string message, out OperationResult result, string orderReplyCode = null, string orderReplyMessage = null)
        {
            // The basket model is built from the order and password. The order's amount, fees and
            // trade amount are copied onto the request. Optional orderReplyCode and
            // orderReplyMessage default to null and are sent as given.
            var modifyOrderRequest = new BasketService.ModifyOrderRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                modifyOrderModel = TradingCommunicationModuleMapper.MapToServiceBasketOrderModel(orderDetails, password), 
                basketOrderNumber = orderDetails.BasketOrderNumber,
                orderAmount = orderDetails.OrderAmount,
                orderFees = orderDetails.FeesAmount,
                orderTradeAmount = orderDetails.TradingAmount,

                orderReplyCode = orderReplyCode,
                orderReplyMessage = orderReplyMessage
            };
            // The outer request and the nested model are separate generated types, so each gets
            // its own SetSpecifiedFields pass.
            ConnectorsHandlings.SetSpecifiedFields(modifyOrderRequest);
            ConnectorsHandlings.SetSpecifiedFields(modifyOrderRequest.modifyOrderModel);
            message = "";
            result = OperationResult.Fail;
            BasketService.OrderResponse response;
            // As in SubmitSavedOrders, every call exception is wrapped in TradingException
            // carrying the original message.
            try
            {
                response = BasketOrderService.modifyBasketOrder(modifyOrderRequest);
            }
            catch (Exception ex)
            {
                throw new TradingException(ex.Message);
            }

            // "0" sets OK and the server message. "nl"/"na" and every other code set message and
            // Fail and then throw, so a normal return always means OK.
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                message = response.replyMessage;
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new TradingException(response.replyMessage);
            }
        }

        /// <summary>
        /// Method to save orders to basket
        /// </summary>
        /// <param name="order"></param>
        /// <param name="password"></param>
        /// <param name="message"></param>
        /// <param name="result"></param>
        public void SaveToBasket(OrderDetails order, SecureString password, out string message, out OperationResult result)
        {
            // Saves an order to the basket without placing it. Only the nested order model goes
            // through SetSpecifiedFields, and the outer request keeps the values set in its
            // initializer.
            var placeOrderRequest = new BasketService.OrderRequest { placeOrderModel = TradingCommunicationModuleMapper.MapToServiceBasketOrderModel(order, password), language = _localizationService.FoxLanguageID, sessionID = Constants.SESSION_FOR_DEMO };
            ConnectorsHandlings.SetSpecifiedFields(placeOrderRequest.placeOrderModel);
            message = "";
            result = OperationResult.Fail;
            BasketService.OrderResponse response;
            // Call exceptions are wrapped in TradingException with the original message, the same
            // as the other basket writes.
            try
            {
                response = BasketOrderService.saveToBasket(placeOrderRequest);
            }
            catch (Exception ex)
            {
                throw new TradingException(ex.Message);
            }

            // Same three-way rule as ModifyBasketOrders: "0" returns with OK, "nl"/"na" throw
            // WSSecurityException, and any other code throws TradingException after setting
            // message.
            if (response.replyCode == ReplyCodeZero)
            {
                result = OperationResult.OK;
                message = response.replyMessage;
            }
            else if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new WSSecurityException(response.replyMessage);
            }
            else if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                result = OperationResult.Fail;
                throw new TradingException(response.replyMessage);
            }
        }
        #endregion
        #endregion
    }
}
