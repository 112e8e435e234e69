/*
 * Declares the trading contract for placing, modifying, cancelling, saving and approving orders,
 * including conditional, cross and basket orders, and for reading clients, portfolios, positions
 * and order statistics. Most operations report their outcome through out parameters such as
 * message, replyCode or an OperationResult, so callers must check these after each call. Most
 * password parameters are SecureString, but ActivateSuspendOrder and GetOrderDetails take the
 * password as a plain string. The interface also exposes a client list, a client dictionary keyed
 * by string and per-client portfolio positioning as properties, so callers can reach client state
 * shared across calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;
using Portofolio = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{
    /// <summary>
    /// common shared engine functions between office and institution use cases
    /// </summary>
    public interface ITradingService
    {
        /// <summary>
        /// Returns a TradingReponse rather than using out parameters; accountNumber is nullable, so
        /// the signature accepts null for it.
        /// </summary>
        TradingReponse CancelOrder(string orderId, string clientId, long? accountNumber, string statusWarning, SecureString password);
        FoxObservableCollection<Client> GetInstitutionalOwnerClients(string instituionId);

        /// <summary>
        /// Active the suspended order.
        /// </summary>
        /// <param name="orderNumber">Order Number</param>
        /// <param name="warningConfrimation">Warning confirmation</param>
        /// <returns></returns>
        ResponseBase ActivateSuspendOrder(string orderNumber, string clientId, string password, string action, string warningConfrimation);
        /// <summary>
        /// Returns nothing, so the order's outcome reaches the caller only through message and
        /// replyCode; simulate is passed along with the order.
        /// </summary>
        void PlaceNewOrder(OrderDetails order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode);
        /// <summary>
        /// Conditional counterpart of PlaceNewOrder that also returns a BindingList of
        /// LiquidationOrdersModel alongside message and replyCode.
        /// </summary>
        BindingList<LiquidationOrdersModel> PlaceNewConditionalOrder(COSaveConditionalOrderModel order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode);
        /// <summary>
        /// Unlike PlaceNewOrder, takes no orderConfirmation or simulate flag.
        /// </summary>
        void PlaceCrossOrder(CrossOrderDetails order, SecureString password, string statusWarning, out string message, out string replyCode);
        OrderTransactionDetails GetOrderTransactionDetails(string clientID, string orderNumber, SecureString password, out string message);
        HitTakeQuantity CalculateHitTakeAmount(CalculateHitTakeQuantityCriteria calculateHitTakeQuantityCriteria, out string message);
        /// <summary>
        /// Takes the password as a plain string, while GetOrderTransactionDetails above takes a
        /// SecureString.
        /// </summary>
        OrderDetails GetOrderDetails(string clientId, string orderNumber, string password, out string message);
        /// <summary>
        /// Looks up a saved order by number alone, with no client id or password.
        /// </summary>
        OrderDetails GetSavedOrderDetails(string orderNumber, out string message);

        /// <summary>
        /// The password comes after statusWarning and orderConfirmation here, while PlaceNewOrder
        /// puts it before them, so positional arguments cannot be copied between the two calls.
        /// </summary>
        void ModifyOrder(OrderDetails order, string statusWarning, string orderConfirmation, SecureString password, bool simulate, out string message, out string replyCode);
        BindingList<OrderDetails> GetOrderMonitor(OrderMonitor orderMonitorModel, out string message);

        /// <summary>
        /// Takes no session id or language, unlike the connector method of the same name.
        /// </summary>
        decimal GetExchangeRate(string fromCurrency, string toCurrency, out string message);
        /// <summary>
        /// Each filter is nullable or a string, and allProducts is a separate flag; unlike most
        /// queries here, there is no out message.
        /// </summary>
        List<OrderStatistics> GetOrderStatistics(long? accountNumber, int? marketID, string clientID, string createdBy, string executeType, DateTime? fromDate, string orderStatusGroup,
                string orderType, string productID, DateTime? toDate, bool allProducts);
        /// <summary>
        /// Both optional arguments default to false and null, so a call with only clientId uses
        /// those defaults.
        /// </summary>
        Client GetClientData(string clientId, bool updateportfoliosproducts = false, string institutionalOwner = null);
        /// <summary>
        /// neglectCache and updateportfoliosproducts default to false, and institutionalOwner
        /// defaults to null.
        /// </summary>
        Client UpdateClientData(Client selectedClient, bool neglectCache = false, bool updateportfoliosproducts = false, string institutionalOwner = null);
        /// <summary>
        /// Returns a Portfolio for the given client; neglectcach and attachAccountBalance both
        /// default to false.
        /// </summary>
        Portofolio.Portfolio UpdatePortfolioData(Client selectedClient, Portofolio.Portfolio portfolio, bool neglectcach = false, bool attachAccountBalance = false);
        FoxBindingList<PortfolioLiquidationModel> GetPortfolioLiquidations(Client client, Portofolio.Portfolio portfolio, bool isUpdatingData = false);
        void UpdatePortfoliosProducts(Client selectedClient, bool neglectCache = false, bool updateportfoliosproducts = false);
        /// <summary>
        /// Unlike the other portfolio calls, reports a message through an out parameter.
        /// </summary>
        Portofolio.Portfolio getPortfolioBalance(Client client, Portofolio.Portfolio portfolio, out String message);
        /// <summary>
        /// The out form of GetShares gives nullable counts; the overload below returns the same
        /// lookup as a SharesModel.
        /// </summary>
        void GetShares(string clientId, string portfolioId, string productId, string marketId, out int? availableShares, out int? outstandingSahres);
        /// <summary>
        /// The out form of GetPosition yields nullable purchasePower and blockedAmount; the
        /// overload below returns a PortfolioPositionModel.
        /// </summary>
        void GetPosition(string clientId, string portfolioId, string productId, string marketId, out decimal? purchasePower, out decimal? blockedAmount);
        SharesModel GetShares(string clientId, string portfolioId, string productId, string marketId);
        PortfolioPositionModel GetPosition(string clientId, string portfolioId, string productId, string marketId);
        CashAccount GetCacheAccount(string ClientID, string cacheAccountNumber, bool updateportfoliosproducts = false);
        Custodian GetCustodianByID(string ClientID, string CustodianID, bool updateportfoliosproducts = false);
        /// <summary>
        /// PortfolioID is a long here, while GetShares and GetPosition take portfolioId as a
        /// string.
        /// </summary>
        Portofolio.Portfolio GetPortfolioByID(string ClientID, long PortfolioID, bool updateportfoliosproducts = false);
        BindingList<Portofolio.Portfolio> GetClientPorfolioPositioning(string clintId);
        List<OrderContract> GetClientContracts(string clientId, string portfolioId, Symbol symbol, out string message);
        FoxObservableCollection<Client> ClientsList { get; set; }
        /// <summary>
        /// A ConcurrentDictionary, so several threads can add and look up clients without outside
        /// locking.
        /// </summary>
        ConcurrentDictionary<String, Client> ClientsDictionary { get; set; }
        /// <summary>
        /// Get-only, so callers cannot replace the dictionary, though they can still change its
        /// contents.
        /// </summary>
        Dictionary<String, BindingList<Portofolio.Portfolio>> ClientPortfoioPositioning { get; }

        /// <summary>
        /// Takes and returns an OrderCalculatorModel, with any problem reported through message.
        /// </summary>
        OrderCalculatorModel OrderCalculating(OrderCalculatorModel orderCalculatorModel, out string message);
        List<SuspendedOrder> GetSuspendedOrders(DateTime fromTransactionDate, DateTime toTransactionDate, string marketId, string orderType, string productId, string queryLevel, out string replayMessage);

        /// <summary>
        /// These three calls take the same six identifiers that select one suspended order.
        /// </summary>
        ClientPosition GetClientPosition(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);
        string ApproveSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);
        string RejectSuspendedOrder(string accountNumber, string clientId, string marketId, string orderNumber, string symbolId, string serialNumber, out string replayMessage);


        /// <summary>
        /// isFulliquidation is passed with the chosen portfolioLiquidationModels; outcome comes
        /// through both result and message.
        /// </summary>
        List<LiquidationOrdersModel> LiquidateProtfolio(string accountNumber, string clientId, string orderPeriod, DateTime? expiryDate, List<PortfolioLiquidationModel> portfolioLiquidationModels, bool isFulliquidation, SecureString password, out OperationResult result, out string message);

        List<GroupActionsOperationResult> ApproveRejectGroupOrders(string actionType, List<SuspendedOrder> suspendedOrders, out string replayMessage, out OperationResult result);
        /// <summary>
        /// Takes a supervisor's user name and SecureString password in addition to the caller's own
        /// password.
        /// </summary>
        List<GroupActionsOperationResult> ApplyGroupActions(string supervisorUserName, SecureString supervisorPassword, SecureString password, string actionType, string orderNumber,
            out OperationResult result, out string replyMessage);
        /// <summary>
        /// Applies one Price to the orders named by orderNumber.
        /// </summary>
        List<GroupActionsOperationResult> ModifyMultipleOrders(SecureString password, string orderNumber, decimal Price, out OperationResult result, out string replyMessage);
        BindingList<OrderDetails> GetSavedOrders(OrderMonitor savedOrderModel, out string message);
        BindingList<FOXConditionalBasketOrderMonitorModels> GetSavedConditionalOrders(FOXConditionalBasketOrderMonitorModels savedOrderModel, out string message);
        /// <summary>
        /// Returns an OperationResult and also sets one through the out parameter result.
        /// </summary>
        OperationResult DeleteSavedOrders(string savedOrdersIDs, out string message, out OperationResult result);

        /// <summary>
        /// savedOrdersIDs is one string; ignoreAllWarnings and isSimulate are passed with it.
        /// </summary>
        List<LiquidationOrdersModel> SubmitSavedOrders(string savedOrdersIDs, bool ignoreAllWarnings, bool isSimulate, SecureString password, out string message,
            out OperationResult result);

        /// <summary>
        /// Has no simulate flag, unlike SubmitSavedOrders.
        /// </summary>
        BindingList<LiquidationOrdersModel> SendNowConditionalOrders(string savedOrdersIDs, bool ignoreAllWarnings, SecureString password,
                    out string message, out OperationResult result);

        /// <summary>
        /// orderReplyCode and orderReplyMessage are optional and default to null.
        /// </summary>
        void ModifyBasketOrders(OrderDetails orderDetails, SecureString password, out string message, out OperationResult result,
            string orderReplyCode = null, string orderReplyMessage = null);
        void SaveToBasket(OrderDetails orderRequest, SecureString password, out string message, out OperationResult result);

        /// <summary>
        /// Conditional counterpart of ModifyOrder, with the same parameter order.
        /// </summary>
        void ModifyConditionalOrder(COSaveConditionalOrderModel order, string statusWarning, string orderConfirmation, SecureString password, bool simulate,
            out string message, out string replyCode);
        COSaveConditionalOrderModel GetOrderConditionalDetails(string itemID, out string message);

        /// <summary>
        /// Returns a list of LiquidationOrdersModel and a message, while ActivateSuspendOrder
        /// returns a ResponseBase.
        /// </summary>
        BindingList<LiquidationOrdersModel> ActivateSuspendCo(string actionField, string conditionalBasketOrderNumberField, SecureString passwordField, string warningConfirmationField, out string message);

        BindingList<LiquidationOrdersModel> DeleteConditionalOrders_mapper(string itemId, out string message, out OperationResult result);
    }


}
