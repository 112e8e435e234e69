/*
 * Declares a connector contract for order operations: placing, modifying, cancelling and querying
 * orders, handling suspended orders, group actions and saved basket orders. Many members have the
 * same signatures as in ITradingService. It has no client or portfolio properties and none of the
 * conditional-order calls. GetExchangeRate also takes a session id and language, and
 * FillSuspendedOrder works on untyped objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{

    public interface ITradingServiceConnector
    {
        /// <summary>
        /// Same signature as ITradingService.CancelOrder, returning a TradingReponse.
        /// </summary>
        TradingReponse CancelOrder(string orderId, string clientId, long? accountNumber, string statusWarning, SecureString password);

        /// <summary>
        /// Acitves the sspended order.
        /// </summary>
        /// <param name="orderId">Order id</param>
        /// <param name="clientId">Client id</param>
        /// <param name="password">The password</param>
        /// <returns></returns>
        ResponseBase ActivateSuspendOrder(string orderId, string clientId, string password, string action, string warningConfirmation);

        /// <summary>
        /// Result reaches the caller only through message and replyCode, as the method returns
        /// nothing.
        /// </summary>
        void PlaceNewOrder(OrderDetails order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode);
        void PlaceCrossOrder(CrossOrderDetails order, SecureString password, string statusWarning, out string message, out string replyCode);
        OrderTransactionDetails GetOrderTransactionDetails(string clientID, string orderNumber, SecureString password, out string message);
        HitTakeQuantity CalculateHitTakeAmount(CalculateHitTakeQuantityCriteria calculateHitTakeQuantityCriteria, out string message);

        /// <summary>
        /// Takes the password as a plain string, unlike GetOrderTransactionDetails above.
        /// </summary>
        OrderDetails GetOrderDetails(string clientID, string orderNumber, string password, out string message);
        /// <summary>
        /// password comes after statusWarning and orderConfirmation, unlike PlaceNewOrder.
        /// </summary>
        void ModifyOrder(OrderDetails order, string statusWarning, string orderConfirmation, SecureString password, bool simulate, out string message, out string replyCode);
        BindingList<OrderDetails> GetOrderMonitor(OrderMonitor orderMonitorModel, out string message);
        /// <summary>
        /// Needs sessionId and lang in addition to the two currencies, unlike
        /// ITradingService.GetExchangeRate.
        /// </summary>
        decimal GetExchangeRate(string fromCurrency, string toCurrency, string sessionId, string lang, out string message);

        List<OrderStatistics> GetOrderStatistics(long? accountNumber, int? marketID, string clientID, string createdBy, string executeType, DateTime? fromDate, string orderStatusGroup,
                string orderType, string productID, DateTime? toDate, bool allProducts);

        List<OrderContract> GetClientContracts(string clientId, string portfolioId, Symbol symbol, out string message);

        OrderCalculatorModel OrderCalculating(OrderCalculatorModel orderCalculatorModel, out string message);
        List<SuspendedOrder> GetSuspendedOrders(DateTime fromTransactionDate, DateTime toTransactionDate, string marketId, string orderType, string productId,
            string queryLevel, out string replayMessage);
        ClientPosition GetClientPosition(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);
        string ApproveSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);
        string RejectSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);
        /// <summary>
        /// Takes and returns object, so callers must cast the result themselves.
        /// </summary>
        object FillSuspendedOrder(object order);
        /// <summary>
        /// actionType is a string applied to each SuspendedOrder in the list.
        /// </summary>
        List<GroupActionsOperationResult> ApproveRejectGroupOrders(string actionType, List<SuspendedOrder> suspendedOrders, out string replayMessage, out OperationResult result);
        /// <summary>
        /// Takes a supervisor's user name and SecureString password in addition to the caller's own
        /// password.
        /// </summary>
        List<GroupActionsOperationResult> ApplyGroupActions(string supervisorUserName, SecureString supervisorPassword, SecureString password, string actionType, string orderNumber,
            out OperationResult result, out string replyMessage);
        List<GroupActionsOperationResult> ModifyMultipleOrders(SecureString password, string orderNumber, decimal Price, out OperationResult result, out string replyMessage);
        BindingList<OrderDetails> GetSavedOrders(OrderMonitor savedOrderModel, out string message);
        /// <summary>
        /// Returns an OperationResult and also sets one through the out parameter result.
        /// </summary>
        OperationResult DeleteSavedOrders(string savedOrdersIDs, out string message, out OperationResult result);

        /// <summary>
        /// savedOrdersIDs is a single string, and isSimulate is passed along with it.
        /// </summary>
        List<LiquidationOrdersModel> SubmitSavedOrders(string savedOrdersIDs, bool ignoreAllWarnings, bool isSimulate, SecureString password, out string message,
            out OperationResult result);


        /// <summary>
        /// orderReplyCode and orderReplyMessage are optional and default to null.
        /// </summary>
        void ModifyBasketOrders(OrderDetails orderDetails, SecureString password, out string message, out OperationResult result,
            string orderReplyCode = null, string orderReplyMessage = null);
        void SaveToBasket(OrderDetails orderRequest, SecureString password, out string message, out OperationResult result);

    }
}
