using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.Tests.Trading;
using Xunit;

namespace VeltaLor.Tests.Orders
{
    /// <summary>The order service stand-in, also answering the suspended orders screen and the order statistics from the request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SuspendedOrdersStandIn : OrderServiceStandIn, orderservicePortType
    {
        getSuspendedOrdersResponse orderservicePortType.getSuspendedOrders(getSuspendedOrdersRequest request)
        {
            var query = request.request;
            var order = new SuspendedOrderModel { orderNumber = query.marketId + "/" + query.productId + "/" + query.queryLevel, clientId = "C1", accountNumber = "77", serialNumber = "S" + query.orderType, quantity = 10, price = 20m };
            ConnectorsHandlings.SetSpecifiedFields(order);
            return new getSuspendedOrdersResponse { @return = new SuspendedOrdersResponse { replyCode = "0", replyMessage = query.fromTransactionDate, suspendedOrdersModel = new[] { order } } };
        }

        approveSuspendedOrderResponse orderservicePortType.approveSuspendedOrder(approveSuspendedOrderRequest1 request)
        {
            var order = request.request;
            return new approveSuspendedOrderResponse { @return = new BaseResponse { replyCode = "0", replyMessage = "approved " + order.clientId + "/" + order.accountNumber + "/" + order.orderNumber + "/" + order.serialNumber } };
        }

        rejectSuspendedOrderResponse orderservicePortType.rejectSuspendedOrder(rejectSuspendedOrderRequest request)
        {
            var order = request.request;
            return new rejectSuspendedOrderResponse { @return = new BaseResponse { replyCode = "R", replyMessage = "rejected " + order.orderNumber + "/" + order.productId } };
        }

        checkApprovePositionResponse orderservicePortType.checkApprovePosition(checkApprovePositionRequest request)
        {
            var order = request.request;
            var balance = new PortfolioBalance { purchasePower = long.Parse(order.accountNumber) * 100, linkStatus = "Live" };
            var position = new ClientPositionResponse { replyCode = "0", approve = order.clientId == "C1", portfolioPosition = balance };
            ConnectorsHandlings.SetSpecifiedFields(balance);
            ConnectorsHandlings.SetSpecifiedFields(position);
            return new checkApprovePositionResponse { @return = position };
        }

        approveRejectGroupOrdersResponse orderservicePortType.approveRejectGroupOrders(approveRejectGroupOrdersRequest1 request)
        {
            var group = request.request;
            var results = group.approveRejectedOrders.Select(o => new OperationResultModel { orderNumber = o.orderNumber, replyMessage = group.actinType + " " + o.serialId }).ToArray();
            return new approveRejectGroupOrdersResponse { @return = new GroupActionsResponse { replyCode = ReplyCode, replyMessage = "reply " + ReplyCode, operationResults = results } };
        }

        activateSuspendOrderResponse orderservicePortType.activateSuspendOrder(activateSuspendOrderRequest1 request)
        {
            var order = request.request;
            return new activateSuspendOrderResponse { @return = new BaseResponse { replyCode = order.password == "pw" ? "0" : "X", replyMessage = order.action + " " + order.orderNumber } };
        }

        getOrderStatisticsResponse orderservicePortType.getOrderStatistics(getOrderStatisticsRequest request)
        {
            var filter = request.request.orderStatisticsFilter;
            var stats = new OrderStatisticsModel { orderCount = filter.accountNumber, marketId = filter.marketID, productId = filter.productID, totalBuyAmountExecuted = filter.marketID * 100m, totalBuyQuantityExecuted = filter.clientID.Length };
            ConnectorsHandlings.SetSpecifiedFields(stats);
            return new getOrderStatisticsResponse { @return = new OrderStatisticsResponse { replyCode = ReplyCode, orderStatisticsModels = new[] { stats } } };
        }
    }

    public class SuspendedOrdersAndStatisticsTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly SuspendedOrdersStandIn _service = new SuspendedOrdersStandIn();
        private readonly ITradingService _trading;

        public SuspendedOrdersAndStatisticsTests()
        {
            _bed.Host<orderservicePortType, orderservicePortTypeClient>(_service, "orderserviceHttpSoap11Endpoint", _bed.Container.Resolve<ITradingServiceConnector>(), "_serviceClient");
            _trading = _bed.Container.Resolve<ITradingService>();
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void SuspendedOrdersAreListedForTheFilterTheScreenSends()
        {
            string message;
            var orders = _trading.GetSuspendedOrders(new DateTime(2024, 3, 1), new DateTime(2024, 3, 2), "3", "2", "SYM", "L1", out message);

            var order = orders.Single();
            Assert.Equal("3/SYM/L1", order.OrderNumber);
            Assert.Equal("S2", order.SerialNumber);
            Assert.Equal("C1", order.ClientId);
            Assert.Equal(20m, order.Price);
            Assert.False(string.IsNullOrEmpty(message));
        }

        [Fact]
        public void ASuspendedOrderIsApprovedOrRejectedAndGivesTheServersCodeAndMessage()
        {
            string message;
            Assert.Equal("0", _trading.ApproveSuspendedOrder("77", "C1", "3", "O1", "SYM", "S1", out message));
            Assert.Equal("approved C1/77/O1/S1", message);

            Assert.Equal("R", _trading.RejectSuspendedOrder("77", "C1", "3", "O1", "SYM", "S1", out message));
            Assert.Equal("rejected O1/SYM", message);
        }

        [Fact]
        public void TheClientsPositionTellsWhetherTheOrderMayBeApprovedWithThePortfoliosBalance()
        {
            string message;
            var position = _trading.GetClientPosition("7", "C1", "3", "O1", "SYM", "S1", out message);

            Assert.True(position.CanApprove);
            Assert.Equal(700m, position.Balance.PurchasePower);
            Assert.False(_trading.GetClientPosition("7", "C2", "3", "O1", "SYM", "S1", out message).CanApprove);
        }

        [Fact]
        public void SelectedSuspendedOrdersAreApprovedTogetherAndARefusalGivesNoResults()
        {
            var selected = new List<SuspendedOrder> { new SuspendedOrder { OrderNumber = "O1", SerialNumber = "S1" }, new SuspendedOrder { OrderNumber = "O2", SerialNumber = "S2" } };
            string message;
            OperationResult result;
            _service.ReplyCode = "0";
            var results = _trading.ApproveRejectGroupOrders("A", selected, out message, out result);

            Assert.Equal(OperationResult.Success, result);
            Assert.Equal(new[] { "O1:A S1", "O2:A S2" }, results.Select(r => r.OrderNumber + ":" + r.ActionResult));

            _service.ReplyCode = "X";
            Assert.Null(_trading.ApproveRejectGroupOrders("A", selected, out message, out result));
            Assert.NotEqual(OperationResult.Success, result);
        }

        [Fact]
        public void ASuspendedOrderIsActivatedWithThePasswordAndAnyReplyButZeroFails()
        {
            var activated = _trading.ActivateSuspendOrder("O1", "C1", "pw", "A", null);
            Assert.Equal(OperationResult.OK, activated.Result);
            Assert.Equal("A O1", activated.ReplayMessage);

            Assert.Equal(OperationResult.Fail, _trading.ActivateSuspendOrder("O1", "C1", "bad", "A", null).Result);
        }

        [Fact]
        public void OrderStatisticsAreAskedForTheFilterAndAnUnsetPortfolioOrMarketIsSentAsMinusOne()
        {
            _service.ReplyCode = "0";
            var stats = _trading.GetOrderStatistics(77, 3, "C12", null, "", null, null, null, "SYM", null, false).Single();
            Assert.Equal(77, stats.OrderCount);
            Assert.Equal(300m, stats.TotalBuyAmountExecuted);
            Assert.Equal(3, stats.TotalBuyQuantityExecuted);

            var all = _trading.GetOrderStatistics(null, null, "C12", null, "", null, null, null, null, null, true).Single();
            Assert.Equal(-1, all.OrderCount);
            Assert.Equal(-100m, all.TotalBuyAmountExecuted);

            _service.ReplyCode = "X";
            Assert.Null(_trading.GetOrderStatistics(77, 3, "C12", null, "", null, null, null, "SYM", null, false));
        }
    }
}
