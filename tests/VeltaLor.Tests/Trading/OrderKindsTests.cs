using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService;
using VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription;
using Xunit;
using OrderDetails = VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails;

namespace VeltaLor.Tests.Trading
{
    /// <summary>Plain stand-in of the basket order service: saves an order and says what it saved.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class BasketOrderServiceStandIn : basketOrderServicePortType
    {
        public saveToBasketResponse saveToBasket(saveToBasketRequest request)
        {
            var order = request.request.placeOrderModel;
            var message = "saved " + order.clientID + "/" + order.accountNumber + "/" + order.marketID + "/" + order.quantity + "/" + order.password;
            return new saveToBasketResponse { @return = new FoxX.TradingCommunicationModule.BasketOrderService.OrderResponse { replyCode = "0", replyMessage = message } };
        }

        public sumbitSavedOrdersResponse1 sumbitSavedOrders(sumbitSavedOrdersRequest1 request) => throw new NotSupportedException();
        public modifyBasketOrderResponse modifyBasketOrder(modifyBasketOrderRequest request) => throw new NotSupportedException();
        public getSavedOrdersResponse getSavedOrders(getSavedOrdersRequest request) => throw new NotSupportedException();
        public deletSavedOrdersResponse deletSavedOrders(deletSavedOrdersRequest request) => throw new NotSupportedException();
    }

    /// <summary>Plain stand-in of the conditional order service: deletes the asked items with the reply code the test sets.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ConditionalOrderServiceStandIn : conditionalOrderServicePortType
    {
        public string ReplyCode = "2806";

        public deleteConditionalOrdersResponse deleteConditionalOrders(deleteConditionalOrdersRequest request)
        {
            var items = request.request.itemID.Split(',').Select(id => new OutputListModal { itemID = id, description = "Deleted" }).ToArray();
            return new deleteConditionalOrdersResponse { @return = new DeleteConditionalOrderResponse { replyCode = ReplyCode, replyMessage = "reply " + ReplyCode, outputListModal = items } };
        }

        public modifyConditionalOrdersResponse modifyConditionalOrders(modifyConditionalOrdersRequest request) => throw new NotSupportedException();
        public getBasketOrderConditionsResponse1 getBasketOrderConditions(getBasketOrderConditionsRequest1 request) => throw new NotSupportedException();
        public saveToConditionalOrdersResponse saveToConditionalOrders(saveToConditionalOrdersRequest request) => throw new NotSupportedException();
        public sendNowConditionalBasketOrderResponse sendNowConditionalBasketOrder(sendNowConditionalBasketOrderRequest request) => throw new NotSupportedException();
        public activateSuspendConditionalOrdersResponse activateSuspendConditionalOrders(activateSuspendConditionalOrdersRequest request) => throw new NotSupportedException();
        public getConditionalBasketOrdersResponse getConditionalBasketOrders(getConditionalBasketOrdersRequest request) => throw new NotSupportedException();
    }

    public class BasketAndConditionalOrderTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly ConditionalOrderServiceStandIn _conditional = new ConditionalOrderServiceStandIn();
        private readonly ITradingService _trading;

        public BasketAndConditionalOrderTests()
        {
            _bed.Host<basketOrderServicePortType, basketOrderServicePortTypeClient>(new BasketOrderServiceStandIn(), "basketOrderServiceHttpSoap11Endpoint", _bed.Container.Resolve<ITradingServiceConnector>(), "_basketService");
            _bed.Host<conditionalOrderServicePortType, conditionalOrderServicePortTypeClient>(_conditional, "conditionalOrderServiceHttpSoap11Endpoint", _bed.Container.Resolve<IConditionalOrderServiceConnector>(), "_serviceClient");
            _trading = _bed.Container.Resolve<ITradingService>();
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void AnOrderIsSavedToTheBasketWithItsPortfolioMarketAndPassword()
        {
            var order = new OrderDetails { ClientID = "C1", Portfolio = new Portfolio(_bed.Container) { ID = "77" }, Market = new MarketModel { ID = "3" }, Quantity = 10 };
            string message;
            OperationResult result;
            _trading.SaveToBasket(order, TradingTestBed.Password("pw"), out message, out result);

            Assert.Equal(OperationResult.OK, result);
            Assert.Equal("saved C1/77/3/10/pw", message);
        }

        [Fact]
        public void DeletedConditionalOrdersAreListedAndOnlyTheFullyCompletedCodeSucceeds()
        {
            string message;
            OperationResult result;
            var deleted = _trading.DeleteConditionalOrders_mapper("B1,B2", out message, out result);
            Assert.Equal(OperationResult.Success, result);
            Assert.Equal(new[] { "B1", "B2" }, deleted.Select(d => d.OrderNumber));

            _conditional.ReplyCode = "17";
            _trading.DeleteConditionalOrders_mapper("B1", out message, out result);
            Assert.Equal(OperationResult.Error, result);
            Assert.Equal("reply 17", message);

            _conditional.ReplyCode = "NL";
            Assert.Null(_trading.DeleteConditionalOrders_mapper("B1", out message, out result));
            Assert.Equal(new[] { "reply NL" }, _bed.LogIn.ReLogIns);
        }
    }

    /// <summary>Plain stand-in of the subscription service: numbers a subscription after what it subscribes to.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SubscriptionServiceStandIn : SubscriptionServicePortType
    {
        public string ReplyCode = "0";

        public placeNewSubscriptionResponse placeNewSubscription(placeNewSubscriptionRequest request)
        {
            var r = request.request;
            return new placeNewSubscriptionResponse
            {
                @return = new SubscriptionResponse { replyCode = ReplyCode, replyMessage = "reply " + ReplyCode, subscriptionNumber = r.clientID + "/" + r.accountNumber + "/" + r.marketID + "/" + r.productID + "/" + r.quantity }
            };
        }

        public getClientSubscritionResponse getClientSubscrition(getClientSubscritionRequest request) => throw new NotSupportedException();
        public getTradeablreRightsProductsResponse getTradeablreRightsProducts(getTradeablreRightsProductsRequest request) => throw new NotSupportedException();
    }

    public class SubscriptionTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly SubscriptionServiceStandIn _service = new SubscriptionServiceStandIn();
        private readonly ISubscriptionServiceConnector _connector;

        public SubscriptionTests()
        {
            _connector = _bed.Container.Resolve<ISubscriptionServiceConnector>();
            _bed.Host<SubscriptionServicePortType, SubscriptionServicePortTypeClient>(_service, "SubscriptionServiceHttpSoap11Endpoint", _connector, "_subscriptionServiceClient");
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void ASubscriptionTakesTheServersNumberAndARefusalRaisesTheServersMessage()
        {
            var subscription = new SubscriptionDetails
            {
                ClientID = "C1",
                Portfolio = new Portfolio(_bed.Container) { ID = "77" },
                Market = new MarketModel { ID = "3" },
                Symbol = new Symbol { ID = "RGT1" },
                Quantity = 40
            };
            string message;
            OperationResult result;
            _connector.SendSubsciptionRequest(subscription, out message, out result);

            Assert.Equal(OperationResult.NO_ERROR, result);
            Assert.Equal("C1/77/3/RGT1/40", subscription.SubscriptionNumber);

            _service.ReplyCode = "5";
            Assert.Equal("reply 5", Assert.Throws<TradingException>(() => _connector.SendSubsciptionRequest(subscription, out message, out result)).Message);
        }
    }
}
