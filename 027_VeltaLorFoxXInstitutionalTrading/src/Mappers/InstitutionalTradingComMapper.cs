/*
 * Translates between the institutional trading web service's data types and the client's trading
 * models. MapToOrderDetails turns one service order-monitor record into an OrderDetails. It fills
 * the order's broker, status, type and other lookups, its accounts, custodian, market, symbol and
 * portfolio through the injected services, keyed by the record's market ID where a lookup needs
 * one. MapToIntsitutionalWarning copies a service warning into the client warning model.
 * MapToAvailableTicketsRequest goes the other way and builds the service's ticket search request
 * from a ticket monitor filter. The mapper keeps no state of its own beyond the injected services.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference;
using VeltaLor.FoxX.InstitutionalTradingCom.Models;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Utilities.Connectors;
using Exception = System.Exception;

namespace VeltaLor.FoxX.InstitutionalTradingCom.Mappers
{
    public class InstitutionalTradingComMapper
    {
        /// <summary>
        /// Used only to create the OrderDetails instance, so how that object is built follows the
        /// container's registration for the type.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IMarketStructure _marketStructure;
        private readonly ILookupsService _tradingLookupsService;
        private readonly ITradingService _tradingService;

        public InstitutionalTradingComMapper(IUnityContainer container,
            LocalizationService localizationService, IMarketStructure marketStructure,
            ILookupsService lookupsService,
            ITradingService tradingService)
        {
            _container = container;
            _marketStructure = marketStructure;
            _tradingLookupsService = lookupsService;
            _tradingService = tradingService;
        }

        /// <summary>
        /// Lookups and service fetches may return null; the null checks below then leave that
        /// property null instead of failing, while plain scalar fields are copied as received.
        /// </summary>
        public OrderDetails MapToOrderDetails(OrderMonitorModel orderMonitorModel)
        {
            var orderDetails = _container.Resolve<OrderDetails>();

            orderDetails.ArabicClientName = orderMonitorModel.arabicClientName;
            // A missing average execution price becomes 0.
            orderDetails.AverageExecutionPrice = orderMonitorModel.averageExecutionPriceField.GetValueOrDefault(0);
            orderDetails.CreatedByID = orderMonitorModel.createdByID;
            // Lookup items are keyed by the item's code plus the market ID as a string, so the
            // same code can resolve differently per market.
            orderDetails.Broker = _tradingLookupsService.GetLookupItem<Broker>(orderMonitorModel.createdByID,
                orderMonitorModel.marketID.ToString());
            orderDetails.LatinClientName = orderMonitorModel.latinClientName;
            orderDetails.OrderDate = orderMonitorModel.orderDate;
            orderDetails.TransactionType =
                (TransactionType)_tradingLookupsService.GetLookupItem<TransactionType>(
                    orderMonitorModel.transactionType, orderMonitorModel.marketID.ToString());
            orderDetails.AccountArabicNarrative = orderMonitorModel.accountArabicNarrative;
            orderDetails.AccountEnglishNarrative = orderMonitorModel.accountEnglishNarrative;

            orderDetails.CashAccount = _tradingService.GetCacheAccount(
                orderMonitorModel.clientID,
                orderMonitorModel.cashAccountNumber);
            // When found, the account's ID is set to the record's cash account number; custodian,
            // fill term, market, status, order type and portfolio follow the same pattern below.
            if (orderDetails.CashAccount != null) orderDetails.CashAccount.ID = orderMonitorModel.cashAccountNumber;


            orderDetails.BankID = orderMonitorModel.bankID;
            orderDetails.ClientID = orderMonitorModel.clientID;
            orderDetails.ContractNumber = orderMonitorModel.contractNumber;

            orderDetails.Custodian = _tradingService.GetCustodianByID(
                orderMonitorModel.clientID,
                orderMonitorModel.custodianID);
            if (orderDetails.Custodian != null) orderDetails.Custodian.ID = orderMonitorModel.custodianID;

            orderDetails.DiscVolume = orderMonitorModel.discVolume;
            orderDetails.ExecutedQuantity = orderMonitorModel.executedQuantity;
            DateTime expDate;
            // The parse result is ignored: an empty or differently shaped expiry string leaves
            // expDate at DateTime.MinValue, which is then stored as the expiry. The quoted slashes
            // stay literal whatever the current culture's date separator is, and the null provider
            // means the current culture is used.
            DateTime.TryParseExact(orderMonitorModel.expiryDate,
                "dd'/'MM'/'yyyy HH:mm:ss",
                null, DateTimeStyles.None, out expDate);
            orderDetails.ExpiryDate = expDate;
            orderDetails.FillTerm = (OrderFillTerm)_tradingLookupsService.GetLookupItem<OrderFillTerm>(
                orderMonitorModel.fillTerm, orderMonitorModel.marketID.ToString());
            if (orderDetails.FillTerm != null) orderDetails.FillTerm.ID = orderMonitorModel.fillTerm;
            orderDetails.Market = _marketStructure.GetMarketByID(orderMonitorModel.marketID);

            // The record carries the market ID as a number while the model's ID is a string, hence
            // ToString.
            if (orderDetails.Market != null) orderDetails.Market.ID = orderMonitorModel.marketID.ToString();

            orderDetails.MarketOrderNumber = orderMonitorModel.marketOrderNumber;
            orderDetails.MinQuantity = orderMonitorModel.minQuantity;
            orderDetails.OrderNumber = orderMonitorModel.orderNumber;
            orderDetails.OrderStatus = (OrderStatus)_tradingLookupsService.GetLookupItem<OrderStatus>(
                orderMonitorModel.orderStatus, orderMonitorModel.marketID.ToString());
            if (orderDetails.OrderStatus != null) orderDetails.OrderStatus.ID = orderMonitorModel.orderStatus;
            orderDetails.OrderType = (OrderType)_tradingLookupsService.GetLookupItem<OrderType>(
                orderMonitorModel.orderType, orderMonitorModel.marketID.ToString());
            if (orderDetails.OrderType != null) orderDetails.OrderType.ID = orderMonitorModel.orderType;
            orderDetails.Price = orderMonitorModel.price;
            // The symbol is found by product ID within the record's market.
            orderDetails.Symbol = _marketStructure.GetSymbol(
                orderMonitorModel.productID,
                orderMonitorModel.marketID.ToString());
            orderDetails.Quantity = orderMonitorModel.quantity;
            orderDetails.RemainingQuantity = orderMonitorModel.remainingQuantity;
            orderDetails.StopLossDirection =
                (StopLossDirection)_tradingLookupsService.GetLookupItem<StopLossDirection>(
                    orderMonitorModel.stopLossDirection, orderMonitorModel.marketID.ToString());
            orderDetails.TicketNumber = orderMonitorModel.ticketNumber;
            orderDetails.TriggerPrice = ConnectorsHandlings.ConvertToDecimal(orderMonitorModel.triggerPrice);
            orderDetails.StopLossOrderField =
                (StopLossOrderField)_tradingLookupsService.GetLookupItem<StopLossOrderField>(
                    orderMonitorModel.triggerPriceType, orderMonitorModel.marketID.ToString());
            orderDetails.Portfolio = _tradingService.GetPortfolioByID(orderMonitorModel.clientID,
                orderMonitorModel.accountNumber);
            // The portfolio receives both the record's portfolio status and its account number,
            // converted to a string ID.
            if (orderDetails.Portfolio != null) orderDetails.Portfolio.Status = orderMonitorModel.protfolioStatus;
            if (orderDetails.Portfolio != null) orderDetails.Portfolio.ID = orderMonitorModel.accountNumber.ToString();

            return orderDetails;
        }

        public IntsitutionalWarningModel MapToIntsitutionalWarning(WarningModel warningModel)
        {
            return new IntsitutionalWarningModel()
            {
                OrderNumber = warningModel.orderNumber,
                TicketNumber = warningModel.ticketNumber,
                ReplyCode = warningModel.replyCode,
                ReplyMessage = warningModel.replyMessage
            };
        }

        /// <summary>
        /// Each filter part that is null leaves its request field unset, so the service does not
        /// filter on it. Any exception raised while building is passed to HandleException and the
        /// method then returns null, the same result as a null filter.
        /// </summary>
        public AvailableTicketsRequest MapToAvailableTicketsRequest(TicketMonitor ticketMonitorModel)
        {
            try
            {
                if (ticketMonitorModel == null)
                {
                    return null;
                }

                var request = new AvailableTicketsRequest();
                request.ticketNumber = ticketMonitorModel.TicketNumber;

                if (ticketMonitorModel.Broker != null)
                {
                    request.assigneeBroker = ticketMonitorModel.Broker.ID;
                }

                if (ticketMonitorModel.Client != null)
                {
                    request.clientId = ticketMonitorModel.Client.ID;
                }

                // -1 is sent when no market is chosen. A non-numeric market ID makes TryParse set
                // marketId to 0, not -1.
                var marketId = -1;
                if (ticketMonitorModel.Market != null && !string.IsNullOrEmpty(ticketMonitorModel.Market.ID))
                {
                    int.TryParse(ticketMonitorModel.Market.ID, out marketId);
                }

                request.marketId = marketId;

                if (ticketMonitorModel.Symbol != null)
                {
                    request.productId = ticketMonitorModel.Symbol.ID;
                }

                if (ticketMonitorModel.DefaultOrderType != null)
                {
                    request.orderType = ticketMonitorModel.DefaultOrderType.ID;
                }

                // A buy side maps to B and a sell side to S; a side that is neither leaves
                // orderSide unset.
                if (ticketMonitorModel.TicketSide != null)
                {
                    if (ticketMonitorModel.TicketSide.IsBuy)
                    {
                        request.orderSide = "B";
                    }
                    else if (ticketMonitorModel.TicketSide.IsSell)
                    {
                        request.orderSide = "S";
                    }
                }

                if (ticketMonitorModel.TicketStatus != null)
                {

                    var outstandingId = "3";

                    // A missing status ID, or the status with ID 3 and name Outstanding, sends a
                    // null status so the service gets no status filter; any other status passes
                    // its ID through.
                    if (ticketMonitorModel.TicketStatus.ID == null ||
                        (ticketMonitorModel.TicketStatus.ID.Equals(outstandingId) &&
                         ticketMonitorModel.TicketStatus.Name.Equals("Outstanding")))
                    {
                        request.status = null;
                    }
                    else
                    {
                        request.status = ticketMonitorModel.TicketStatus.ID;
                    }
                }

                if (ticketMonitorModel.Portfolio != null)
                {
                    // long.Parse throws on a non-numeric portfolio ID; the catch below then makes
                    // the method return null.
                    request.accountNumber = long.Parse(ticketMonitorModel.Portfolio.ID);
                }

                if (ticketMonitorModel.Creator != null)
                {
                    request.createdBy = ticketMonitorModel.Creator.ID;
                }

                request.outstandingFlag = ticketMonitorModel.IsCheckedOustanding;

                // Each date bound is formatted with Constants.DateTimeFormat; an unset bound
                // leaves that end of the range open.
                if (ticketMonitorModel.From.HasValue)
                {
                    request.fromDate = ticketMonitorModel.From.Value.ToString(Constants.DateTimeFormat);
                }

                if (ticketMonitorModel.To.HasValue)
                {
                    request.toDate = ticketMonitorModel.To.Value.ToString(Constants.DateTimeFormat);
                }

                return request;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

            return null;
        }
    }
}
