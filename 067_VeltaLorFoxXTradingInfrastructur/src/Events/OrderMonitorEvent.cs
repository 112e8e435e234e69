/*
 * Prism event whose subscribers receive an OrderDetails payload when it is published.
 */
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.FoxX.TradingInfrastructure.Events
{
    public class OrderMonitorEvent : CompositePresentationEvent<OrderDetails>
    {
    }
}
