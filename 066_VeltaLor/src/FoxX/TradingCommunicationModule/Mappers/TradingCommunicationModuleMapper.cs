/*
 * Converts between the trading client's view models and the generated service-reference models, in
 * both directions. Inbound methods build OrderDetails, Transaction, Portfolio, Client and
 * SubscriptionDetails objects from service payloads, turning raw codes into lookup items, markets,
 * symbols, custodians and cash accounts through the injected services. Outbound methods flatten
 * view models back into request models: they write lookup IDs, parse account and market numbers to
 * long and int, and format dates as text. The Unity container creates container-managed models,
 * sometimes with constructor parameter overrides, and is also passed to Portfolio constructors.
 * Portfolio and client mapping is nested: a portfolio maps its holdings, which map custodian
 * holdings, and a client maps portfolios, which map cash accounts, market accounts and custodians.
 * The class keeps no state beyond its readonly injected services, so its methods can be called in
 * any order.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using VeltaLor.FoxX.ClientServicesInfrastructure.Models;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference;
using VeltaLor.FoxX.TradingCommunicationModule.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using BrokerLookUp = VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker;
using OrderServiceReferenceModel = VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;
using PortfolioService = VeltaLor.FoxX.TradingCommunicationModule.PortfolioService;

namespace VeltaLor.FoxX.TradingCommunicationModule.Mappers
{
    /// <summary>
    /// Holds no mutable fields, and each method builds and returns a fresh target object. Lookup,
    /// market, custodian and cash-account objects obtained from the services are stored by
    /// reference, and several mappers write their ID.
    /// </summary>
    public class TradingCommunicationModuleMapper
    {
        /// <summary>
        /// Creates container-managed models such as OrderDetails, Transaction, Portfolio and
        /// Client, and is handed to the Portfolio constructor wherever a portfolio is built
        /// directly.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolves markets, symbols and currencies from identifiers. Market and currency results
        /// are null-checked before their ID is written; symbols are stored as returned.
        /// </summary>
        private readonly IMarketStructure _marketStructure;
        /// <summary>
        /// Turns raw codes into typed lookup items. The second argument is a market ID as text, or
        /// an empty string for lookups made without a market key.
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;
        /// <summary>
        /// Supplies a client's cash account, custodian and portfolio by ID; every call in this
        /// class passes false as the third argument.
        /// </summary>
        private readonly ITradingService _tradingService;

        /// <summary>
        /// Dependencies are stored as given with no null checks, so a missing service only fails
        /// when a mapping method first uses it.
        /// </summary>
        public TradingCommunicationModuleMapper(IUnityContainer container,
            IMarketStructure marketStructure,
            ILookupsService lookupsService,
            ITradingService tradingService)
        {
            _container = container;
            _marketStructure = marketStructure;
            _tradingLookupsService = lookupsService;
            _tradingService = tradingService;
        }

        #region Map To Models

        /// <summary>
        /// Builds a full OrderDetails from an order-details payload. Unlike the monitor overload,
        /// it fetches the real portfolio, cash account and custodian from the trading service
        /// instead of building a Portfolio from the payload's narrative text.
        /// </summary>
        public OrderDetails MapToOrderDetails(OrderServiceReferenceModel.OrderDetailsModel orderDetailModel)
        {
            // Resolved through the container rather than constructed with new, so Unity supplies
            // any dependencies that OrderDetails declares.
            var orderDetails = _container.Resolve<OrderDetails>();
            orderDetails.OrderDate = orderDetailModel.orderDate;
            orderDetails.AccountArabicNarrative = orderDetailModel.accountArabicNarrative;
            orderDetails.AccountEnglishNarrative = orderDetailModel.accountEnglishNarrative;
            // The cash account may come back null, but CashAccountId is still set from the raw
            // number, so the number is kept even when the account cannot be found.
            orderDetails.CashAccount = _tradingService.GetCacheAccount(orderDetailModel.clientID, orderDetailModel.cashAccountNumber, false);
            orderDetails.CashAccountId = orderDetailModel.cashAccountNumber;
            // Writing the payload's number onto the returned object keeps its ID equal to what the
            // server sent.
            if (orderDetails.CashAccount != null) orderDetails.CashAccount.ID = orderDetailModel.cashAccountNumber;
            orderDetails.BankID = orderDetailModel.bankID;
            orderDetails.ClientID = orderDetailModel.clientID;
            orderDetails.ContractNumber = orderDetailModel.contractNumber;
            // The result is null when the service finds nothing; the ID is then never written,
            // because only a non-null custodian receives it.
            orderDetails.Custodian = _tradingService.GetCustodianByID(orderDetailModel.clientID, orderDetailModel.custodianID, false);
            if (orderDetails.Custodian != null) orderDetails.Custodian.ID = orderDetailModel.custodianID;
            orderDetails.DiscVolume = orderDetailModel.discVolume;
            orderDetails.ExecutedQuantity = orderDetailModel.executedQuantity;
            // The slashes are quoted, so the separator stays a literal slash under any culture;
            // the null provider means the current culture. If the text is null or does not match
            // the format, TryParseExact returns false and expiryDate holds DateTime.MinValue,
            // which is assigned unchanged with no error raised.
            DateTime.TryParseExact(orderDetailModel.expiryDate, "dd'/'MM'/'yyyy HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out DateTime expiryDate);
            orderDetails.ExpiryDate = expiryDate;
            // The lookup result is cast directly. A missing item gives null, which skips the ID
            // write below; an item of another type would throw InvalidCastException.
            orderDetails.FillTerm = (OrderFillTerm)_tradingLookupsService.GetLookupItem<OrderFillTerm>(orderDetailModel.fillTerm, orderDetailModel.marketID.ToString());
            if (orderDetails.FillTerm != null)
                orderDetails.FillTerm.ID = orderDetailModel.fillTerm;
            orderDetails.OrderOriginatorId = (OrderOriginatorDomainLookup)_tradingLookupsService.GetLookupItem<OrderOriginatorDomainLookup>(orderDetailModel.orderOriginator, orderDetailModel.marketID.ToString());
            if (orderDetails.OrderOriginatorId != null)
                orderDetails.OrderOriginatorId.ID = orderDetailModel.orderOriginator;

            // The market is resolved from the integer ID, and its ID is written back as text. The
            // outbound mappers later read that text with int.Parse to restore the service's
            // integer marketID.
            orderDetails.Market = _marketStructure.GetMarketByID(orderDetailModel.marketID);
            if (orderDetails.Market != null)
                orderDetails.Market.ID = orderDetailModel.marketID.ToString();
            orderDetails.MarketOrderNumber = orderDetailModel.marketOrderNumber;
            orderDetails.MinQuantity = orderDetailModel.minQuantity;
            orderDetails.OrderNumber = orderDetailModel.orderNumber;
            orderDetails.OrderStatus = (OrderStatus)_tradingLookupsService.GetLookupItem<OrderStatus>(orderDetailModel.orderStatus, orderDetailModel.marketID.ToString());
            // Unlike the other lookups in this method, TransactionType is keyed by
            // lastTransactionType with an empty market key, and its ID is not overwritten
            // afterwards.
            orderDetails.TransactionType = (TransactionType)_tradingLookupsService.GetLookupItem<TransactionType>(orderDetailModel.lastTransactionType, "");
            if (orderDetails.OrderStatus != null)
                orderDetails.OrderStatus.ID = orderDetailModel.orderStatus;
            orderDetails.OrderType = (OrderType)_tradingLookupsService.GetLookupItem<OrderType>(orderDetailModel.orderType, orderDetailModel.marketID.ToString());
            if (orderDetails.OrderType != null)
                orderDetails.OrderType.ID = orderDetailModel.orderType;
            orderDetails.Price = orderDetailModel.price;
            // The symbol is stored as returned. If it is null, productID is left out when the
            // order is mapped back by MapToServiceModifyOrderModel.
            orderDetails.Symbol = _marketStructure.GetSymbol(orderDetailModel.productID, orderDetailModel.marketID.ToString());
            orderDetails.Quantity = orderDetailModel.quantity;
            orderDetails.RemainingQuantity = orderDetailModel.remainingQuantity;
            orderDetails.StopLossDirection = (StopLossDirection)_tradingLookupsService.GetLookupItem<StopLossDirection>(orderDetailModel.stopLossDirection, orderDetailModel.marketID.ToString());
            orderDetails.TicketNumber = orderDetailModel.ticketNumber;
            orderDetails.TriggerPrice = orderDetailModel.triggerPrice.ConvertToDecimal();
            orderDetails.StopLossOrderField = (StopLossOrderField)_tradingLookupsService.GetLookupItem<StopLossOrderField>(orderDetailModel.triggerPriceType, orderDetailModel.marketID.ToString());
            // The numeric account number is stored back as a string so that the outbound mappers
            // can long.Parse it. For example, account 70045 becomes "70045" here and returns as
            // 70045L in a modify request.
            orderDetails.Portfolio = _tradingService.GetPortfolioByID(orderDetailModel.clientID, orderDetailModel.accountNumber, false);
            if (orderDetails.Portfolio != null) orderDetails.Portfolio.ID = orderDetailModel.accountNumber.ToString();
            // Uses the non-generic GetLookupItem overload with the type that the new OrderDetails
            // exposes as OrderPeriodType, so OrderDetails decides which period lookup type is
            // used.
            orderDetails.TimeToInforce = (TradingLookupsInfrastructure.Models.OrderPeriod)_tradingLookupsService.GetLookupItem(orderDetails.OrderPeriodType, orderDetailModel.timeToInforce, orderDetailModel.marketID.ToString());
            orderDetails.SameDayFlag = orderDetailModel.sameDayFlag;
            orderDetails.FeesAmount = orderDetailModel.feesAmount.ConvertToDecimal();
            orderDetails.VatAmount = orderDetailModel.TVatAmount.ConvertToDecimal();
            orderDetails.TradingAmount = orderDetailModel.tradingAmount.ConvertToDecimal();
            orderDetails.OrderAmount = orderDetailModel.orderAmount.ConvertToDecimal();
            orderDetails.ExecutedAmount = orderDetailModel.executedAmount.ConvertToDecimal();
            orderDetails.AverageExecutionPrice = orderDetailModel.averageExecutionPrice.ConvertToDecimal();
            orderDetails.LastRejectionReason = orderDetailModel.lastRejectionReason;

            return orderDetails;
        }

        /// <summary>
        /// Builds an OrderDetails for monitor listings. It uses new instead of the container, fills
        /// the client names, broker and last execution date, and builds the portfolio from the row
        /// instead of calling the trading service.
        /// </summary>
        public OrderDetails MapToOrderDetails(OrderServiceReferenceModel.OrderMonitorModel orderMonitorModel)
        {
            // DisablePropertyChanged is set to true in the initializer and back to false just
            // before return, so it brackets the whole population of the object.
            var orderDetails = new OrderDetails
            {
                ArabicClientName = orderMonitorModel.arabicClientName,
                CreatedByID = orderMonitorModel.createdByID,
                Broker = _tradingLookupsService.GetLookupItem<BrokerLookUp>(orderMonitorModel.createdByID, orderMonitorModel.marketID.ToString()),
                LatinClientName = orderMonitorModel.latinClientName,
                OrderDate = orderMonitorModel.orderDate,
                TransactionType = (TransactionType)_tradingLookupsService.GetLookupItem<TransactionType>(orderMonitorModel.transactionType, orderMonitorModel.marketID.ToString()),
                AccountArabicNarrative = orderMonitorModel.accountArabicNarrative,
                AccountEnglishNarrative = orderMonitorModel.accountEnglishNarrative,
                BankID = orderMonitorModel.bankID,
                ClientID = orderMonitorModel.clientID,
                ContractNumber = orderMonitorModel.contractNumber,
                DiscVolume = orderMonitorModel.discVolume,
                ExecutedQuantity = orderMonitorModel.executedQuantity,
                DisablePropertyChanged = true,
                LastExecutionDate = orderMonitorModel.lastExecutionDate
            };
            // Same fixed-format parse as the details overload; a null or non-matching expiryDate
            // becomes DateTime.MinValue.
            DateTime.TryParseExact(orderMonitorModel.expiryDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out DateTime expiryDate);
            orderDetails.ExpiryDate = expiryDate;
            orderDetails.FillTerm = (OrderFillTerm)_tradingLookupsService.GetLookupItem<OrderFillTerm>(orderMonitorModel.fillTerm, orderMonitorModel.marketID.ToString());
            if (orderDetails.FillTerm != null)
                orderDetails.FillTerm.ID = orderMonitorModel.fillTerm;
            orderDetails.Market = _marketStructure.GetMarketByID(orderMonitorModel.marketID);
            if (orderDetails.Market != null)
                orderDetails.Market.ID = orderMonitorModel.marketID.ToString();
            orderDetails.MarketOrderNumber = orderMonitorModel.marketOrderNumber;
            orderDetails.MinQuantity = orderMonitorModel.minQuantity;
            orderDetails.OrderNumber = orderMonitorModel.orderNumber;
            orderDetails.OrderStatus = (OrderStatus)_tradingLookupsService.GetLookupItem<OrderStatus>(orderMonitorModel.orderStatus, orderMonitorModel.marketID.ToString());
            if (orderDetails.OrderStatus != null)
                orderDetails.OrderStatus.ID = orderMonitorModel.orderStatus;
            orderDetails.OrderType = (OrderType)_tradingLookupsService.GetLookupItem<OrderType>(orderMonitorModel.orderType, orderMonitorModel.marketID.ToString());
            if (orderDetails.OrderType != null)
                orderDetails.OrderType.ID = orderMonitorModel.orderType;
            orderDetails.Price = orderMonitorModel.price;
            orderDetails.Symbol = _marketStructure.GetSymbol(orderMonitorModel.productID, orderMonitorModel.marketID.ToString());
            orderDetails.Quantity = orderMonitorModel.quantity;
            orderDetails.RemainingQuantity = orderMonitorModel.remainingQuantity;
            orderDetails.StopLossDirection = (StopLossDirection)_tradingLookupsService.GetLookupItem<StopLossDirection>(orderMonitorModel.stopLossDirection, orderMonitorModel.marketID.ToString());
            orderDetails.TicketNumber = orderMonitorModel.ticketNumber;
            orderDetails.TriggerPrice = orderMonitorModel.triggerPrice.ConvertToDecimal();
            orderDetails.StopLossOrderField = (StopLossOrderField)_tradingLookupsService.GetLookupItem<StopLossOrderField>(orderMonitorModel.triggerPriceType, orderMonitorModel.marketID.ToString());
            // The portfolio comes only from the row: ID and client here, names and Status from
            // protfolioStatus below. No service call is made for it.
            orderDetails.Portfolio = new Portfolio(_container) { ID = orderMonitorModel.accountNumber.ToString(), ClientId = orderMonitorModel.clientID };
            // Short and full names both take the account narrative, because the row carries one
            // text per language.
            orderDetails.Portfolio.ArabicShortName = orderDetails.Portfolio.ArabicFullName = orderMonitorModel.accountArabicNarrative;
            orderDetails.Portfolio.EnglishShortName = orderDetails.Portfolio.EnglishFullName = orderMonitorModel.accountEnglishNarrative;
            orderDetails.Portfolio.ID = orderMonitorModel.accountNumber.ToString();
            orderDetails.Portfolio.Status = orderMonitorModel.protfolioStatus;
            orderDetails.TimeToInforce = (TradingLookupsInfrastructure.Models.OrderPeriod)_tradingLookupsService.GetLookupItem(
                orderDetails.OrderPeriodType,
                orderMonitorModel.timeToInforce,
                orderMonitorModel.marketID.ToString());
            orderDetails.SameDayFlag = orderMonitorModel.sameDayFlag;
            // Cleared last, after every field above has been assigned.
            orderDetails.DisablePropertyChanged = false;
            return orderDetails;
        }

        /// <summary>
        /// Maps a saved basket order row. The cash account and custodian are fetched from the
        /// trading service as in the details overload, but the portfolio is built from the row's
        /// account names. Order number, order status, executed and remaining quantities are not
        /// set.
        /// </summary>
        public OrderDetails MapToBasketOrderDetails(BasketOrderService.BasketOrderMonitorModel savedOrdersModel)
        {
            var orderDetails = new OrderDetails
            {
                BasketOrderNumber = savedOrdersModel.basketOrderNumber,
                ArabicClientName = savedOrdersModel.clientArabicName,
                LatinClientName = savedOrdersModel.clientEnglishName,
                ClientID = savedOrdersModel.clientID,
                ContractNumber = savedOrdersModel.contractNumber,
                DiscVolume = savedOrdersModel.discVolume,
                BrokerComments = savedOrdersModel.brokerComments,
                Suspended = savedOrdersModel.suspended,
                AccountArabicNarrative = savedOrdersModel.accountArrabicName,
                AccountEnglishNarrative = savedOrdersModel.accountEnglishName
            };
            DateTime.TryParseExact(savedOrdersModel.expiryDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out DateTime expiryDate);
            orderDetails.ExpiryDate = expiryDate;
            orderDetails.FillTerm = (OrderFillTerm)_tradingLookupsService.GetLookupItem<OrderFillTerm>(savedOrdersModel.fillTerm, savedOrdersModel.marketID.ToString());
            if (orderDetails.FillTerm != null)
                orderDetails.FillTerm.ID = savedOrdersModel.fillTerm;
            orderDetails.OrderOriginatorId = (OrderOriginatorDomainLookup)_tradingLookupsService.GetLookupItem<OrderOriginatorDomainLookup>(savedOrdersModel.orderOriginatorId, savedOrdersModel.marketID.ToString());
            if (orderDetails.OrderOriginatorId != null)
                orderDetails.OrderOriginatorId.ID = savedOrdersModel.orderOriginatorId;
            // The custodian is resolved for the row's own clientID; a null result leaves its ID
            // unwritten.
            orderDetails.Custodian = _tradingService.GetCustodianByID(savedOrdersModel.clientID, savedOrdersModel.custodianID, false);
            if (orderDetails.Custodian != null) orderDetails.Custodian.ID = savedOrdersModel.custodianID;
            orderDetails.CashAccount = _tradingService.GetCacheAccount(savedOrdersModel.clientID, savedOrdersModel.cashAccountNumber, false);
            orderDetails.CashAccountId = savedOrdersModel.cashAccountNumber;
            if (orderDetails.CashAccount != null) orderDetails.CashAccount.ID = savedOrdersModel.cashAccountNumber;
            orderDetails.Market = _marketStructure.GetMarketByID(savedOrdersModel.marketID);
            if (orderDetails.Market != null)
                orderDetails.Market.ID = savedOrdersModel.marketID.ToString();
            orderDetails.MinQuantity = savedOrdersModel.minQuantity;
            orderDetails.OrderType = (OrderType)_tradingLookupsService.GetLookupItem<OrderType>(savedOrdersModel.orderType, savedOrdersModel.marketID.ToString());
            if (orderDetails.OrderType != null)
                orderDetails.OrderType.ID = savedOrdersModel.orderType;
            orderDetails.Price = savedOrdersModel.price;
            orderDetails.Symbol = _marketStructure.GetSymbol(savedOrdersModel.productID, savedOrdersModel.marketID.ToString());
            orderDetails.Quantity = savedOrdersModel.quantity;
            orderDetails.StopLossDirection = (StopLossDirection)_tradingLookupsService.GetLookupItem<StopLossDirection>(savedOrdersModel.stopLossDirection, savedOrdersModel.marketID.ToString());
            orderDetails.TriggerPrice = savedOrdersModel.triggerPrice.ConvertToDecimal();
            orderDetails.StopLossOrderField = (StopLossOrderField)_tradingLookupsService.GetLookupItem<StopLossOrderField>(savedOrdersModel.triggerPriceType, savedOrdersModel.marketID.ToString());
            // As in the monitor overload, no portfolio service call is made: the ID and client
            // come from the row.
            orderDetails.Portfolio = new Portfolio(_container) { ID = savedOrdersModel.accountNumber.ToString(), ClientId = savedOrdersModel.clientID };
            orderDetails.Portfolio.ArabicShortName = orderDetails.Portfolio.ArabicFullName = savedOrdersModel.accountArrabicName;
            orderDetails.Portfolio.EnglishShortName = orderDetails.Portfolio.EnglishFullName = savedOrdersModel.accountEnglishName;
            orderDetails.Portfolio.ID = savedOrdersModel.accountNumber.ToString();
            orderDetails.TimeToInforce = (TradingLookupsInfrastructure.Models.OrderPeriod)_tradingLookupsService.GetLookupItem(
                orderDetails.OrderPeriodType,
                savedOrdersModel.timeToInforce,
                savedOrdersModel.marketID.ToString());
            orderDetails.SameDayFlag = savedOrdersModel.sameDayFlag;
            // The initializer above does not set DisablePropertyChanged, so here it is only
            // cleared.
            orderDetails.DisablePropertyChanged = false;
            // Marks the result as a basket order; the order mappers above leave IsBasketOrder
            // unset.
            orderDetails.IsBasketOrder = true;
            return orderDetails;
        }

        /// <summary>
        /// Does the same field work as MapToBasketOrderDetails for a conditional basket row,
        /// targeting FOXConditionalBasketOrderMonitorModels. It also copies the conditional item's
        /// plan, dates, status and audit fields.
        /// </summary>
        public FOXConditionalBasketOrderMonitorModels MapToBasketConditionalOrderDetails(ConditionalBasketOrderMonitorModels savedOrdersModel)
        {
            // The fields after the blank line in the initializer are copied as-is with no parsing,
            // unlike expiryDate below, which is parsed from dd/MM/yyyy text.
            var orderDetails = new FOXConditionalBasketOrderMonitorModels
            {
                BasketOrderNumber = savedOrdersModel.basketOrderNumber,
                ArabicClientName = savedOrdersModel.clientArabicName,
                LatinClientName = savedOrdersModel.clientEnglishName,
                ClientID = savedOrdersModel.clientID,
                ContractNumber = savedOrdersModel.contractNumber,
                DiscVolume = savedOrdersModel.discVolume,
                BrokerComments = savedOrdersModel.brokerComments,
                Suspended = savedOrdersModel.suspended,
                AccountArabicNarrative = savedOrdersModel.accountArrabicName,
                AccountEnglishNarrative = savedOrdersModel.accountEnglishName,
                
                activationDate = savedOrdersModel.activationDate,
                clientID1 = savedOrdersModel.clientID1,
                createdBy = savedOrdersModel.createdBy,
                createdDate = savedOrdersModel.createdDate,
                immediateSendDate = savedOrdersModel.immediateSendDate,
                itemExpiryDate = savedOrdersModel.itemExpiryDate,
                itemID = savedOrdersModel.itemID,
                itemStatus = savedOrdersModel.itemStatus,
                modifiedBy = savedOrdersModel.modifiedBy,
                modifiedDate = savedOrdersModel.modifiedDate,
                orderExpiryDate = savedOrdersModel.orderExpiryDate,
                orderNo = savedOrdersModel.orderNo,
                placingDate = savedOrdersModel.placingDate,
                planID = savedOrdersModel.planID,
                validityPeriod = savedOrdersModel.validityPeriod

            };
            // An unparseable expiry becomes DateTime.MinValue here too.
            DateTime.TryParseExact(savedOrdersModel.expiryDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out DateTime expiryDate);
            orderDetails.ExpiryDate = expiryDate;
            orderDetails.FillTerm = (OrderFillTerm)_tradingLookupsService.GetLookupItem<OrderFillTerm>(savedOrdersModel.fillTerm, savedOrdersModel.marketID.ToString());
            if (orderDetails.FillTerm != null)
                orderDetails.FillTerm.ID = savedOrdersModel.fillTerm;
            orderDetails.OrderOriginatorId = (OrderOriginatorDomainLookup)_tradingLookupsService.GetLookupItem<OrderOriginatorDomainLookup>(savedOrdersModel.orderOriginatorId, savedOrdersModel.marketID.ToString());
            if (orderDetails.OrderOriginatorId != null)
                orderDetails.OrderOriginatorId.ID = savedOrdersModel.orderOriginatorId;
            orderDetails.Custodian = _tradingService.GetCustodianByID(savedOrdersModel.clientID, savedOrdersModel.custodianID, false);
            if (orderDetails.Custodian != null) orderDetails.Custodian.ID = savedOrdersModel.custodianID;
            orderDetails.CashAccount = _tradingService.GetCacheAccount(savedOrdersModel.clientID, savedOrdersModel.cashAccountNumber, false);
            orderDetails.CashAccountId = savedOrdersModel.cashAccountNumber;
            if (orderDetails.CashAccount != null) orderDetails.CashAccount.ID = savedOrdersModel.cashAccountNumber;
            orderDetails.Market = _marketStructure.GetMarketByID(savedOrdersModel.marketID);
            if (orderDetails.Market != null)
                orderDetails.Market.ID = savedOrdersModel.marketID.ToString();
            orderDetails.MinQuantity = savedOrdersModel.minQuantity;
            orderDetails.OrderType = (OrderType)_tradingLookupsService.GetLookupItem<OrderType>(savedOrdersModel.orderType, savedOrdersModel.marketID.ToString());
            if (orderDetails.OrderType != null)
                orderDetails.OrderType.ID = savedOrdersModel.orderType;
            orderDetails.Price = savedOrdersModel.price;
            orderDetails.Symbol = _marketStructure.GetSymbol(savedOrdersModel.productID, savedOrdersModel.marketID.ToString());
            orderDetails.Quantity = savedOrdersModel.quantity;
            orderDetails.StopLossDirection = (StopLossDirection)_tradingLookupsService.GetLookupItem<StopLossDirection>(savedOrdersModel.stopLossDirection, savedOrdersModel.marketID.ToString());
            orderDetails.TriggerPrice = savedOrdersModel.triggerPrice.ConvertToDecimal();
            orderDetails.StopLossOrderField = (StopLossOrderField)_tradingLookupsService.GetLookupItem<StopLossOrderField>(savedOrdersModel.triggerPriceType, savedOrdersModel.marketID.ToString());
            orderDetails.Portfolio = new Portfolio(_container) { ID = savedOrdersModel.accountNumber.ToString(), ClientId = savedOrdersModel.clientID };
            orderDetails.Portfolio.ArabicShortName = orderDetails.Portfolio.ArabicFullName = savedOrdersModel.accountArrabicName;
            orderDetails.Portfolio.EnglishShortName = orderDetails.Portfolio.EnglishFullName = savedOrdersModel.accountEnglishName;
            orderDetails.Portfolio.ID = savedOrdersModel.accountNumber.ToString();
            orderDetails.TimeToInforce = (TradingLookupsInfrastructure.Models.OrderPeriod)_tradingLookupsService.GetLookupItem(
                orderDetails.OrderPeriodType,
                savedOrdersModel.timeToInforce,
                savedOrdersModel.marketID.ToString());
            orderDetails.SameDayFlag = savedOrdersModel.sameDayFlag;
            orderDetails.DisablePropertyChanged = false;
            // Flags the conditional row as a basket order, the same as MapToBasketOrderDetails.
            orderDetails.IsBasketOrder = true;
            return orderDetails;
        }

        /// <summary>
        /// Builds a Transaction for a given client and market. The client ID and market come from
        /// the caller rather than from the payload, and they feed both the container constructor
        /// and the lookups. market must be non-null, because market.ID is read for the status and
        /// type lookups.
        /// </summary>
        public Transaction MapToTransaction(OrderServiceReferenceModel.TransactionModel transactionModel, string clientId, MarketModel market)
        {
            // ParameterOverride makes Unity pass these values to the Transaction constructor
            // parameters whose names match clientID and market.
            var transaction = _container.Resolve<Transaction>(new ParameterOverride("clientID", clientId),
                                   new ParameterOverride("market", market));
            transaction.AverageProductCost = transactionModel.averageProductCost.ConvertToDecimal();
            // The broker uses the two-argument overload, with the type from BrokerType and the key
            // brokerID; no market key is passed.
            transaction.Broker = _tradingLookupsService.GetLookupItem(transaction.BrokerType, transactionModel.brokerID);
            // The originator is looked up with an empty market key, and its ID is not rewritten,
            // unlike in the order mappers.
            transaction.OrderOriginatorId = (OrderOriginatorDomainLookup)_tradingLookupsService.GetLookupItem<OrderOriginatorDomainLookup>(transactionModel.orderOriginatorId, "");
            // The cash account and custodian are fetched with the clientId argument, not with a
            // client ID from the payload.
            transaction.CashAccount = _tradingService.GetCacheAccount(clientId, transactionModel.cashAccountNumber, false);
            if (transaction.CashAccount != null)
                transaction.CashAccount.ID = transactionModel.cashAccountNumber;
            transaction.Custodian = _tradingService.GetCustodianByID(clientId, transactionModel.custodianID, false);
            if (transaction.Custodian != null) transaction.Custodian.ID = transactionModel.custodianID;
            transaction.DeliveryChannel = transactionModel.deliveryChannel;
            // ExpiryDate is copied as-is here, whereas the order mappers parse it from dd/MM/yyyy
            // text.
            transaction.ExpiryDate = transactionModel.expiryDate;
            transaction.FeesAmount = transactionModel.feesAmount.ConvertToDecimal();
            transaction.VatAmount = transactionModel.vatAmount.ConvertToDecimal();
            transaction.InVatAmount = transactionModel.inVatAmount.ConvertToDecimal();
            transaction.OutVatAmount = transactionModel.outVatAmount.ConvertToDecimal();
            transaction.OrderAmount = transactionModel.orderAmount.ConvertToDecimal();
            transaction.Price = transactionModel.price.ConvertToDecimal();
            transaction.Quantity = transactionModel.quantity;
            transaction.SerialNumber = transactionModel.serialNumber;
            transaction.TradingAmount = transactionModel.tradingAmount.ConvertToDecimal();
            transaction.TransactionDate = transactionModel.transactionDate;
            // Status and type are keyed by the caller's market ID, and their IDs are not rewritten
            // afterwards.
            transaction.TransactionStatus = (TransactionStatus)_tradingLookupsService.GetLookupItem<TransactionStatus>(transactionModel.transactionStatus, market.ID);
            transaction.TransactionType = (TransactionType)_tradingLookupsService.GetLookupItem<TransactionType>(transactionModel.transactionType, market.ID);

            return transaction;
        }
        #endregion

        #region Map To Service Models

        /// <summary>
        /// Flattens an OrderDetails into the order service's modify request. Each lookup-backed
        /// field sends only its ID and is skipped when the lookup is null, so the request keeps its
        /// default. The password, confirmation, warning and simulate flag come from the caller.
        /// </summary>
        public OrderServiceReferenceModel.ModifyOrderModel MapToServiceModifyOrderModel(OrderDetails baseOrder, SecureString password,
            string orderConfirmation, string statusWarning, bool simulate)
        {
            // A null order gives a null request rather than an exception.
            if (baseOrder == null) return null;
            var modifyOrderModel = new OrderServiceReferenceModel.ModifyOrderModel();
            // Portfolio.ID must be integer text, or long.Parse throws FormatException: "70045"
            // becomes 70045, while "A1" throws.
            if (baseOrder.Portfolio != null && baseOrder.Portfolio.ID != null)
                modifyOrderModel.accountNumber = long.Parse(baseOrder.Portfolio.ID);
            modifyOrderModel.brokerComments = baseOrder.BrokerComments;
            if (baseOrder.CashAccount != null)
                modifyOrderModel.cashAccountNumber = baseOrder.CashAccount.ID;
            modifyOrderModel.clientID = baseOrder.ClientID;
            modifyOrderModel.contractNumber = baseOrder.ContractNumber;
            if (baseOrder.Custodian != null)
                modifyOrderModel.custodianID = baseOrder.Custodian.ID;
            modifyOrderModel.discVolume = baseOrder.DiscVolume;
            // A missing expiry is replaced by the current local time in Constants.DateTimeFormat,
            // so the request always carries a date. A present expiry uses the same quoted-slash
            // format that the inbound mappers parse, so a value read in goes back out in the same
            // text form.
            if (baseOrder.ExpiryDate.HasValue) modifyOrderModel.expiryDate = baseOrder.ExpiryDate.Value.ToString("dd'/'MM'/'yyyy HH:mm:ss");
            else modifyOrderModel.expiryDate = DateTime.Now.ToString(Constants.DateTimeFormat);
            if (baseOrder.FillTerm != null)
                modifyOrderModel.fillTerm = baseOrder.FillTerm.ID;
            // Market.ID holds the market number as text, as written by the inbound mappers;
            // int.Parse turns it back into the service's integer marketID.
            if (baseOrder.Market != null && baseOrder.Market.ID != null)
                modifyOrderModel.marketID = int.Parse(baseOrder.Market.ID);
            modifyOrderModel.minQuantity = baseOrder.MinQuantity;
            modifyOrderModel.orderConfirmation = orderConfirmation;
            modifyOrderModel.simulate = simulate;
            modifyOrderModel.statusWarning = statusWarning;
            if (baseOrder.StopLossDirection != null)
                modifyOrderModel.stopLossDirection = baseOrder.StopLossDirection.ID;
            if (baseOrder.StopLossOrderField != null)
                modifyOrderModel.triggerPriceType = baseOrder.StopLossOrderField.ID;
            // A trigger price of zero or less is not sent, so the request keeps its default
            // triggerPrice.
            if (baseOrder.TriggerPrice > 0)
                modifyOrderModel.triggerPrice = baseOrder.TriggerPrice;
            // The SecureString is turned into the request's password through InfrastructureFacade,
            // and the resulting value is stored on the returned request object.
            modifyOrderModel.password = InfrastructureFacade.Instance.DecryptSecureString(password);
            if (baseOrder.OrderType != null)
                modifyOrderModel.orderType = baseOrder.OrderType.ID;
            modifyOrderModel.price = baseOrder.Price;
            if (baseOrder.Symbol != null)
                modifyOrderModel.productID = baseOrder.Symbol.ID;
            modifyOrderModel.quantity = baseOrder.Quantity;
            modifyOrderModel.sameDayFlag = baseOrder.SameDayFlag;
            modifyOrderModel.suspended = baseOrder.Suspended;
            if (baseOrder.TimeToInforce != null)
                modifyOrderModel.timeToInforce = baseOrder.TimeToInforce.ID;
            modifyOrderModel.orderNumber = baseOrder.OrderNumber;
            if (baseOrder.OrderStatus != null)
                modifyOrderModel.orderStatus = baseOrder.OrderStatus.ID;
            if (baseOrder.OrderOriginatorId != null)
                modifyOrderModel.orderOriginatorId = baseOrder.OrderOriginatorId.ID;
            return modifyOrderModel;
        }


        /// <summary>
        /// Builds the modify request for a conditional order from its order details and its list of
        /// conditions. The field mapping matches MapToServiceSaveConditionalOrderModel, with the
        /// basket number added. The conditions become a jagged array of expressions, one inner
        /// array per condition.
        /// </summary>
        public ModifyConditionalOrderModel MapToServiceModifyConditionalOrderModel(COSaveConditionalOrderModel baseOrder, SecureString password,
            string orderConfirmation, string statusWarning, bool simulate)
        {
            ModifyConditionalOrderModel saveConditionalOrderModel = new ModifyConditionalOrderModel();
            // The request object is created before this check; for a null input it is dropped and
            // null is returned.
            if (baseOrder == null) return null;

            // OrderDetails is dereferenced without a check, so a baseOrder with null OrderDetails
            // throws NullReferenceException on the next line.
            var orderDetails = baseOrder.OrderDetails;
            saveConditionalOrderModel.conditionalBasketOrderNumber = orderDetails.BasketOrderNumber;
            saveConditionalOrderModel.contractNumber = orderDetails.ContractNumber;
            // IsFieldHasValue is only a null test. The ?? "" then sends an empty string when a
            // lookup is present but its ID is null.
            if (IsFieldHasValue(orderDetails.Custodian))
                saveConditionalOrderModel.custodianID = orderDetails.Custodian.ID ?? "";
            // This value is replaced near the end of the method by baseOrder.itemExpiryDate, so
            // the order's own ExpiryDate text is not what the request finally carries.
            saveConditionalOrderModel.expiryDate = orderDetails.ExpiryDate.ToString();
            if (IsFieldHasValue(orderDetails.FillTerm))
                saveConditionalOrderModel.fillTerm = orderDetails.FillTerm.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderOriginatorId))
                saveConditionalOrderModel.orderOriginatorId = orderDetails.OrderOriginatorId.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderStatus))
                saveConditionalOrderModel.orderStatus = orderDetails.OrderStatus.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderType))
                saveConditionalOrderModel.orderType = orderDetails.OrderType.ID ?? "";
            saveConditionalOrderModel.price = orderDetails.Price;
            if (IsFieldHasValue(orderDetails.Symbol))
                saveConditionalOrderModel.productID = orderDetails.Symbol.ID ?? "";
            if (IsFieldHasValue(orderDetails.StopLossDirection))
                saveConditionalOrderModel.stopLossDirection = orderDetails.StopLossDirection.ID ?? "";
            saveConditionalOrderModel.triggerPrice = orderDetails.TriggerPrice;
            if (IsFieldHasValue(orderDetails.StopLossOrderField))
                saveConditionalOrderModel.triggerPriceType = orderDetails.StopLossOrderField.ID ?? "";

            // Only a market with a non-null ID is parsed, and that ID must be integer text.
            if (IsFieldHasValue(orderDetails.Market) && orderDetails.Market.ID != null)
                saveConditionalOrderModel.marketID = int.Parse(orderDetails.Market.ID);

            if (orderDetails.Portfolio != null && orderDetails.Portfolio.ID != null)
                saveConditionalOrderModel.accountNumber = long.Parse(orderDetails.Portfolio.ID);

            // Adding the non mandatory fields
            saveConditionalOrderModel.discVolume = orderDetails.DiscVolume;
            saveConditionalOrderModel.minQuantity = orderDetails.MinQuantity;
            saveConditionalOrderModel.quantity = orderDetails.Quantity;
            saveConditionalOrderModel.brokerComments = orderDetails.BrokerComments;
            saveConditionalOrderModel.clientID = orderDetails.ClientID;

            saveConditionalOrderModel.orderConfirmation = orderConfirmation;
            saveConditionalOrderModel.password = InfrastructureFacade.Instance.DecryptSecureString(password);
            saveConditionalOrderModel.statusWarning = statusWarning;
            if (IsFieldHasValue(orderDetails.TimeToInforce))
                saveConditionalOrderModel.timeToInforce = orderDetails.TimeToInforce.ID ?? "";
            saveConditionalOrderModel.sameDayFlag = orderDetails.SameDayFlag;
            saveConditionalOrderModel.simulate = simulate;
            saveConditionalOrderModel.suspended = orderDetails.Suspended;


            // The outer length is the number of conditions, and each inner length is the number of
            // expressions in that condition. Two conditions holding 3 and 1 expressions give an
            // outer array of 2 with inner arrays of 3 and 1, in the same order.
            // conditionsListModel must be non-null, because its Count is read directly.
            saveConditionalOrderModel.conditionsListModel = new ExpressionsListModel[baseOrder.conditionsListModel.Count][];
            // i indexes the condition and j the expression within it. j must be reset after each
            // condition, as below, or the next condition would start writing past the end of its
            // own inner array.
            int i = 0, j = 0;
            foreach (var condition in baseOrder.conditionsListModel)
            {
                saveConditionalOrderModel.conditionsListModel[i] = new ExpressionsListModel[condition.ExpressionsInCondition.Count];
                foreach (var expression in condition.ExpressionsInCondition)
                {
                    // Each slot gets a fresh ExpressionsListModel before any field is set, so an
                    // expression with no symbol, type or index still appears as an entry.
                    saveConditionalOrderModel.conditionsListModel[i][j] = new ExpressionsListModel();
                    // A selected symbol supplies both the expression item and the market ID of
                    // that symbol.
                    if (IsFieldHasValue(expression.SelectedSymbol))
                    {
                        saveConditionalOrderModel.conditionsListModel[i][j].expressionItem = expression.SelectedSymbol.ID ?? "";
                        saveConditionalOrderModel.conditionsListModel[i][j].prd_market_id = expression.SelectedSymbol.MarketID;
                    }
                    if (IsFieldHasValue(expression.CO_EXPRESSIONTYPE))
                        saveConditionalOrderModel.conditionsListModel[i][j].expressionType = expression.CO_EXPRESSIONTYPE.ValueField ?? "";

                    if (IsFieldHasValue(expression.SelectedIndex))
                    {
                        // The index market comes from the selected index's Market when it has one,
                        // otherwise from IndexMarketId, and becomes an empty string if both are
                        // null.
                        saveConditionalOrderModel.conditionsListModel[i][j].index_market_id = (expression.SelectedIndex.Market != null ? expression.SelectedIndex.Market.ID : expression.IndexMarketId) ?? "";
                        saveConditionalOrderModel.conditionsListModel[i][j].market_index = expression.SelectedIndex.IndexName ?? "";

                    }

                    // item_attach carries OrderNo whether or not any other field was set.
                    saveConditionalOrderModel.conditionsListModel[i][j].item_attach = expression.OrderNo;
                    if (IsFieldHasValue(expression.CO_EXPRESSIONOPERATORS))
                        saveConditionalOrderModel.conditionsListModel[i][j].@operator = expression.CO_EXPRESSIONOPERATORS.operatorIdField;

                    // The value source depends on the expression type assigned just above: P takes
                    // SymbolValue, M takes IndexValue, A takes OrderValue, and D takes
                    // CurrentDateTime formatted as dd-MM-yyyy HH:mm. Any other type, including the
                    // empty string from a null ValueField or no type at all, leaves value unset.
                    // This check must stay after expressionType is assigned.
                    if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "P")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.SymbolValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "M")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.IndexValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "A")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.OrderValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "D")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.CurrentDateTime.ToString("dd-MM-yyyy HH:mm");

                    // Only the variable's variableIDField is sent, and only when a variable is
                    // chosen.
                    if (IsFieldHasValue(expression.CO_EXPRESSIONVARIABLES))
                        saveConditionalOrderModel.conditionsListModel[i][j].variable = expression.CO_EXPRESSIONVARIABLES.variableIDField;
                    j++;
                }
                // Resetting j here restarts the expression index at 0 for the next condition's
                // inner array.
                j = 0;
                i++;
            }

            // These conditional settings are copied from baseOrder itself, not from its
            // OrderDetails.
            saveConditionalOrderModel.ioLevel = baseOrder.ioLevel;
            saveConditionalOrderModel.isActive = baseOrder.isActive;
            // itemExpiryDate is cleared, and the item expiry is sent in expiryDate instead,
            // overwriting the order expiry written earlier.
            saveConditionalOrderModel.itemExpiryDate = null;
            saveConditionalOrderModel.expiryDate = baseOrder.itemExpiryDate;
            saveConditionalOrderModel.validityPeriod = baseOrder.validityPeriod;

            return saveConditionalOrderModel;
        }

        /// <summary>
        /// Builds the save request for a new conditional order. Fields are handled as in the modify
        /// mapper, except that no basket order number is sent and the index market ID is not
        /// defaulted to an empty string.
        /// </summary>
        public SaveConditionalOrderModel MapToServiceSaveConditionalOrderModel(COSaveConditionalOrderModel baseOrder, SecureString password,
            string orderConfirmation, string statusWarning, bool simulate)
        {
            // Created before the null check, as in the modify mapper; a null baseOrder still
            // returns null.
            SaveConditionalOrderModel saveConditionalOrderModel = new SaveConditionalOrderModel();
            if (baseOrder == null) return null;

            var orderDetails = baseOrder.OrderDetails;
            saveConditionalOrderModel.contractNumber = orderDetails.ContractNumber;
            if (IsFieldHasValue(orderDetails.Custodian))
                saveConditionalOrderModel.custodianID = orderDetails.Custodian.ID ?? "";

            // Overwritten by baseOrder.itemExpiryDate at the end of the method, as in the modify
            // mapper.
            saveConditionalOrderModel.expiryDate = orderDetails.ExpiryDate.ToString();
            if (IsFieldHasValue(orderDetails.FillTerm))
                saveConditionalOrderModel.fillTerm = orderDetails.FillTerm.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderOriginatorId))
                saveConditionalOrderModel.orderOriginatorId = orderDetails.OrderOriginatorId.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderStatus))
                saveConditionalOrderModel.orderStatus = orderDetails.OrderStatus.ID ?? "";
            if (IsFieldHasValue(orderDetails.OrderType))
                saveConditionalOrderModel.orderType = orderDetails.OrderType.ID ?? "";
            saveConditionalOrderModel.price = orderDetails.Price;
            if (IsFieldHasValue(orderDetails.Symbol))
                saveConditionalOrderModel.productID = orderDetails.Symbol.ID ?? "";
            if (IsFieldHasValue(orderDetails.StopLossDirection))
                saveConditionalOrderModel.stopLossDirection = orderDetails.StopLossDirection.ID ?? "";
            saveConditionalOrderModel.triggerPrice = orderDetails.TriggerPrice;
            if (IsFieldHasValue(orderDetails.StopLossOrderField))
                saveConditionalOrderModel.triggerPriceType = orderDetails.StopLossOrderField.ID ?? "";

            if (IsFieldHasValue(orderDetails.Market) && orderDetails.Market.ID != null)
                saveConditionalOrderModel.marketID = int.Parse(orderDetails.Market.ID);

            if (orderDetails.Portfolio != null && orderDetails.Portfolio.ID != null)
                saveConditionalOrderModel.accountNumber = long.Parse(orderDetails.Portfolio.ID);

            // Adding the non mandatory fields
            saveConditionalOrderModel.discVolume = orderDetails.DiscVolume;
            saveConditionalOrderModel.minQuantity = orderDetails.MinQuantity;
            saveConditionalOrderModel.quantity = orderDetails.Quantity;
            saveConditionalOrderModel.brokerComments = orderDetails.BrokerComments;
            saveConditionalOrderModel.clientID = orderDetails.ClientID;

            saveConditionalOrderModel.orderConfirmation = orderConfirmation;
            saveConditionalOrderModel.password = InfrastructureFacade.Instance.DecryptSecureString(password);

            saveConditionalOrderModel.statusWarning = statusWarning;
            if (IsFieldHasValue(orderDetails.TimeToInforce))
                saveConditionalOrderModel.timeToInforce = orderDetails.TimeToInforce.ID ?? "";
            saveConditionalOrderModel.sameDayFlag = orderDetails.SameDayFlag;
            saveConditionalOrderModel.simulate = simulate;
            saveConditionalOrderModel.suspended = orderDetails.Suspended;


            // Same per-condition layout as the modify request: one inner array per condition,
            // sized by its expression count and filled in list order.
            saveConditionalOrderModel.conditionsListModel = new ExpressionsListModel[baseOrder.conditionsListModel.Count][];
            int i = 0, j = 0;
            foreach (var condition in baseOrder.conditionsListModel)
            {
                saveConditionalOrderModel.conditionsListModel[i] = new ExpressionsListModel[condition.ExpressionsInCondition.Count];
                foreach (var expression in condition.ExpressionsInCondition)
                {
                    saveConditionalOrderModel.conditionsListModel[i][j] = new ExpressionsListModel();
                    if (IsFieldHasValue(expression.SelectedSymbol))
                    {
                        saveConditionalOrderModel.conditionsListModel[i][j].expressionItem = expression.SelectedSymbol.ID ?? "";
                        saveConditionalOrderModel.conditionsListModel[i][j].prd_market_id = expression.SelectedSymbol.MarketID;
                    }
                    if (IsFieldHasValue(expression.CO_EXPRESSIONTYPE))
                        saveConditionalOrderModel.conditionsListModel[i][j].expressionType = expression.CO_EXPRESSIONTYPE.ValueField ?? "";

                    if (IsFieldHasValue(expression.SelectedIndex))
                    {
                        // With no ?? fallback here, a null Market ID or IndexMarketId is sent as
                        // null rather than as an empty string.
                        saveConditionalOrderModel.conditionsListModel[i][j].index_market_id = expression.SelectedIndex.Market != null ? expression.SelectedIndex.Market.ID : expression.IndexMarketId;
                        saveConditionalOrderModel.conditionsListModel[i][j].market_index = expression.SelectedIndex.IndexName ?? "";

                    }

                    saveConditionalOrderModel.conditionsListModel[i][j].item_attach = expression.OrderNo;
                    if (IsFieldHasValue(expression.CO_EXPRESSIONOPERATORS))
                        saveConditionalOrderModel.conditionsListModel[i][j].@operator = expression.CO_EXPRESSIONOPERATORS.operatorIdField;

                    if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "P")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.SymbolValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "M")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.IndexValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "A")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.OrderValue;
                    else if (saveConditionalOrderModel.conditionsListModel[i][j].expressionType == "D")
                        saveConditionalOrderModel.conditionsListModel[i][j].value = expression.CurrentDateTime.ToString("dd-MM-yyyy HH:mm");

                    if (IsFieldHasValue(expression.CO_EXPRESSIONVARIABLES))
                        saveConditionalOrderModel.conditionsListModel[i][j].variable = expression.CO_EXPRESSIONVARIABLES.variableIDField;
                    j++;
                }
                j = 0;
                i++;
            }

            saveConditionalOrderModel.ioLevel = baseOrder.ioLevel;
            saveConditionalOrderModel.isActive = baseOrder.isActive;
            saveConditionalOrderModel.itemExpiryDate = null;
            // As in the modify mapper, the item expiry takes the place of the order expiry set
            // earlier.
            saveConditionalOrderModel.expiryDate = baseOrder.itemExpiryDate;
            saveConditionalOrderModel.validityPeriod = baseOrder.validityPeriod;

            return saveConditionalOrderModel;
        }

        /// <summary>
        /// Returns true for any non-null object, including a lookup whose ID is null, which is why
        /// callers add ?? "".
        /// </summary>
        private bool IsFieldHasValue(object field)
        {
            return field != null;
        }

        /// <summary>
        /// Builds a basket-order modify request from OrderDetails with the same field rules as
        /// MapToServiceModifyOrderModel. Confirmation and status warning are fixed to null and
        /// simulate to false instead of coming from the caller.
        /// </summary>
        public BasketOrderService.ModifyOrderModel MapToServiceBasketOrderModel(OrderDetails baseOrder, SecureString password)
        {
            if (baseOrder == null) return null;
            var modifyOrderModel = new BasketOrderService.ModifyOrderModel();
            if (baseOrder.Portfolio != null && baseOrder.Portfolio.ID != null)
                modifyOrderModel.accountNumber = long.Parse(baseOrder.Portfolio.ID);
            modifyOrderModel.brokerComments = baseOrder.BrokerComments;
            if (baseOrder.CashAccount != null)
                modifyOrderModel.cashAccountNumber = baseOrder.CashAccount.ID;
            modifyOrderModel.clientID = baseOrder.ClientID;
            modifyOrderModel.contractNumber = baseOrder.ContractNumber;
            if (baseOrder.Custodian != null)
                modifyOrderModel.custodianID = baseOrder.Custodian.ID;
            modifyOrderModel.discVolume = baseOrder.DiscVolume;
            if (baseOrder.ExpiryDate.HasValue) modifyOrderModel.expiryDate = baseOrder.ExpiryDate.Value.ToString("dd'/'MM'/'yyyy HH:mm:ss");
            else modifyOrderModel.expiryDate = DateTime.Now.ToString(Constants.DateTimeFormat);
            if (baseOrder.FillTerm != null)
                modifyOrderModel.fillTerm = baseOrder.FillTerm.ID;
            if (baseOrder.Market != null && baseOrder.Market.ID != null)
                modifyOrderModel.marketID = int.Parse(baseOrder.Market.ID);
            modifyOrderModel.minQuantity = baseOrder.MinQuantity;
            modifyOrderModel.orderConfirmation = null;
            modifyOrderModel.simulate = false;
            modifyOrderModel.statusWarning = null;
            if (baseOrder.StopLossDirection != null)
                modifyOrderModel.stopLossDirection = baseOrder.StopLossDirection.ID;
            if (baseOrder.StopLossOrderField != null)
                modifyOrderModel.triggerPriceType = baseOrder.StopLossOrderField.ID;
            if (baseOrder.TriggerPrice > 0)
                modifyOrderModel.triggerPrice = baseOrder.TriggerPrice;
            // Only the caller's password is taken; everything else comes from the order.
            modifyOrderModel.password = InfrastructureFacade.Instance.DecryptSecureString(password);
            if (baseOrder.OrderType != null)
                modifyOrderModel.orderType = baseOrder.OrderType.ID;
            modifyOrderModel.price = baseOrder.Price;
            if (baseOrder.Symbol != null)
                modifyOrderModel.productID = baseOrder.Symbol.ID;
            modifyOrderModel.quantity = baseOrder.Quantity;
            modifyOrderModel.sameDayFlag = baseOrder.SameDayFlag;
            modifyOrderModel.suspended = baseOrder.Suspended;
            if (baseOrder.TimeToInforce != null)
                modifyOrderModel.timeToInforce = baseOrder.TimeToInforce.ID;
            modifyOrderModel.orderNumber = baseOrder.OrderNumber;
            if (baseOrder.OrderStatus != null)
                modifyOrderModel.orderStatus = baseOrder.OrderStatus.ID;
            if (baseOrder.OrderOriginatorId != null)
                modifyOrderModel.orderOriginatorId = baseOrder.OrderOriginatorId.ID;
            return modifyOrderModel;
        }

        /// <summary>
        /// Builds the order monitor search request from the filter model. Each optional filter is
        /// sent only when its object is set, so unset filters keep the request's defaults; a null
        /// model returns null.
        /// </summary>
        public OrderServiceReferenceModel.OrderMonitorRequestModel MapToServiceOrderMonitorRequestModel(OrderMonitor orderMonitorModel)
        {
            if (orderMonitorModel == null) return null;
            var orderMonitorRequestModel = new OrderServiceReferenceModel.OrderMonitorRequestModel();
            orderMonitorRequestModel.accountArabicNarrative = orderMonitorModel.ArabicFullName;
            orderMonitorRequestModel.accountEnglishNarrative = orderMonitorModel.EnglishFullName;
            // The account filter needs numeric Portfolio.ID text, which is parsed to long.
            if (orderMonitorModel.Portfolio != null && orderMonitorModel.Portfolio.ID != null)
                orderMonitorRequestModel.accountNumber = long.Parse(orderMonitorModel.Portfolio.ID);
            if (orderMonitorModel.Bank != null)
                orderMonitorRequestModel.bankId = orderMonitorModel.Bank.ID;
            orderMonitorRequestModel.clientID = orderMonitorModel.ClientId;
            if (orderMonitorModel.Broker != null)
                orderMonitorRequestModel.createdBy = orderMonitorModel.Broker.ID;
            // Both ends of the date range are always sent, formatted with Constants.DateTimeFormat
            // rather than the quoted-slash order format.
            orderMonitorRequestModel.toDate = orderMonitorModel.ToDate.ToString(Constants.DateTimeFormat);
            orderMonitorRequestModel.fromDate = orderMonitorModel.FromDate.ToString(Constants.DateTimeFormat);
            // MarketModel.ID is assigned without parsing here, unlike the order mappers, which
            // int.Parse the market ID.
            if (orderMonitorModel.MarketModel != null)
                orderMonitorRequestModel.marketID = orderMonitorModel.MarketModel.ID;
            orderMonitorRequestModel.orderNumber = orderMonitorModel.OrderNumber;
            orderMonitorRequestModel.orderQueryLevel = orderMonitorModel.OrderQueryLevel;
            if (orderMonitorModel.OrderStatus != null)
                orderMonitorRequestModel.orderStatus = orderMonitorModel.OrderStatus.ID;
            if (orderMonitorModel.OrderType != null)
                orderMonitorRequestModel.orderType = orderMonitorModel.OrderType.ID;
            if (orderMonitorModel.OrderStatusGroup != null)
                orderMonitorRequestModel.orderStatusGroup = orderMonitorModel.OrderStatusGroup.ID;
            if (orderMonitorModel.Symbol != null)
                orderMonitorRequestModel.symbol = orderMonitorModel.Symbol.ID;
            return orderMonitorRequestModel;
        }

        /// <summary>
        /// Same filter mapping as MapToServiceOrderMonitorRequestModel, producing the basket
        /// service's request type for saved orders.
        /// </summary>
        public BasketOrderService.OrderMonitorRequestModel MapToServiceSavedOrdersRequestModel(OrderMonitor orderMonitorModel)
        {
            if (orderMonitorModel == null) return null;
            var orderMonitorRequestModel = new BasketOrderService.OrderMonitorRequestModel();
            orderMonitorRequestModel.accountArabicNarrative = orderMonitorModel.ArabicFullName;
            orderMonitorRequestModel.accountEnglishNarrative = orderMonitorModel.EnglishFullName;
            if (orderMonitorModel.Portfolio != null && orderMonitorModel.Portfolio.ID != null)
                orderMonitorRequestModel.accountNumber = long.Parse(orderMonitorModel.Portfolio.ID);
            if (orderMonitorModel.Bank != null)
                orderMonitorRequestModel.bankId = orderMonitorModel.Bank.ID;
            orderMonitorRequestModel.clientID = orderMonitorModel.ClientId;
            if (orderMonitorModel.Broker != null)
                orderMonitorRequestModel.createdBy = orderMonitorModel.Broker.ID;
            orderMonitorRequestModel.toDate = orderMonitorModel.ToDate.ToString(Constants.DateTimeFormat);
            orderMonitorRequestModel.fromDate = orderMonitorModel.FromDate.ToString(Constants.DateTimeFormat);
            if (orderMonitorModel.MarketModel != null)
                orderMonitorRequestModel.marketID = orderMonitorModel.MarketModel.ID;
            orderMonitorRequestModel.orderNumber = orderMonitorModel.OrderNumber;
            orderMonitorRequestModel.orderQueryLevel = orderMonitorModel.OrderQueryLevel;
            if (orderMonitorModel.OrderStatus != null)
                orderMonitorRequestModel.orderStatus = orderMonitorModel.OrderStatus.ID;
            if (orderMonitorModel.OrderType != null)
                orderMonitorRequestModel.orderType = orderMonitorModel.OrderType.ID;
            if (orderMonitorModel.OrderStatusGroup != null)
                orderMonitorRequestModel.orderStatusGroup = orderMonitorModel.OrderStatusGroup.ID;
            if (orderMonitorModel.Symbol != null)
                orderMonitorRequestModel.symbol = orderMonitorModel.Symbol.ID;
            return orderMonitorRequestModel;
        }

        /// <summary>
        /// Converts liquidation rows into portfolio symbol models, one per row in input order. A
        /// null list returns null and an empty list returns an empty array.
        /// </summary>
        public PortfolioService.PortfolioSymbolModel[] MapToServicePortfolioLiquidationModel(List<PortfolioLiquidationModel> portfolioLiquidationModels)
        {
            if (portfolioLiquidationModels == null) return null;
            var portfolioSymbolModels = new List<PortfolioService.PortfolioSymbolModel>();
            foreach (var symbol in portfolioLiquidationModels)
            {
                var portfolioSymbol = new PortfolioService.PortfolioSymbolModel();
                // Symbol, TimeToInforce and OrderType are read without null checks, so every row
                // must have all three set.
                portfolioSymbol.symbolId = symbol.Symbol.ID;
                portfolioSymbol.marketId = symbol.Symbol.MarketID;
                portfolioSymbol.timeToinforce = symbol.TimeToInforce.ID;
                portfolioSymbol.orderType = symbol.OrderType.ID;
                // A missing expiry falls back to the current time in Constants.DateTimeFormat; a
                // present one uses the dd/MM/yyyy HH:mm:ss form.
                portfolioSymbol.expirayDate = symbol.ExpiryDate.HasValue ? symbol.ExpiryDate.Value.ToString("dd'/'MM'/'yyyy HH:mm:ss") : DateTime.Now.ToString(Constants.DateTimeFormat);
                // A null sell quantity is sent as 0, and a null sell price on the next line as
                // 0.0m.
                portfolioSymbol.quantity = symbol.SellQuantity.HasValue ? symbol.SellQuantity.GetValueOrDefault() : 0;
                portfolioSymbol.sellPrice = symbol.SellPrice.HasValue ? symbol.SellPrice.GetValueOrDefault() : 0.0m;
                // Each model is passed to ConnectorsHandlings.SetSpecifiedFields after all its
                // values are set and before it is added to the result.
                ConnectorsHandlings.SetSpecifiedFields(portfolioSymbol);
                portfolioSymbolModels.Add(portfolioSymbol);
            }
            return portfolioSymbolModels.ToArray();
        }

        /// <summary>
        /// Pairs each suspended order's number with its serial number, in list order; null input
        /// returns null and an empty list returns an empty array.
        /// </summary>
        public OrderServiceReferenceModel.ApproveRejectOrdersModel[] MapToServiceApproveResjectOrdersModel(List<SuspendedOrder> suspendedOrders)
        {
            if (suspendedOrders == null) return null;
            var approveRejectOrders = new List<OrderServiceReferenceModel.ApproveRejectOrdersModel>();
            foreach (var suspededOrder in suspendedOrders)
            {
                var approveRejectOrder = new OrderServiceReferenceModel.ApproveRejectOrdersModel()
                {
                    orderNumber = suspededOrder.OrderNumber,
                    serialId = suspededOrder.SerialNumber,
                };
                // Called after both values are set, as in the liquidation mapper.
                ConnectorsHandlings.SetSpecifiedFields(approveRejectOrder);
                approveRejectOrders.Add(approveRejectOrder);
            }

            return approveRejectOrders.ToArray();
        }
        #endregion

        #region Portfolio
        /// <summary>
        /// Builds a Portfolio from the portfolio service's detail payload: first the balance, then
        /// the cash account details, then the holdings, which are sorted by symbol ID at the end.
        /// The nested objects come from MapToPortfolioBalance, MapToCashAccountDetail and
        /// MapToPortfolioHoldingDetail.
        /// </summary>
        public Portfolio MapToPortfolio(PortfolioService.PortfolioDetailsModel portfolioDetailsModel, string clientId)
        {
            // clientId reaches the Portfolio constructor through a Unity override and is passed
            // down to each holding and custodian holding.
            var portfolioModel = _container.Resolve<Portfolio>(new ParameterOverride("clientID", clientId));
            portfolioModel.ID = portfolioDetailsModel.accountNumber.ToString();
            portfolioModel.PortfolioBalance = MapToPortfolioBalance(portfolioDetailsModel.portfolioBalance);
            // CashAccountDetails is replaced with a new collection before it is filled.
            portfolioModel.CashAccountDetails = new ObservableCollection<CashAccountDetail>();
            // cashAccountsDetails is iterated without a null check, unlike the holdings below;
            // null entries inside it are skipped.
            foreach (var cashAccount in portfolioDetailsModel.cashAccountsDetails)
            {
                if (cashAccount != null)
                {
                    var cashAccountModel = MapToCashAccountDetail(cashAccount);
                    portfolioModel.CashAccountDetails.Add(cashAccountModel);
                }
            }

            // A null holdings array leaves the collection as the constructor made it; null entries
            // are skipped.
            if(portfolioDetailsModel.portfolioHoldingDetails!=null)
            { 
                foreach (var portfolioHoldingDetailsModel in portfolioDetailsModel.portfolioHoldingDetails)
                {
                    if (portfolioHoldingDetailsModel != null)
                    {
                        var portfolioHoldingDetailModel = MapToPortfolioHoldingDetail(portfolioHoldingDetailsModel, clientId);
                        portfolioModel.PortfolioHoldingDetails.Add(portfolioHoldingDetailModel);
                    }
                }
            }
            // Sorting is skipped for zero or one holding. Every holding's Symbol must be non-null,
            // because the sort key reads Symbol.ID.
            if (portfolioModel.PortfolioHoldingDetails != null && portfolioModel.PortfolioHoldingDetails.Count > 1)
            {
                var sortedPortfolioHoldingDetails = portfolioModel.PortfolioHoldingDetails.OrderBy(p => p.Symbol.ID).ToList();
                // Clearing and re-adding keeps the same collection instance, so references already
                // held to PortfolioHoldingDetails see the sorted order.
                portfolioModel.PortfolioHoldingDetails.Clear();
                foreach (var sortedPortfolioHoldingDetail in sortedPortfolioHoldingDetails)
                {
                    portfolioModel.PortfolioHoldingDetails.Add(sortedPortfolioHoldingDetail);
                }
            }
            return portfolioModel;
        }

        /// <summary>
        /// Maps one holding line: numeric fields through ConvertToDecimal, the symbol through the
        /// market structure, and each custodian holding with the same clientId and the symbol
        /// resolved here.
        /// </summary>
        public PortfolioHoldingDetail MapToPortfolioHoldingDetail(PortfolioService.PortfolioHoldingDetail portfolioHoldingDetailServiceModel, string clientId)
        {
            var portfolioHoldingDetailModel = _container.Resolve<PortfolioHoldingDetail>();
            portfolioHoldingDetailModel.Allocated = portfolioHoldingDetailServiceModel.allocated.ConvertToDecimal();
            portfolioHoldingDetailModel.AllocationInTransit = portfolioHoldingDetailServiceModel.allocationInTransit.ConvertToDecimal();
            portfolioHoldingDetailModel.AvailableAllocationStock = portfolioHoldingDetailServiceModel.availableAllocationStock.ConvertToDecimal();
            portfolioHoldingDetailModel.AverageCost = portfolioHoldingDetailServiceModel.averageCost.ConvertToDecimal();
            portfolioHoldingDetailModel.DayAllocatedQuantity = portfolioHoldingDetailServiceModel.dayAllocatedQuantity.ConvertToDecimal();
            portfolioHoldingDetailModel.DayAllocationInTransit = portfolioHoldingDetailServiceModel.dayAllocationInTransit.ConvertToDecimal();
            portfolioHoldingDetailModel.LastPrice = portfolioHoldingDetailServiceModel.lastPrice.ConvertToDecimal();
            portfolioHoldingDetailModel.OutSellUnitsUntillSameDay = portfolioHoldingDetailServiceModel.outSellUnitsUntillSameDay.ConvertToDecimal();
            // A null evaluationPrice becomes zero, the decimal default, through GetValueOrDefault.
            portfolioHoldingDetailModel.FeedEvaluationPrice = portfolioHoldingDetailServiceModel.evaluationPrice.GetValueOrDefault();
            portfolioHoldingDetailModel.OutstandingBuyAmount = portfolioHoldingDetailServiceModel.outstandingBuyAmount.ConvertToDecimal();
            portfolioHoldingDetailModel.UbOutHolding = portfolioHoldingDetailServiceModel.ubOutHolding.ConvertToDecimal();
            portfolioHoldingDetailModel.UbInHolding = portfolioHoldingDetailServiceModel.ubInHolding.ConvertToDecimal();
            // productID and marketID are passed as the payload holds them. A null symbol here
            // makes the sort in MapToPortfolio throw when a portfolio has more than one holding.
            portfolioHoldingDetailModel.Symbol = _marketStructure.GetSymbol(portfolioHoldingDetailServiceModel.productID, portfolioHoldingDetailServiceModel.marketID);
            portfolioHoldingDetailModel.UnsettelledSellUnits = portfolioHoldingDetailServiceModel.unsettelledSellUnits.ConvertToDecimal();
            // The value goes through its string form into long.Parse, so it must render as integer
            // text; otherwise FormatException is thrown.
            portfolioHoldingDetailModel.OutstandingBuyUnit = long.Parse(portfolioHoldingDetailServiceModel.outstandingBuyUnit.ToString());
            // custodianHoldingDetails must be non-null, and every custodian entry shares this
            // holding's Symbol instance.
            foreach (var custodianHoldingModel in portfolioHoldingDetailServiceModel.custodianHoldingDetails)
            {
                portfolioHoldingDetailModel.CustodianHoldingDetails.Add(MapToCustodianHoldingDetail(custodianHoldingModel, clientId, portfolioHoldingDetailModel.Symbol));
            }

            return portfolioHoldingDetailModel;
        }

        /// <summary>
        /// A null payload gives an empty PortfolioBalance rather than null, so callers can always
        /// read its properties.
        /// </summary>
        public PortfolioBalance MapToPortfolioBalance(PortfolioService.PortfolioBalance portfolioBalanceServiceModel)
        {
            var portfolioBalance = new PortfolioBalance();
            if (portfolioBalanceServiceModel != null)
            {
                portfolioBalance.AccountLimit = portfolioBalanceServiceModel.accountLimit.ConvertToDecimal();
                portfolioBalance.AdjustedCashPosition = portfolioBalanceServiceModel.adjustedCashPosition.ConvertToDecimal();
                portfolioBalance.AdjustedMargin = portfolioBalanceServiceModel.adjustedMargin.ConvertToDecimal();
                portfolioBalance.BlockedAmount = portfolioBalanceServiceModel.blockedAmount.ConvertToDecimal();
                portfolioBalance.BuyAmountInTransit = portfolioBalanceServiceModel.buyAmountInTransit.ConvertToDecimal();
                portfolioBalance.ClearedBalance = portfolioBalanceServiceModel.clearedBalance.ConvertToDecimal();
                portfolioBalance.LinkStatus = portfolioBalanceServiceModel.linkStatus;
                portfolioBalance.CoverageRatio = portfolioBalanceServiceModel.coverageRatio.ConvertToDecimal();
                portfolioBalance.HoldingValue = portfolioBalanceServiceModel.holdingValue.ConvertToDecimal();
                portfolioBalance.PurchasePower = portfolioBalanceServiceModel.purchasePower.ConvertToDecimal();
                portfolioBalance.LTV = portfolioBalanceServiceModel.ltv.ConvertToDecimal();
            }

            return portfolioBalance;
        }

        /// <summary>
        /// Also returns an empty CashAccountDetail for null input rather than null.
        /// </summary>
        public CashAccountDetail MapToCashAccountDetail(PortfolioService.CashAccountDetails cashAccountDetailsModel)
        {
            var cashAccountDetail = new CashAccountDetail();
            if (cashAccountDetailsModel != null)
            {
                cashAccountDetail.AccountLimit = cashAccountDetailsModel.accountLimit.ConvertToDecimal();
                cashAccountDetail.ArabicFullName = cashAccountDetailsModel.arabicName;
                cashAccountDetail.EnglishFullName = cashAccountDetailsModel.latinName;
                cashAccountDetail.BlockBalance = cashAccountDetailsModel.blockBalance.ConvertToDecimal();
                cashAccountDetail.BuyInTransit = cashAccountDetailsModel.buyIntransit.ConvertToDecimal();
                cashAccountDetail.BuyUnsettled = cashAccountDetailsModel.buyUnsettled.ConvertToDecimal();
                cashAccountDetail.CashAccountNumber = cashAccountDetailsModel.cashAccountNumber;
                cashAccountDetail.ClearBalance = cashAccountDetailsModel.clearBalance.ConvertToDecimal();
                cashAccountDetail.Cover = cashAccountDetailsModel.cover.ConvertToDecimal();
                cashAccountDetail.CurrencyID = cashAccountDetailsModel.currencyID;
                // The currency is matched by ID in the market structure's currency list. No match
                // leaves Currency null, while CurrencyID still holds the raw value.
                cashAccountDetail.Currency = _marketStructure.Currencies.FirstOrDefault(c => c.ID == cashAccountDetailsModel.currencyID);
                cashAccountDetail.GroupArabicName = cashAccountDetailsModel.groupArabicName;
                cashAccountDetail.GroupLatinName = cashAccountDetailsModel.groupLatinName;
                cashAccountDetail.GroupID = cashAccountDetailsModel.groupID;
                cashAccountDetail.HoldingValue = cashAccountDetailsModel.holdingValue.ConvertToDecimal();
                cashAccountDetail.PurchasePower = cashAccountDetailsModel.purchasePower.ConvertToDecimal();
                cashAccountDetail.SellUnsettled = cashAccountDetailsModel.sellUnsettled.ConvertToDecimal();
            }

            return cashAccountDetail;
        }

        /// <summary>
        /// Builds one custodian holding for the given client and symbol; the symbol argument is
        /// stored by reference and not looked up again.
        /// </summary>
        public CustodianHoldingDetail MapToCustodianHoldingDetail(PortfolioService.CustodianHoldingDetail custodianHoldingDetailServiceModel, string clientId, Symbol symbol)
        {
            // clientId is passed to the constructor through Unity's override.
            var custodianHoldingDetail = _container.Resolve<CustodianHoldingDetail>(new ParameterOverride("clientID", clientId));
            custodianHoldingDetail.Symbol = symbol;
            custodianHoldingDetail.AvailableUnits = custodianHoldingDetailServiceModel.availableUnits.ConvertToDecimal();
            custodianHoldingDetail.BaseCurrencyGainloss = custodianHoldingDetailServiceModel.baseCurrencyGainloss.ConvertToDecimal();
            custodianHoldingDetail.BaseCurrencyMarketValue = custodianHoldingDetailServiceModel.baseCurrencyMarketValue.ConvertToDecimal();
            custodianHoldingDetail.BaseCurrencyStockCost = custodianHoldingDetailServiceModel.baseCurrencyStockCost.ConvertToDecimal();
            // The custodian is resolved for the given client and may be null; its ID is not
            // rewritten, unlike in the order mappers.
            custodianHoldingDetail.Custodian = _tradingService.GetCustodianByID(clientId, custodianHoldingDetailServiceModel.custodianID, false);
            custodianHoldingDetail.Gainloss = custodianHoldingDetailServiceModel.gainloss.ConvertToDecimal();
            custodianHoldingDetail.MarketValue = custodianHoldingDetailServiceModel.marketValue.ConvertToDecimal();
            custodianHoldingDetail.OutstandingSellUnits = custodianHoldingDetailServiceModel.outstandingSellUnits.ConvertToDecimal();
            custodianHoldingDetail.PledgedUnits = custodianHoldingDetailServiceModel.pledgedUnits.ConvertToDecimal();
            custodianHoldingDetail.Quantity = custodianHoldingDetailServiceModel.quantity.ConvertToDecimal();
            custodianHoldingDetail.TransferUnits = custodianHoldingDetailServiceModel.transferUnits.ConvertToDecimal();
            custodianHoldingDetail.StockCost = custodianHoldingDetailServiceModel.stockCost.ConvertToDecimal();
            return custodianHoldingDetail;
        }
        #endregion

        #region Client
        /// <summary>
        /// Builds a Client with its portfolios, each mapped by MapToPrtfolio with the client's ID,
        /// then orders the portfolios by IdAsInt.
        /// </summary>
        public Client MapToClient(ClientServiceReference.Client clientModel)
        {
            var client = _container.Resolve<Client>();
            client.ArabicFullName = clientModel.arabicName;
            client.EnglishFullName = clientModel.englishName;
            client.ID = clientModel.clientID;
            client.BaseCurrencyID = clientModel.baseCurrencyID;
            // portfolios must be non-null, and each entry is passed to MapToPrtfolio without a
            // null check.
            foreach (var portfolioModel in clientModel.portfolios)
            {
                client.Portfolios.Add(MapToPrtfolio(portfolioModel, clientModel.clientID));
            }

            // The list is replaced by a new BindingList ordered by IdAsInt, unlike the holdings
            // sort, which reuses its collection; earlier references to Portfolios keep the
            // unsorted list.
            client.Portfolios = new BindingList<Portfolio>(client.Portfolios.OrderBy(x => x.IdAsInt).ToList());
            
            return client;
        }
        
        /// <summary>
        /// Maps one portfolio from the client service, including its cash accounts and market
        /// accounts. MapToPrtfolio is separate from MapToPortfolio, which reads the portfolio
        /// service's detail payload instead.
        /// </summary>
        public Portfolio MapToPrtfolio(ClientServiceReference.PortfolioModel portfolioModel, string clientId)
        {
            var portfolio = _container.Resolve<Portfolio>(new ParameterOverride("clientID", clientId));
            portfolio.ID = portfolioModel.accountNumber.ToString();
            portfolio.ClientId = clientId;
            portfolio.ArabicFullName = portfolioModel.accountArabicNarrative;
            portfolio.EnglishFullName = portfolioModel.accountEnglishNarrative;
            portfolio.Currency = _marketStructure.GetCurrencyByID(portfolioModel.baseCurrencyID);
            portfolio.Status = portfolioModel.status;
            // The currency ID is rewritten to baseCurrencyID only when a currency is found.
            if (portfolio.Currency != null)
                portfolio.Currency.ID = portfolioModel.baseCurrencyID;
            // Category names are overwritten only when present, so a null in the payload keeps
            // whatever the resolved Portfolio already holds.
            if (portfolioModel.categoryArabicName != null)
                portfolio.CategoryArabicName = portfolioModel.categoryArabicName;
            if (portfolioModel.categoryLatinName != null)
                portfolio.CategoryEnglishName = portfolioModel.categoryLatinName;
            // The custody type is looked up without a market key, and its ID is not rewritten.
            portfolio.CustodianType = (CustodianType)_tradingLookupsService.GetLookupItem<CustodianType>(portfolioModel.custodyType, "");
            // cashAccounts may be null and is then skipped; marketAccounts below has no such check
            // and must be non-null.
            if (portfolioModel.cashAccounts != null)
            {
                foreach (var cashAccount in portfolioModel.cashAccounts)
                {
                    portfolio.CashAccounts.Add(MapToCashAccount(cashAccount));
                }
            }

            foreach (var marketAccount in portfolioModel.marketAccounts)
            {
                portfolio.MarketAccounts.Add(MapToMarketAccount(marketAccount));
            }

            return portfolio;
        }

        /// <summary>
        /// Maps a cash account. Its type lookup uses no market key, and Currency is stored as the
        /// market structure returns it for currencyID.
        /// </summary>
        public CashAccount MapToCashAccount(ClientServiceReference.CashAccount cashAccountModel)
        {
            var cashAccount = _container.Resolve<CashAccount>();
            cashAccount.ID = cashAccountModel.cashAccountNumber;
            cashAccount.ArabicFullName = cashAccountModel.arabicName;
            cashAccount.EnglishFullName = cashAccountModel.latinName;
            cashAccount.CashAccountType = (AccountType)_tradingLookupsService.GetLookupItem<AccountType>(cashAccountModel.cashType, "");
            cashAccount.Currency = _marketStructure.GetCurrencyByID(cashAccountModel.currencyID);
            return cashAccount;
        }

        /// <summary>
        /// Maps a market account by resolving its market and mapping each custodian; custodians
        /// must be non-null.
        /// </summary>
        public MarketAccount MapToMarketAccount(ClientServiceReference.MarketAccountDetailsModel marketAccountDetailsModel)
        {
            var marketAccount = _container.Resolve<MarketAccount>();
            marketAccount.InvestorId = marketAccountDetailsModel.investorId;
            marketAccount.MarketAccountNumber = marketAccountDetailsModel.marketAccountNumber;
            marketAccount.Market = _marketStructure.GetMarketByID(marketAccountDetailsModel.marketID);
            if (marketAccount.Market != null)
                marketAccount.Market.ID = marketAccountDetailsModel.marketID.ToString();
            foreach (var custodianModel in marketAccountDetailsModel.custodians)
            {
                marketAccount.Custodians.Add(MapToCustodian(custodianModel));
            }

            return marketAccount;
        }

        /// <summary>
        /// Copies the fields into a container-resolved Custodian without any service lookups.
        /// </summary>
        public TradingModelInfrastructure.Models.Portofolio.Custodian MapToCustodian(ClientServiceReference.CustodianModel custodianModel)
        {
            var custodian = _container.Resolve<TradingModelInfrastructure.Models.Portofolio.Custodian>();
            custodian.ID = custodianModel.custodianID;
            custodian.ArabicFullName = custodianModel.arabicName;
            custodian.EnglishFullName = custodianModel.englishName;
            custodian.AvaialableForBuy = custodianModel.avaialableForBuy;
            custodian.AvaialableForSell = custodianModel.avaialableForSell;
            custodian.DefaultCustodian = custodianModel.defaultCustodian;
            return custodian;
        }
        #endregion

        #region ExtendedWsMonitor
        /// <summary>
        /// Reuses the monitor overload, then overlays the transaction status, executed quantity,
        /// rejection reason and average execution price from the extended model; a null model
        /// returns null.
        /// </summary>
        public OrderDetails MapToOrderDetails(ExtendedWsOrderMonitorModel extendedWsOrderMonitorModel)
        {
            if (extendedWsOrderMonitorModel == null) return null;
            // The cast selects the OrderMonitorModel overload; without it, overload resolution
            // would pick this method and it would call itself.
            var orderDetails = MapToOrderDetails((OrderServiceReferenceModel.OrderMonitorModel)extendedWsOrderMonitorModel);
            // Portfolio is always non-null here, because the monitor overload builds one. It is
            // marked active whatever the row's status is.
            orderDetails.Portfolio.IsActive = true;
            orderDetails.TransactionStatus = extendedWsOrderMonitorModel.TransactionStatus;
            orderDetails.TransactionExecutedQuantiy = extendedWsOrderMonitorModel.TransactionExecutedQuantiy;
            orderDetails.LastRejectionReason = extendedWsOrderMonitorModel.RejectionReason;
            // The monitor overload does not set an average execution price, so this is its only
            // source for these orders.
            orderDetails.AverageExecutionPrice = extendedWsOrderMonitorModel.AverageExecutionPrice;
            return orderDetails;
        }

        #endregion

        #region Subscription
        /// <summary>
        /// Builds the subscription list request from the filter model, sending optional filters
        /// only when set; a null model returns null.
        /// </summary>
        public SubscriptionServiceReference.ListSubscriptionsRequest MapToServicegetClientSubscritionRequestModel(SubscriptionModel SubscriptionModel)
        {
            if (SubscriptionModel == null) return null;
            var getSubscriptionModel = new SubscriptionServiceReference.ListSubscriptionsRequest();
            // Account and market numbers are parsed from their string IDs, so both must be integer
            // text or the parse throws.
            if (SubscriptionModel.Portfolio != null && SubscriptionModel.Portfolio.ID != null)
                getSubscriptionModel.accountNumber = long.Parse(SubscriptionModel.Portfolio.ID);
            getSubscriptionModel.clientID = SubscriptionModel.ClientId;
            // The date range is always sent, formatted with Constants.DateTimeFormat.
            getSubscriptionModel.toDate = SubscriptionModel.ToDate.ToString(Constants.DateTimeFormat);
            getSubscriptionModel.fromDate = SubscriptionModel.FromDate.ToString(Constants.DateTimeFormat);
            if (SubscriptionModel.MarketModel != null && SubscriptionModel.MarketModel.ID != null)
                getSubscriptionModel.marketID = int.Parse(SubscriptionModel.MarketModel.ID);
            getSubscriptionModel.subscriptionNumber = SubscriptionModel.SubscriptionNumber;
            if (SubscriptionModel.SubscriptionStatus != null)
                getSubscriptionModel.status = SubscriptionModel.SubscriptionStatus.ID;
            if (SubscriptionModel.Symbol != null)
                getSubscriptionModel.symbolID = SubscriptionModel.Symbol.ID;
            return getSubscriptionModel;
        }
        /// <summary>
        /// Maps one subscription row to SubscriptionDetails, resolving the market, status and
        /// symbol, and builds a Portfolio from the row's account names without a service call.
        /// </summary>
        public SubscriptionDetails MapToSubscriptionDetails(SubscriptionServiceReference.SubscriptionModel subscriptionModel)
        {
            var subscriptionDetails = new SubscriptionDetails()
            {
                ArabicClientName = subscriptionModel.clientArabicName,
                LatinClientName = subscriptionModel.cleintLatinName,
                AccountArabicNarrative = subscriptionModel.accountArabicName,
                AccountEnglishNarrative = subscriptionModel.accountLatinName,
                ClientID = subscriptionModel.clientId,
            };
            subscriptionDetails.SubscriptionDate = subscriptionModel.createdDate;
            // The fund clearance amount is converted to decimal and stored as display text in
            // Constants.PriceFormat, so it is no longer numeric on the target.
            subscriptionDetails.FundClearanceAmount = string.Format(Constants.PriceFormat, Convert.ToDecimal(subscriptionModel.fundClearanceAmount));

            subscriptionDetails.Market = _marketStructure.GetMarketByID(subscriptionModel.marketId);
            if (subscriptionDetails.Market != null)
                subscriptionDetails.Market.ID = subscriptionModel.marketId.ToString();
            subscriptionDetails.SubscriptionNumber = subscriptionModel.subscriptionNumber;
            // The status is looked up without a market key, and its ID is rewritten only when the
            // lookup succeeds.
            subscriptionDetails.SubscriptionStatus = (TradingModelInfrastructure.Models.LookUp.SubscriptionStatus)_tradingLookupsService.GetLookupItem<TradingModelInfrastructure.Models.LookUp.SubscriptionStatus>(subscriptionModel.subscriptionStatus, "");
            if (subscriptionDetails.SubscriptionStatus != null)
                subscriptionDetails.SubscriptionStatus.ID = subscriptionModel.subscriptionStatus;
            subscriptionDetails.Symbol = _marketStructure.GetSymbol(subscriptionModel.symbolId, subscriptionModel.marketId.ToString());
            subscriptionDetails.Quantity = subscriptionModel.quantity;
            // As in the monitor mappers, short and full names both take the row's single account
            // name per language.
            subscriptionDetails.Portfolio = new Portfolio(_container) { ID = subscriptionModel.accountNumber.ToString(), ClientId = subscriptionModel.clientId };
            subscriptionDetails.Portfolio.ArabicShortName = subscriptionDetails.Portfolio.ArabicFullName = subscriptionModel.accountArabicName;
            subscriptionDetails.Portfolio.EnglishShortName = subscriptionDetails.Portfolio.EnglishFullName = subscriptionModel.accountLatinName;
            subscriptionDetails.Portfolio.ID = subscriptionModel.accountNumber.ToString();
            return subscriptionDetails;
        }
        #endregion
    }
}
