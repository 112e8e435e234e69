using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService;
using VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Utils;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.Tests.Trading;
using OrderResponse = VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderResponse;
using Xunit;

namespace VeltaLor.Tests.OrderEntry
{
    /// <summary>The order service stand-in, also answering the order calculator, hit or take and cross orders from the request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CalculatorAndCrossOrderStandIn : OrderServiceStandIn, orderservicePortType
    {
        public string CrossReplyCode = "C";

        callOrderCalculatorResponse orderservicePortType.callOrderCalculator(callOrderCalculatorRequest request)
        {
            var query = request.request;
            var quantity = (long)Math.Floor(query.orderAmount.Value / query.price.Value);
            var result = new CalculateHitTakeQuantityModel { quantity = quantity, price = query.price, tradingAmount = quantity * query.price, fees = quantity * query.price / 100, orderAmount = query.orderAmount };
            ConnectorsHandlings.SetSpecifiedFields(result);
            var response = new CalculateHitTakeQuantityResponse { calculatedHitTakeQuantityModel = result, replyCode = "0" };
            return new callOrderCalculatorResponse { @return = response };
        }

        calculateHitTakeAmountResponse orderservicePortType.calculateHitTakeAmount(calculateHitTakeAmountRequest request)
        {
            // A take (buy) meets the offers at 10, a hit (sell) the bids at 8.
            var query = request.request;
            var price = query.orderType == ((int)OrderSide.Sell).ToString() ? 8m : 10m;
            var quantity = (long)Math.Floor(query.orderAmount / price);
            var result = new CalculateHitTakeQuantityModel { quantity = quantity, price = price, tradingAmount = quantity * price };
            ConnectorsHandlings.SetSpecifiedFields(result);
            return new calculateHitTakeAmountResponse { @return = new CalculateHitTakeQuantityResponse { calculatedHitTakeQuantityModel = result, replyCode = "0" } };
        }

        placeCrossOrderResponse orderservicePortType.placeCrossOrder(placeCrossOrderRequest request)
        {
            var cross = request.request.crossOrderModel;
            var response = new OrderResponse
            {
                replyCode = CrossReplyCode,
                replyMessage = "reply " + CrossReplyCode,
                orderNumber = cross.fromClientID + "/" + cross.fromAccountNumber + "/" + cross.orderType + "/" + cross.password,
                orderNumber2 = cross.toClientID + "/" + cross.toAccountNumber + "/" + cross.marketID + "/" + cross.productID,
                orderFees = cross.price * cross.quantity / 100,
                orderFees2 = cross.price * cross.quantity / 50
            };
            ConnectorsHandlings.SetSpecifiedFields(response);
            return new placeCrossOrderResponse { @return = response };
        }
    }

    /// <summary>Plain stand-in of the basket order service: submits each saved order named in the request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class BasketServiceStandIn : basketOrderServicePortType
    {
        public string ReplyCode = "0";

        public sumbitSavedOrdersResponse1 sumbitSavedOrders(sumbitSavedOrdersRequest1 request)
        {
            var submit = request.request;
            var response = new SumbitSavedOrdersResponse
            {
                replyCode = ReplyCode,
                replyMessage = "reply " + ReplyCode,
                savedOrderProcessConfirmationModel = submit.savedOrdersNumbers.Split(',').Select(saved => new SavedOrderProcessConfirmationModel
                {
                    savedOrderNumber = saved,
                    orderNumber = saved + "/" + submit.password,
                    symbolID = "SYM",
                    marketID = "3",
                    status = submit.simulate == true ? "S" : "Q"
                }).ToArray()
            };
            return new sumbitSavedOrdersResponse1 { @return = response };
        }

        public modifyBasketOrderResponse modifyBasketOrder(modifyBasketOrderRequest request) => throw new NotSupportedException();
        public saveToBasketResponse saveToBasket(saveToBasketRequest request) => throw new NotSupportedException();
        public getSavedOrdersResponse getSavedOrders(getSavedOrdersRequest request) => throw new NotSupportedException();
        public deletSavedOrdersResponse deletSavedOrders(deletSavedOrdersRequest request) => throw new NotSupportedException();
    }

    public class OrderEntryTradingTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly CalculatorAndCrossOrderStandIn _service = new CalculatorAndCrossOrderStandIn();
        private readonly ITradingService _trading;

        public OrderEntryTradingTests()
        {
            _bed.Host<orderservicePortType, orderservicePortTypeClient>(_service, "orderserviceHttpSoap11Endpoint", _bed.Container.Resolve<ITradingServiceConnector>(), "_serviceClient");
            _trading = _bed.Container.Resolve<ITradingService>();
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void TheOrderCalculatorTakesTheQuantityAmountsAndFeesTheServerWorksOutForTheOrder()
        {
            // As OrderCalculatorViewModel sends it: an order amount at a price on the client's portfolio.
            var calculation = new OrderCalculatorModel
            {
                OrderCalculatorType = new OrderCalculatorType { ID = "1" },
                Client = new Client { ID = "C1" },
                Portfolio = new Portfolio(_bed.Container) { ID = "77" },
                Symbol = new Symbol { ID = "SYM", Market = new MarketModel { ID = "3" } },
                Price = 30m,
                OrderAmount = 1000m
            };
            string message;
            var result = _trading.OrderCalculating(calculation, out message);

            Assert.Equal(33, result.Quantity);
            Assert.Equal(990m, result.TradeAmount);
            Assert.Equal(9.9m, result.Fees);
            Assert.Equal(30m, result.Price);
        }

        [Fact]
        public void AHitOrTakeSendsItsSideAndTakesTheQuantityAndPriceTheServerWorksOut()
        {
            // As OrderEntryViewModel.CalculateHitTake asks it: the screen's trading amount, sold (hit) on the product.
            var criteria = new FoxX.TradingInfrastructure.Models.CalculateHitTakeQuantityCriteria { ClientID = "C1", Market = new MarketModel { ID = "3" }, OrderAmount = 1000m, OrderType = OrderSide.Sell, Symbol = new Symbol { ID = "SYM" } };
            string message;
            var hit = _trading.CalculateHitTakeAmount(criteria, out message);

            Assert.Equal(OperationResult.OK, hit.OperationResult);
            Assert.Equal(125, hit.Quantity);
            Assert.Equal(8m, hit.Price);

            criteria.OrderType = OrderSide.Buy;
            Assert.Equal(100, _trading.CalculateHitTakeAmount(criteria, out message).Quantity);
        }

        [Fact]
        public void ACrossOrderIsSentForBothClientsAndTakesEachSidesNumberAndFeesAndAnUnknownReplyFails()
        {
            // As CrossOrderEntryViewModel builds it: the seller (from) and the buyer (to) on one symbol.
            var cross = new CrossOrderDetails
            {
                FromClient = new OrderClientInfo { ClientId = "S1", PortfolioId = "11", CashAccountId = "CA1", CustodianId = "" },
                ToClient = new OrderClientInfo { ClientId = "B2", PortfolioId = "22", CashAccountId = "CA2", CustodianId = "" },
                MarketId = "3",
                SymbolId = "SYM",
                Price = 20m,
                Quantity = 10,
                ExpiryDate = DateTime.Today,
                OrderPeriod = "1"
            };
            string message, replyCode;
            _trading.PlaceCrossOrder(cross, TradingTestBed.Password("pw"), null, out message, out replyCode);

            Assert.Equal(OperationResult.OK, cross.OperationResult);
            Assert.Equal("S1/11/99/pw", cross.OrderNumber);
            Assert.Equal("B2/22/3/SYM", cross.OrderNumber2);
            Assert.Equal(2m, cross.OrderFees);
            Assert.Equal(4m, cross.OrderFees2);

            _service.CrossReplyCode = "X";
            _trading.PlaceCrossOrder(cross, TradingTestBed.Password("pw"), null, out message, out replyCode);
            Assert.Equal(OperationResult.Fail, cross.OperationResult);
            Assert.Equal("reply X", message);
            Assert.Equal("X", replyCode);
        }

        [Fact]
        public void TheBasketsSavedOrdersAreSubmittedTogetherAndAClosedSessionLogsOutAndInAgain()
        {
            var basket = new BasketServiceStandIn();
            _bed.Host<basketOrderServicePortType, basketOrderServicePortTypeClient>(basket, "basketOrderServiceHttpSoap11Endpoint", _bed.Container.Resolve<ITradingServiceConnector>(), "_basketService");
            string message;
            OperationResult result;
            var orders = _trading.SubmitSavedOrders("B1,B2", false, false, TradingTestBed.Password("pw"), out message, out result);

            Assert.Equal(OperationResult.OK, result);
            Assert.Equal(new[] { "B1:B1/pw:Q", "B2:B2/pw:Q" }, orders.Select(o => o.BasketOrderNumber + ":" + o.OrderNumber + ":" + o.OrderStatus));

            basket.ReplyCode = "NL";
            Assert.Null(_trading.SubmitSavedOrders("B1", false, false, TradingTestBed.Password("pw"), out message, out result));
            Assert.Equal(OperationResult.Failed, result);
            Assert.Equal(new[] { "reply NL" }, _bed.LogIn.ReLogIns);
        }

        [Fact]
        public void ThePriceStepsByTheTickOfItsRangeAndAnOffTickPriceSnapsToTheTickGrid()
        {
            // The market's tick formula: max,min,tick; up to 10 the tick is 0.05, above it 0.1.
            const string ticks = "10,0,0.05;#,10,0.1";

            Assert.Equal(10.1m, OrderEntryUtils.GetNextPrice(null, 10m, ticks, true, true));
            Assert.Equal(9.95m, OrderEntryUtils.GetNextPrice(null, 10m, ticks, false, true));
            Assert.Equal(10m, OrderEntryUtils.GetNextPrice(null, 10.1m, ticks, false, true));
            Assert.Equal(10m, OrderEntryUtils.GetNextPrice(null, 9.97m, ticks, true, true));
            Assert.Equal(9.95m, OrderEntryUtils.GetNextPrice(null, 9.97m, ticks, false, true));
        }
    }
}
