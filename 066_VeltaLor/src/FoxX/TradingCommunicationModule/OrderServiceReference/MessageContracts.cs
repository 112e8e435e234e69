namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="rejectSuspendedOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class rejectSuspendedOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ApproveSuspendedOrderRequest request;

        public rejectSuspendedOrderRequest() {
        }

        public rejectSuspendedOrderRequest(OrderServiceReference.ApproveSuspendedOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="rejectSuspendedOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class rejectSuspendedOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.BaseResponse @return;

        public rejectSuspendedOrderResponse() {
        }

        public rejectSuspendedOrderResponse(OrderServiceReference.BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calculateHitTakeAmount", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class calculateHitTakeAmountRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.CalculateHitTakeQuantityRequest request;

        public calculateHitTakeAmountRequest() {
        }

        public calculateHitTakeAmountRequest(OrderServiceReference.CalculateHitTakeQuantityRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calculateHitTakeAmountResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class calculateHitTakeAmountResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.CalculateHitTakeQuantityResponse @return;

        public calculateHitTakeAmountResponse() {
        }

        public calculateHitTakeAmountResponse(OrderServiceReference.CalculateHitTakeQuantityResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class cancelOrderRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.CancelOrderRequest request;

        public cancelOrderRequest1() {
        }

        public cancelOrderRequest1(OrderServiceReference.CancelOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class cancelOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.BaseResponse @return;

        public cancelOrderResponse() {
        }

        public cancelOrderResponse(OrderServiceReference.BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveRejectGroupOrders", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class approveRejectGroupOrdersRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ApproveRejectGroupOrdersRequest request;

        public approveRejectGroupOrdersRequest1() {
        }

        public approveRejectGroupOrdersRequest1(OrderServiceReference.ApproveRejectGroupOrdersRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveRejectGroupOrdersResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class approveRejectGroupOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.GroupActionsResponse @return;

        public approveRejectGroupOrdersResponse() {
        }

        public approveRejectGroupOrdersResponse(OrderServiceReference.GroupActionsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class modifyOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ExistingOrderRequest request;

        public modifyOrderRequest() {
        }

        public modifyOrderRequest(OrderServiceReference.ExistingOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class modifyOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderResponse @return;

        public modifyOrderResponse() {
        }

        public modifyOrderResponse(OrderServiceReference.OrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderStatistics", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderStatisticsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderStatisticsRequest request;

        public getOrderStatisticsRequest() {
        }

        public getOrderStatisticsRequest(OrderServiceReference.OrderStatisticsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderStatisticsResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderStatisticsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderStatisticsResponse @return;

        public getOrderStatisticsResponse() {
        }

        public getOrderStatisticsResponse(OrderServiceReference.OrderStatisticsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientContracts", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getClientContractsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ClientContractsRequest request;

        public getClientContractsRequest() {
        }

        public getClientContractsRequest(OrderServiceReference.ClientContractsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientContractsResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getClientContractsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ClientContractsResponse @return;

        public getClientContractsResponse() {
        }

        public getClientContractsResponse(OrderServiceReference.ClientContractsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderTransactionDetails", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderTransactionDetailsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.SimpleOrderRequest request;

        public getOrderTransactionDetailsRequest() {
        }

        public getOrderTransactionDetailsRequest(OrderServiceReference.SimpleOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderTransactionDetailsResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderTransactionDetailsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderTransactionDetailsResponse @return;

        public getOrderTransactionDetailsResponse() {
        }

        public getOrderTransactionDetailsResponse(OrderServiceReference.OrderTransactionDetailsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkApprovePosition", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class checkApprovePositionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ClientPositionRequest request;

        public checkApprovePositionRequest() {
        }

        public checkApprovePositionRequest(OrderServiceReference.ClientPositionRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkApprovePositionResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class checkApprovePositionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ClientPositionResponse @return;

        public checkApprovePositionResponse() {
        }

        public checkApprovePositionResponse(OrderServiceReference.ClientPositionResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="applyGroupActions", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class applyGroupActionsRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ApplyGroupActionsRequest request;

        public applyGroupActionsRequest1() {
        }

        public applyGroupActionsRequest1(OrderServiceReference.ApplyGroupActionsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="applyGroupActionsResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class applyGroupActionsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.GroupActionsResponse @return;

        public applyGroupActionsResponse() {
        }

        public applyGroupActionsResponse(OrderServiceReference.GroupActionsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRate", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getExchangeRateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ExchangeRateRequest request;

        public getExchangeRateRequest() {
        }

        public getExchangeRateRequest(OrderServiceReference.ExchangeRateRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRateResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getExchangeRateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ExchangeRateResponse @return;

        public getExchangeRateResponse() {
        }

        public getExchangeRateResponse(OrderServiceReference.ExchangeRateResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderDetails", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderDetailsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.SimpleOrderRequest request;

        public getOrderDetailsRequest() {
        }

        public getOrderDetailsRequest(OrderServiceReference.SimpleOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderDetailsResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderDetailsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderDetailsResponse @return;

        public getOrderDetailsResponse() {
        }

        public getOrderDetailsResponse(OrderServiceReference.OrderDetailsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderMonitor", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderMonitorRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderMonitorRequest request;

        public getOrderMonitorRequest() {
        }

        public getOrderMonitorRequest(OrderServiceReference.OrderMonitorRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderMonitorResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getOrderMonitorResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderMonitorResponse @return;

        public getOrderMonitorResponse() {
        }

        public getOrderMonitorResponse(OrderServiceReference.OrderMonitorResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateSuspendOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class activateSuspendOrderRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ActivateSuspendOrderRequest request;

        public activateSuspendOrderRequest1() {
        }

        public activateSuspendOrderRequest1(OrderServiceReference.ActivateSuspendOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateSuspendOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class activateSuspendOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.BaseResponse @return;

        public activateSuspendOrderResponse() {
        }

        public activateSuspendOrderResponse(OrderServiceReference.BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeNewOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class placeNewOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderRequest request;

        public placeNewOrderRequest() {
        }

        public placeNewOrderRequest(OrderServiceReference.OrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeNewOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class placeNewOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderResponse @return;

        public placeNewOrderResponse() {
        }

        public placeNewOrderResponse(OrderServiceReference.OrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSuspendedOrders", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getSuspendedOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.SuspendedOrdersRequest request;

        public getSuspendedOrdersRequest() {
        }

        public getSuspendedOrdersRequest(OrderServiceReference.SuspendedOrdersRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSuspendedOrdersResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class getSuspendedOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.SuspendedOrdersResponse @return;

        public getSuspendedOrdersResponse() {
        }

        public getSuspendedOrdersResponse(OrderServiceReference.SuspendedOrdersResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyMultipleOrders", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class modifyMultipleOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ModifyAllOrdersRequest request;

        public modifyMultipleOrdersRequest() {
        }

        public modifyMultipleOrdersRequest(OrderServiceReference.ModifyAllOrdersRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyMultipleOrdersResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class modifyMultipleOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.GroupActionsResponse @return;

        public modifyMultipleOrdersResponse() {
        }

        public modifyMultipleOrdersResponse(OrderServiceReference.GroupActionsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeCrossOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class placeCrossOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.CrossOrderRequest request;

        public placeCrossOrderRequest() {
        }

        public placeCrossOrderRequest(OrderServiceReference.CrossOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeCrossOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class placeCrossOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderResponse @return;

        public placeCrossOrderResponse() {
        }

        public placeCrossOrderResponse(OrderServiceReference.OrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="callOrderCalculator", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class callOrderCalculatorRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.OrderCalculatorRequest request;

        public callOrderCalculatorRequest() {
        }

        public callOrderCalculatorRequest(OrderServiceReference.OrderCalculatorRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="callOrderCalculatorResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class callOrderCalculatorResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.CalculateHitTakeQuantityResponse @return;

        public callOrderCalculatorResponse() {
        }

        public callOrderCalculatorResponse(OrderServiceReference.CalculateHitTakeQuantityResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveSuspendedOrder", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class approveSuspendedOrderRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.ApproveSuspendedOrderRequest request;

        public approveSuspendedOrderRequest1() {
        }

        public approveSuspendedOrderRequest1(OrderServiceReference.ApproveSuspendedOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveSuspendedOrderResponse", WrapperNamespace="http://webservice.order.tradingcore.example", IsWrapped=true)]
    public partial class approveSuspendedOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.order.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderServiceReference.BaseResponse @return;

        public approveSuspendedOrderResponse() {
        }

        public approveSuspendedOrderResponse(OrderServiceReference.BaseResponse @return) {
            this.@return = @return;
        }
    }

}
