using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.TradingModule.Services
{
    /// <summary>
    /// Keeps every order transaction the broker reports (OrderMonitorEvent) since the start, newest
    /// first, so a screen opened later (the execution ticker) can show and filter them.
    /// </summary>
    public class CashedOrdersService : ICashedOrdersService
    {
        private readonly FoxBindingList<OrderDetails> _executedOrders = new FoxBindingList<OrderDetails>();

        public CashedOrdersService(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<OrderMonitorEvent>().Subscribe(OrderMonitorEventHandler, ThreadOption.PublisherThread, true);
        }

        public FoxBindingList<OrderDetails> ExecutedOrders
        {
            get { return _executedOrders; }
        }

        private void OrderMonitorEventHandler(OrderDetails order)
        {
            _executedOrders.Insert(0, order);
        }
    }
}
