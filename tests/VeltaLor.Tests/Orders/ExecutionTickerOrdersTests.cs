using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Tests.Trading;
using Xunit;

namespace VeltaLor.Tests.Orders
{
    public class ExecutionTickerOrdersTests
    {
        [Fact]
        public void OrdersTheBrokerReportsAreKeptNewestFirstForTheExecutionTicker()
        {
            using (var bed = new TradingTestBed())
            {
                var orders = bed.Container.Resolve<ICashedOrdersService>();
                var monitor = bed.Container.Resolve<IEventAggregator>().GetEvent<OrderMonitorEvent>();
                var first = new OrderDetails();
                var second = new OrderDetails();

                monitor.Publish(first);
                monitor.Publish(second);

                Assert.Equal(new[] { second, first }, orders.ExecutedOrders);
            }
        }
    }
}
