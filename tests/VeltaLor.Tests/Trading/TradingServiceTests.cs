using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using Xunit;
using OrderDetails = VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails;

namespace VeltaLor.Tests.Trading
{
    /// <summary>Plain stand-in of the order service: answers from the request, with the reply code the test sets.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class OrderServiceStandIn : orderservicePortType
    {
        public string ReplyCode = "C";

        private T Reply<T>(T response) where T : BaseResponse
        {
            response.replyCode = ReplyCode;
            response.replyMessage = "reply " + ReplyCode;
            ConnectorsHandlings.SetSpecifiedFields(response);
            return response;
        }

        private OrderResponse Placed(PlaceOrderModel order)
        {
            return Reply(new OrderResponse
            {
                orderNumber = order.clientID + "/" + order.accountNumber + "/" + order.marketID + "/" + order.password,
                orderFees = order.price * order.quantity / 100
            });
        }

        public placeNewOrderResponse placeNewOrder(placeNewOrderRequest request) { return new placeNewOrderResponse { @return = Placed(request.request.placeOrderModel) }; }
        public modifyOrderResponse modifyOrder(modifyOrderRequest request) { return new modifyOrderResponse { @return = Placed(request.request.modifyOrderModel) }; }
        public cancelOrderResponse cancelOrder(cancelOrderRequest1 request) { return new cancelOrderResponse { @return = Reply(new BaseResponse()) }; }

        public getOrderMonitorResponse getOrderMonitor(getOrderMonitorRequest request)
        {
            var query = request.request.orderMonitorRequestModel;
            var order = new OrderMonitorModel { clientID = query.clientID, accountNumber = query.accountNumber, marketID = 3, orderNumber = "O1", quantity = 10 };
            ConnectorsHandlings.SetSpecifiedFields(order);
            return new getOrderMonitorResponse { @return = Reply(new OrderMonitorResponse { orderMonitorModels = new[] { order } }) };
        }

        public getExchangeRateResponse getExchangeRate(getExchangeRateRequest request)
        {
            var rate = request.request.fromCurrency == request.request.toCurrency ? 1m : 3.75m;
            return new getExchangeRateResponse { @return = new ExchangeRateResponse { result = rate, resultSpecified = true } };
        }

        public rejectSuspendedOrderResponse rejectSuspendedOrder(rejectSuspendedOrderRequest request) => throw new NotSupportedException();
        public calculateHitTakeAmountResponse calculateHitTakeAmount(calculateHitTakeAmountRequest request) => throw new NotSupportedException();
        public approveRejectGroupOrdersResponse approveRejectGroupOrders(approveRejectGroupOrdersRequest1 request) => throw new NotSupportedException();
        public getOrderStatisticsResponse getOrderStatistics(getOrderStatisticsRequest request) => throw new NotSupportedException();
        public getClientContractsResponse getClientContracts(getClientContractsRequest request) => throw new NotSupportedException();
        public checkApprovePositionResponse checkApprovePosition(checkApprovePositionRequest request) => throw new NotSupportedException();
        public applyGroupActionsResponse applyGroupActions(applyGroupActionsRequest1 request) => throw new NotSupportedException();
        public getOrderTransactionDetailsResponse getOrderTransactionDetails(getOrderTransactionDetailsRequest request) => throw new NotSupportedException();
        public getOrderDetailsResponse getOrderDetails(getOrderDetailsRequest request) => throw new NotSupportedException();
        public activateSuspendOrderResponse activateSuspendOrder(activateSuspendOrderRequest1 request) => throw new NotSupportedException();
        public getSuspendedOrdersResponse getSuspendedOrders(getSuspendedOrdersRequest request) => throw new NotSupportedException();
        public modifyMultipleOrdersResponse modifyMultipleOrders(modifyMultipleOrdersRequest request) => throw new NotSupportedException();
        public placeCrossOrderResponse placeCrossOrder(placeCrossOrderRequest request) => throw new NotSupportedException();
        public callOrderCalculatorResponse callOrderCalculator(callOrderCalculatorRequest request) => throw new NotSupportedException();
        public approveSuspendedOrderResponse approveSuspendedOrder(approveSuspendedOrderRequest1 request) => throw new NotSupportedException();
    }

    public class TradingServiceTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly OrderServiceStandIn _service = new OrderServiceStandIn();
        private readonly ITradingService _trading;

        public TradingServiceTests()
        {
            _bed.Host<orderservicePortType, orderservicePortTypeClient>(_service, "orderserviceHttpSoap11Endpoint", _bed.Container.Resolve<ITradingServiceConnector>(), "_serviceClient");
            _trading = _bed.Container.Resolve<ITradingService>();
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        private OrderDetails Order()
        {
            var order = new OrderDetails();
            order.ClientID = "C1";
            order.Portfolio = new Portfolio(_bed.Container) { ID = "77" };
            order.Market = new FoxX.PricingModelInfrastructure.Models.MarketModel { ID = "3" };
            order.Price = 20m;
            order.Quantity = 10;
            return order;
        }

        [Fact]
        public void APlacedOrderIsSentWithItsPortfolioMarketAndPasswordAndTakesTheServersNumberAndFees()
        {
            var order = Order();
            string message, replyCode;
            _trading.PlaceNewOrder(order, TradingTestBed.Password("pw"), null, null, false, out message, out replyCode);

            Assert.Equal(OperationResult.OK, order.OperationResult);
            Assert.Equal("C1/77/3/pw", order.OrderNumber);
            Assert.Equal(2m, order.FeesAmount);
        }

        [Fact]
        public void AModifiedOrderWaitingForApprovalIsAcceptedAndAnyOtherCodeFails()
        {
            var order = Order();
            string message, replyCode;
            _service.ReplyCode = "WP";
            _trading.ModifyOrder(order, null, null, TradingTestBed.Password("pw"), false, out message, out replyCode);
            Assert.Equal(OperationResult.OK, order.OperationResult);

            _service.ReplyCode = "X";
            _trading.ModifyOrder(order, null, null, TradingTestBed.Password("pw"), false, out message, out replyCode);
            Assert.Equal(OperationResult.Fail, order.OperationResult);
            Assert.Equal("reply X", message);
        }

        [Fact]
        public void ACancelledOrderIsConfirmedAndAClosedSessionLogsOutAndInAgain()
        {
            Assert.Equal(OperationResult.OK, _trading.CancelOrder("O1", "C1", 77, null, TradingTestBed.Password("pw")).OperationResult);
            Assert.Empty(_bed.LogIn.ReLogIns);

            _service.ReplyCode = "NL";
            var result = _trading.CancelOrder("O1", "C1", 77, null, TradingTestBed.Password("pw"));

            Assert.Equal(OperationResult.Failed, result.OperationResult);
            Assert.Equal(new[] { "reply NL" }, _bed.LogIn.ReLogIns);
        }

        [Fact]
        public void TheOrderMonitorMapsEachOrderOfTheClientsPortfolioAndAnyReplyButZeroGivesNone()
        {
            _service.ReplyCode = "0";
            string message;
            var orders = _trading.GetOrderMonitor(new OrderMonitor { ClientId = "C1", Portfolio = new Portfolio(_bed.Container) { ID = "77" } }, out message);

            var order = orders.Single();
            Assert.Equal("O1", order.OrderNumber);
            Assert.Equal("C1", order.ClientID);
            Assert.Equal("77", order.Portfolio.ID);
            Assert.Equal("Main market", order.Market.EnglishFullName);

            _service.ReplyCode = "-1";
            Assert.Null(_trading.GetOrderMonitor(new OrderMonitor(), out message));
            Assert.Equal("reply -1", message);
        }

        [Fact]
        public void TheExchangeRateIsTheServersRate()
        {
            string message;
            Assert.Equal(3.75m, _trading.GetExchangeRate("840", "682", out message));
        }
    }
}
