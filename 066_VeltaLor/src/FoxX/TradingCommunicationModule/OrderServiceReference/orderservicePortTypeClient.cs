/*
 * A typed client for a remote order service, built on ClientBaseExt over the orderservicePortType
 * contract. Each operation appears twice. A public method takes the caller's inner request object
 * and wraps it in an operation-specific message object. It then calls the matching explicit
 * interface member, which hands that message to base.Channel. The reply's @return field is
 * unwrapped and given back to the caller. The only state is whatever the base type holds, such as
 * the channel, so the constructor chosen decides which endpoint and binding every later call uses.
 */
namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin forwarding methods. Breakpoints
    /// meant for service traffic therefore belong in the base type or in the caller.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class orderservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<orderservicePortType>,  orderservicePortType {
        
        /// <summary>
        /// Passes nothing to the base, so choosing the endpoint is left entirely to the base type's
        /// parameterless constructor.
        /// </summary>
        public orderservicePortTypeClient() {
        }
        
        /// <summary>
        /// The endpoint configuration name goes unchanged to the base, which resolves both binding
        /// and address from it.
        /// </summary>
        public orderservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Same as the name-only form, but the address is given as a string, to be used instead of
        /// the configured one.
        /// </summary>
        public orderservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string form, but takes a ready EndpointAddress object, so the caller can
        /// supply identity or header settings with the address.
        /// </summary>
        public orderservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely in code from a Binding and an EndpointAddress, with no
        /// configuration name involved.
        /// </summary>
        public orderservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// The explicit interface members are reachable only through an orderservicePortType
        /// reference. EditorBrowsable Advanced further hides them from everyday code completion, so
        /// callers normally see only the unwrapped public overloads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.rejectSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderRequest request) {
            // The wrapper message goes straight to the channel with no checks, so any fault or
            // communication exception raised by the call propagates to the caller.
            return base.Channel.rejectSuspendedOrder(request);
        }
        
        /// <summary>
        /// Takes an ApproveSuspendedOrderRequest, the same inner type that approveSuspendedOrder
        /// accepts, and returns the plain BaseResponse carried inside the reply.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseResponse rejectSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ApproveSuspendedOrderRequest request) {
            // The wire operation expects the inner request inside a rejectSuspendedOrderRequest
            // message, so a fresh wrapper is built for every call.
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderRequest();
            // The reference is stored as given, with no null check or copy, so a null request is
            // sent as an empty payload field.
            inValue.request = request;
            // Casting this to the interface is what reaches the explicit member above. No public
            // overload takes the wrapper type, so the call cannot be written without the cast. If
            // the reply wrapper were null, reading @return would throw a NullReferenceException.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).rejectSuspendedOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.calculateHitTakeAmount(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountRequest request) {
            // Forwards the calculateHitTakeAmountRequest wrapper unchanged to the channel.
            return base.Channel.calculateHitTakeAmount(request);
        }
        
        /// <summary>
        /// The names differ: the public operation is called calculateHitTakeAmount, but it takes
        /// and returns the CalculateHitTakeQuantity request and response types. callOrderCalculator
        /// also yields CalculateHitTakeQuantityResponse.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.CalculateHitTakeQuantityResponse calculateHitTakeAmount(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.CalculateHitTakeQuantityRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountRequest();
            inValue.request = request;
            // The result is the inner response taken from the reply wrapper. Anything else carried
            // in calculateHitTakeAmountResponse is dropped here.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).calculateHitTakeAmount(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.cancelOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderRequest1 request) {
            // cancelOrderRequest1 is the wire wrapper. It is a separate type from the inner
            // CancelOrderRequest that callers build.
            return base.Channel.cancelOrder(request);
        }
        
        /// <summary>
        /// Returns only the inner BaseResponse, so callers judge the cancellation by its contents
        /// rather than by a typed order result.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseResponse cancelOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.CancelOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderRequest1();
            // The caller's CancelOrderRequest is placed in the wrapper's request field. That field
            // is the only data the wrapper carries in this method.
            inValue.request = request;
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).cancelOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.approveRejectGroupOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersRequest1 request) {
            // Sends the group approve/reject message through the same channel instance that every
            // other operation uses.
            return base.Channel.approveRejectGroupOrders(request);
        }
        
        /// <summary>
        /// Returns GroupActionsResponse, the same result type as applyGroupActions and
        /// modifyMultipleOrders. Code that reads one of these results can read all three.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.GroupActionsResponse approveRejectGroupOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ApproveRejectGroupOrdersRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersRequest1();
            inValue.request = request;
            // The interface cast routes through the explicit member above rather than calling
            // base.Channel directly. Both routes end at the same channel call.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).approveRejectGroupOrders(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.modifyOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderRequest request) {
            // Passes the modifyOrderRequest wrapper to the channel unchanged.
            return base.Channel.modifyOrder(request);
        }
        
        /// <summary>
        /// Takes an ExistingOrderRequest and returns OrderResponse, the same result type as
        /// placeNewOrder and placeCrossOrder.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderResponse modifyOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExistingOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderRequest();
            inValue.request = request;
            // The OrderResponse is unwrapped from the modifyOrderResponse message before it is
            // returned.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).modifyOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getOrderStatistics(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsRequest request) {
            // Forwards the statistics query wrapper to the channel.
            return base.Channel.getOrderStatistics(request);
        }
        
        /// <summary>
        /// A read-only query by its request and response types. The same wrap, call and unwrap
        /// sequence applies as for the order-changing operations.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderStatisticsResponse getOrderStatistics(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderStatisticsRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsRequest();
            inValue.request = request;
            // Returns the OrderStatisticsResponse found in the reply's @return field.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getOrderStatistics(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getClientContracts(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsRequest request) {
            // Forwards the client contracts query wrapper to the channel.
            return base.Channel.getClientContracts(request);
        }
        
        /// <summary>
        /// The ClientContractsRequest is wrapped in getClientContractsRequest, sent, and its
        /// ClientContractsResponse is unwrapped.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ClientContractsResponse getClientContracts(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ClientContractsRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsRequest();
            inValue.request = request;
            // Any exception from the channel passes through untouched, because there is no local
            // handling.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getClientContracts(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getOrderTransactionDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsRequest request) {
            // Forwards the transaction details wrapper to the channel.
            return base.Channel.getOrderTransactionDetails(request);
        }
        
        /// <summary>
        /// Takes a SimpleOrderRequest, the same inner type that getOrderDetails accepts. One
        /// request object can therefore be passed to both operations.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderTransactionDetailsResponse getOrderTransactionDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.SimpleOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsRequest();
            inValue.request = request;
            // Returns the OrderTransactionDetailsResponse carried in the reply wrapper.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getOrderTransactionDetails(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.checkApprovePosition(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionRequest request) {
            // Forwards the position check wrapper to the channel.
            return base.Channel.checkApprovePosition(request);
        }
        
        /// <summary>
        /// Takes a ClientPositionRequest and returns a ClientPositionResponse. Only the operation
        /// name ties this call to approval, since no logic runs in this method.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ClientPositionResponse checkApprovePosition(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ClientPositionRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionRequest();
            inValue.request = request;
            // The unwrapped ClientPositionResponse is returned as the service produced it.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).checkApprovePosition(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.applyGroupActions(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsRequest1 request) {
            // Forwards applyGroupActionsRequest1 to the channel. The trailing digit only separates
            // this wrapper from the inner ApplyGroupActionsRequest type.
            return base.Channel.applyGroupActions(request);
        }
        
        /// <summary>
        /// Applies a batch of actions in a single round trip and returns one GroupActionsResponse
        /// for the whole batch.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.GroupActionsResponse applyGroupActions(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ApplyGroupActionsRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsRequest1();
            inValue.request = request;
            // Unwraps the batch result from applyGroupActionsResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).applyGroupActions(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getExchangeRate(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateRequest request) {
            // Forwards the exchange rate query wrapper to the channel.
            return base.Channel.getExchangeRate(request);
        }
        
        /// <summary>
        /// Wraps an ExchangeRateRequest and returns an ExchangeRateResponse. Nothing is cached, so
        /// every call makes a fresh service round trip.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse getExchangeRate(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateRequest();
            inValue.request = request;
            // Returns the @return field of the getExchangeRateResponse reply.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getExchangeRate(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getOrderDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsRequest request) {
            // Forwards the order details wrapper to the channel.
            return base.Channel.getOrderDetails(request);
        }
        
        /// <summary>
        /// Takes the same SimpleOrderRequest as getOrderTransactionDetails but returns an
        /// OrderDetailsResponse instead.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderDetailsResponse getOrderDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.SimpleOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsRequest();
            inValue.request = request;
            // Unwraps the OrderDetailsResponse from the reply.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getOrderDetails(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getOrderMonitor(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorRequest request) {
            // Forwards the order monitor query wrapper to the channel.
            return base.Channel.getOrderMonitor(request);
        }
        
        /// <summary>
        /// Takes an OrderMonitorRequest and returns an OrderMonitorResponse, with no local
        /// filtering or paging.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderMonitorResponse getOrderMonitor(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderMonitorRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorRequest();
            inValue.request = request;
            // The monitor result is handed back exactly as the reply wrapper holds it.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getOrderMonitor(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.activateSuspendOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderRequest1 request) {
            // Forwards activateSuspendOrderRequest1, the wire wrapper, as distinct from the inner
            // ActivateSuspendOrderRequest.
            return base.Channel.activateSuspendOrder(request);
        }
        
        /// <summary>
        /// Returns a plain BaseResponse, like cancelOrder and both suspended-order decisions.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseResponse activateSuspendOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ActivateSuspendOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderRequest1();
            inValue.request = request;
            // Unwraps the BaseResponse from activateSuspendOrderResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).activateSuspendOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.placeNewOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderRequest request) {
            // Forwards the new order wrapper to the channel.
            return base.Channel.placeNewOrder(request);
        }
        
        /// <summary>
        /// Wraps an OrderRequest and returns an OrderResponse. This client does no local retry, so
        /// if a call fails, any resend is the caller's decision.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderResponse placeNewOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderRequest();
            inValue.request = request;
            // Returns the OrderResponse carried in placeNewOrderResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).placeNewOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.getSuspendedOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersRequest request) {
            // Forwards the suspended orders query wrapper to the channel.
            return base.Channel.getSuspendedOrders(request);
        }
        
        /// <summary>
        /// Takes a SuspendedOrdersRequest and returns a SuspendedOrdersResponse.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.SuspendedOrdersResponse getSuspendedOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.SuspendedOrdersRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersRequest();
            inValue.request = request;
            // The response comes back unwrapped but otherwise unchanged.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).getSuspendedOrders(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.modifyMultipleOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersRequest request) {
            // Forwards the multiple-order modification wrapper to the channel.
            return base.Channel.modifyMultipleOrders(request);
        }
        
        /// <summary>
        /// Takes a ModifyAllOrdersRequest and returns a single GroupActionsResponse, the same type
        /// used by applyGroupActions and approveRejectGroupOrders.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.GroupActionsResponse modifyMultipleOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ModifyAllOrdersRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersRequest();
            inValue.request = request;
            // Unwraps the group result from modifyMultipleOrdersResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).modifyMultipleOrders(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.placeCrossOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderRequest request) {
            // Forwards the cross order wrapper to the channel.
            return base.Channel.placeCrossOrder(request);
        }
        
        /// <summary>
        /// Takes a CrossOrderRequest and returns the same OrderResponse type as placeNewOrder, so
        /// both results can be handled by one code path.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderResponse placeCrossOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.CrossOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderRequest();
            inValue.request = request;
            // Returns the OrderResponse taken from placeCrossOrderResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).placeCrossOrder(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.callOrderCalculator(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorRequest request) {
            // Forwards the calculator wrapper to the channel.
            return base.Channel.callOrderCalculator(request);
        }
        
        /// <summary>
        /// Takes an OrderCalculatorRequest but returns CalculateHitTakeQuantityResponse, the same
        /// result type as calculateHitTakeAmount.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.CalculateHitTakeQuantityResponse callOrderCalculator(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.OrderCalculatorRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorRequest();
            inValue.request = request;
            // Unwraps the calculator result from callOrderCalculatorResponse.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).callOrderCalculator(inValue).@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderResponse VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType.approveSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderRequest1 request) {
            // Forwards approveSuspendedOrderRequest1 to the channel.
            return base.Channel.approveSuspendedOrder(request);
        }
        
        /// <summary>
        /// Takes an ApproveSuspendedOrderRequest and returns a BaseResponse. The inner request type
        /// is the same one rejectSuspendedOrder accepts, so the method called decides which
        /// operation is sent.
        /// </summary>
        public VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseResponse approveSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ApproveSuspendedOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderRequest1();
            inValue.request = request;
            // Returns the BaseResponse from approveSuspendedOrderResponse through the same
            // interface cast used by every other operation.
            return ((VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.orderservicePortType)(this)).approveSuspendedOrder(inValue).@return;
        }
    }
}
