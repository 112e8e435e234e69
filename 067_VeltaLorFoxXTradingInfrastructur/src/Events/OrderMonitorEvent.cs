using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using Microsoft.Practices.Prism.Events;
using VeltaLor.Infrastructure.Utils;

namespace VeltaLor.FoxX.TradingInfrastructure.Events
{
    public class OrderMonitorEvent : CompositePresentationEvent<OrderDetails>
    {
    }
}
