namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://webservice.order.tradingcore.example", ConfigurationName="OrderServiceReference.orderservicePortType")]
    public interface orderservicePortType {
        
        [OperationContractAttribute(Action="urn:rejectSuspendedOrder", ReplyAction="urn:rejectSuspendedOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:rejectSuspendedOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderResponse rejectSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.rejectSuspendedOrderRequest request);
        
        [OperationContractAttribute(Action="urn:calculateHitTakeAmount", ReplyAction="urn:calculateHitTakeAmountResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:calculateHitTakeAmountException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountResponse calculateHitTakeAmount(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.calculateHitTakeAmountRequest request);
        
        [OperationContractAttribute(Action="urn:cancelOrder", ReplyAction="urn:cancelOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:cancelOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderResponse cancelOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.cancelOrderRequest1 request);
        
        [OperationContractAttribute(Action="urn:approveRejectGroupOrders", ReplyAction="urn:approveRejectGroupOrdersResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:approveRejectGroupOrdersException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersResponse approveRejectGroupOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveRejectGroupOrdersRequest1 request);
        
        [OperationContractAttribute(Action="urn:modifyOrder", ReplyAction="urn:modifyOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:modifyOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderResponse modifyOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyOrderRequest request);
        
        [OperationContractAttribute(Action="urn:getOrderStatistics", ReplyAction="urn:getOrderStatisticsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getOrderStatisticsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsResponse getOrderStatistics(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderStatisticsRequest request);
        
        [OperationContractAttribute(Action="urn:getClientContracts", ReplyAction="urn:getClientContractsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getClientContractsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsResponse getClientContracts(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getClientContractsRequest request);
        
        [OperationContractAttribute(Action="urn:getOrderTransactionDetails", ReplyAction="urn:getOrderTransactionDetailsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getOrderTransactionDetailsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsResponse getOrderTransactionDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderTransactionDetailsRequest request);
        
        [OperationContractAttribute(Action="urn:checkApprovePosition", ReplyAction="urn:checkApprovePositionResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:checkApprovePositionException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionResponse checkApprovePosition(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.checkApprovePositionRequest request);
        
        [OperationContractAttribute(Action="urn:applyGroupActions", ReplyAction="urn:applyGroupActionsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:applyGroupActionsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsResponse applyGroupActions(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.applyGroupActionsRequest1 request);
        
        [OperationContractAttribute(Action="urn:getExchangeRate", ReplyAction="urn:getExchangeRateResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getExchangeRateException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateResponse getExchangeRate(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getExchangeRateRequest request);
        
        [OperationContractAttribute(Action="urn:getOrderDetails", ReplyAction="urn:getOrderDetailsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getOrderDetailsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsResponse getOrderDetails(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderDetailsRequest request);
        
        [OperationContractAttribute(Action="urn:getOrderMonitor", ReplyAction="urn:getOrderMonitorResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getOrderMonitorException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorResponse getOrderMonitor(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getOrderMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:activateSuspendOrder", ReplyAction="urn:activateSuspendOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:activateSuspendOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderResponse activateSuspendOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.activateSuspendOrderRequest1 request);
        
        [OperationContractAttribute(Action="urn:placeNewOrder", ReplyAction="urn:placeNewOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:placeNewOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderResponse placeNewOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeNewOrderRequest request);
        
        [OperationContractAttribute(Action="urn:getSuspendedOrders", ReplyAction="urn:getSuspendedOrdersResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:getSuspendedOrdersException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersResponse getSuspendedOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.getSuspendedOrdersRequest request);
        
        [OperationContractAttribute(Action="urn:modifyMultipleOrders", ReplyAction="urn:modifyMultipleOrdersResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:modifyMultipleOrdersException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersResponse modifyMultipleOrders(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.modifyMultipleOrdersRequest request);
        
        [OperationContractAttribute(Action="urn:placeCrossOrder", ReplyAction="urn:placeCrossOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:placeCrossOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderResponse placeCrossOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.placeCrossOrderRequest request);
        
        [OperationContractAttribute(Action="urn:callOrderCalculator", ReplyAction="urn:callOrderCalculatorResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:callOrderCalculatorException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorResponse callOrderCalculator(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.callOrderCalculatorRequest request);
        
        [OperationContractAttribute(Action="urn:approveSuspendedOrder", ReplyAction="urn:approveSuspendedOrderResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.Exception1), Action="urn:approveSuspendedOrderException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.ExchangeRateResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseOrderModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderResponse approveSuspendedOrder(VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference.approveSuspendedOrderRequest1 request);
    }
}
