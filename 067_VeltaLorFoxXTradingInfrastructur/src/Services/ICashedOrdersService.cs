/*
 * Exposes executed orders as a FoxBindingList through a getter only, so callers can change its
 * contents but cannot assign a new list through this interface.
 */
using System.Security;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{
    public interface ICashedOrdersService
    {
        FoxBindingList<OrderDetails> ExecutedOrders { get; }
    }
}
