/*
 * Contract for conditional basket order operations: saving, modifying, fetching orders and their
 * conditions, sending now, activating or suspending, and deleting. Every call reports a server
 * message through an out parameter, and some also return a reply code or an OperationResult. Four
 * of them take the user's password as a SecureString.
 */
using System.ComponentModel;
using System.Security;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{
    public interface IConditionalOrderServiceConnector
    {
        /// <summary>
        /// Save returns the same LiquidationOrdersModel list type as send now, activate or suspend,
        /// and delete.
        /// </summary>
        BindingList<LiquidationOrdersModel> SaveToConditionalOrders(COSaveConditionalOrderModel order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode);

        BindingList<FOXConditionalBasketOrderMonitorModels> GetConditionalBasketOrders(FOXConditionalBasketOrderMonitorModels orderModel, out string message);

        BindingList<LiquidationOrdersModel> sendNowConditionalBasketOrder(string savedOrdersIDs, bool ignoreAllWarnings, SecureString password, out string message, out OperationResult result);

        void ModifyConditionalOrders(COSaveConditionalOrderModel order, string statusWarning, string orderConfirmation, SecureString password, bool simulate, out string message, out string replyCode);

        COSaveConditionalOrderModel GetBasketOrderConditions(string conditionalOrderNumber, out string message);

        BindingList<LiquidationOrdersModel> ActivateSuspendCo(string actionField, string conditionalBasketOrderNumberField, SecureString passwordField, string warningConfirmationField, out string message);

        BindingList<LiquidationOrdersModel> DeleteConditionalOrders(string itemId, out string message, out OperationResult result);
    }
}
