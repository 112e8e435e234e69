using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Trading
{
    /// <summary>Plain stand-in of the conditional order service's modify: prices the modified order it is sent, and refuses one that names no order.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ConditionalOrderModifyStandIn : conditionalOrderServicePortType
    {
        public modifyConditionalOrdersResponse modifyConditionalOrders(modifyConditionalOrdersRequest request)
        {
            var order = request.request.modifyConditionalOrderModel;
            var amount = order.quantity * order.price;
            return new modifyConditionalOrdersResponse { @return = new ConditionalOrderResponse
            {
                replyCode = string.IsNullOrEmpty(order.conditionalBasketOrderNumber) ? "E" : "C", replyMessage = "modified " + order.conditionalBasketOrderNumber, orderNumber = order.productID + "-" + order.quantity,
                orderAmount = amount, orderAmountSpecified = true, orderFees = amount / 100, orderFeesSpecified = true,
                orderTradeAmount = amount + amount / 100, orderTradeAmountSpecified = true
            } };
        }

        public deleteConditionalOrdersResponse deleteConditionalOrders(deleteConditionalOrdersRequest request) => throw new NotSupportedException();
        public getBasketOrderConditionsResponse1 getBasketOrderConditions(getBasketOrderConditionsRequest1 request) => throw new NotSupportedException();
        public saveToConditionalOrdersResponse saveToConditionalOrders(saveToConditionalOrdersRequest request) => throw new NotSupportedException();
        public sendNowConditionalBasketOrderResponse sendNowConditionalBasketOrder(sendNowConditionalBasketOrderRequest request) => throw new NotSupportedException();
        public activateSuspendConditionalOrdersResponse activateSuspendConditionalOrders(activateSuspendConditionalOrdersRequest request) => throw new NotSupportedException();
        public getConditionalBasketOrdersResponse getConditionalBasketOrders(getConditionalBasketOrdersRequest request) => throw new NotSupportedException();
    }

    public class ConditionalOrderModifyTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void AModifiedConditionalOrderReadsTheOrderReplyItsNumberAndAmounts()
        {
            _bed.Host<conditionalOrderServicePortType, conditionalOrderServicePortTypeClient>(new ConditionalOrderModifyStandIn(), "conditionalOrderServiceHttpSoap11Endpoint",
                _bed.Container.Resolve<IConditionalOrderServiceConnector>(), "_serviceClient");
            var order = new COSaveConditionalOrderModel
            {
                OrderDetails = new OrderDetails { BasketOrderNumber = "CO1", ClientID = "C1", Symbol = new Symbol { ID = "S1" }, Quantity = 10, Price = 9.5m },
                conditionsListModel = new ObservableCollection<COGlobalConditionModel>()
            };
            string message, replyCode;
            _bed.Container.Resolve<ITradingService>().ModifyConditionalOrder(order, "", "", TradingTestBed.Password("pw"), false, out message, out replyCode);

            Assert.Equal("C", replyCode);
            Assert.Equal("modified CO1", message);
            Assert.Equal(OperationResult.Success, order.OperationResult);
            Assert.Equal(OperationResult.Success, order.OrderDetails.OperationResult);
            Assert.Equal("S1-10", order.OrderDetails.OrderNumber);
            Assert.Equal(95m, order.OrderDetails.OrderAmount);
            Assert.Equal(0.95m, order.OrderDetails.FeesAmount);
            Assert.Equal(95.95m, order.OrderDetails.TradingAmount);
        }
    }
}
