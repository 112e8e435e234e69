namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.institutionalTrading.example", ConfigurationName="institutionServiceReference.institTradingServicePortType")]
    public interface institTradingServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTicketStatusList", ReplyAction="urn:getTicketStatusListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:getTicketStatusListException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getTicketStatusListResponse getTicketStatusList(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getTicketStatusListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:attachDeAttachOrder", ReplyAction="urn:attachDeAttachOrderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:attachDeAttachOrderException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.attachDeAttachOrderResponse attachDeAttachOrder(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.attachDeAttachOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:approveTicketOrders", ReplyAction="urn:approveTicketOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:approveTicketOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.approveTicketOrdersResponse approveTicketOrders(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.approveTicketOrdersRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:rejectTicket", ReplyAction="urn:rejectTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:rejectTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.rejectTicketResponse rejectTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.rejectTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:createTicket", ReplyAction="urn:createTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:createTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.createTicketResponse createTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.createTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:closeTicket", ReplyAction="urn:closeTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:closeTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.closeTicketResponse closeTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.closeTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSubTickets", ReplyAction="urn:getSubTicketsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:getSubTicketsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getSubTicketsResponse getSubTickets(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getSubTicketsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:generateOrder", ReplyAction="urn:generateOrderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:generateOrderException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.generateOrderResponse generateOrder(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.generateOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTicketOrders", ReplyAction="urn:getTicketOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:getTicketOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getTicketOrdersResponse getTicketOrders(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getTicketOrdersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteTicket", ReplyAction="urn:deleteTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:deleteTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.deleteTicketResponse deleteTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.deleteTicketRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:acceptTicket", ReplyAction="urn:acceptTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:acceptTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.acceptTicketResponse acceptTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.acceptTicketRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getVwapVolume", ReplyAction="urn:getVwapVolumeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:getVwapVolumeException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getVwapVolumeResponse getVwapVolume(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getVwapVolumeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:activateTicket", ReplyAction="urn:activateTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:activateTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.activateTicketResponse activateTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.activateTicketRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyTicket", ReplyAction="urn:modifyTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:modifyTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.modifyTicketResponse modifyTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.modifyTicketRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:cancelTicket", ReplyAction="urn:cancelTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:cancelTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.cancelTicketResponse cancelTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.cancelTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMatchedOrders", ReplyAction="urn:getMatchedOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:getMatchedOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getMatchedOrdersResponse getMatchedOrders(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.getMatchedOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:calculateTicketPrice", ReplyAction="urn:calculateTicketPriceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:calculateTicketPriceException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.calculateTicketPriceResponse calculateTicketPrice(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.calculateTicketPriceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:suspendTicket", ReplyAction="urn:suspendTicketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:suspendTicketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.suspendTicketResponse suspendTicket(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.suspendTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retreiveAvailableTickets", ReplyAction="urn:retreiveAvailableTicketsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Exception1), Action="urn:retreiveAvailableTicketsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseOrderModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.retreiveAvailableTicketsResponse retreiveAvailableTickets(VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.retreiveAvailableTicketsRequest request);
    }
}
