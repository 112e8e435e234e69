namespace VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.basketOrder.vendor.example", ConfigurationName="BasketOrderService.basketOrderServicePortType")]
    public interface basketOrderServicePortType {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sumbitSavedOrders", ReplyAction="urn:sumbitSavedOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:sumbitSavedOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        sumbitSavedOrdersResponse1 sumbitSavedOrders(sumbitSavedOrdersRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyBasketOrder", ReplyAction="urn:modifyBasketOrderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:modifyBasketOrderException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        modifyBasketOrderResponse modifyBasketOrder(modifyBasketOrderRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:saveToBasket", ReplyAction="urn:saveToBasketResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:saveToBasketException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        saveToBasketResponse saveToBasket(saveToBasketRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSavedOrders", ReplyAction="urn:getSavedOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getSavedOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getSavedOrdersResponse getSavedOrders(getSavedOrdersRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:deletSavedOrders", ReplyAction="urn:deletSavedOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:deletSavedOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deletSavedOrdersResponse deletSavedOrders(deletSavedOrdersRequest request);
    }

}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.client.vendor.example", ConfigurationName="ClientServiceReference.clientservicePortType")]
    public interface clientservicePortType {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getRegions", ReplyAction="urn:getRegionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRegionsResponse getRegions(getRegionsRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:searchClients", ReplyAction="urn:searchClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:searchClientsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        searchClientsResponse searchClients(searchClientsRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getclientDocumet", ReplyAction="urn:getclientDocumetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getclientDocumetException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getclientDocumetResponse getclientDocumet(getclientDocumetRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:transferTransaction", ReplyAction="urn:transferTransactionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:transferTransactionException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        transferTransactionResponse transferTransaction(transferTransactionRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getAccountBalance", ReplyAction="urn:getAccountBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getAccountBalanceException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getAccountBalanceResponse getAccountBalance(getAccountBalanceRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getFeedbackTemplates", ReplyAction="urn:getFeedbackTemplatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getFeedbackTemplatesException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getFeedbackTemplatesResponse getFeedbackTemplates(getFeedbackTemplatesRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getClientInformation", ReplyAction="urn:getClientInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getClientInformationException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getClientInformationResponse getClientInformation(getClientInformationRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateClientInformation", ReplyAction="urn:updateClientInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:updateClientInformationException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        updateClientInformationResponse updateClientInformation(updateClientInformationRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getCountries", ReplyAction="urn:getCountriesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getCountriesResponse getCountries(getCountriesRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getClientsDetails", ReplyAction="urn:getClientsDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getClientsDetailsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getClientsDetailsResponse getClientsDetails(getClientsDetailsRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getLinkedCachAccount", ReplyAction="urn:getLinkedCachAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getLinkedCachAccountException", Name="Exception")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException1), Action="urn:getLinkedCachAccountSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getLinkedCachAccountResponse getLinkedCachAccount(getLinkedCachAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitFeedBack", ReplyAction="urn:submitFeedBackResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:submitFeedBackException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        submitFeedBackResponse submitFeedBack(submitFeedBackRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getClientIDs", ReplyAction="urn:getClientIDsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getClientIDsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getClientIDsResponse getClientIDs(getClientIDsRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getCities", ReplyAction="urn:getCitiesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getCitiesResponse getCities(getCitiesRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:addClientDocumet", ReplyAction="urn:addClientDocumetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownType(typeof(ClientDetailsModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addClientDocumetResponse addClientDocumet(addClientDocumetRequest request);
    }

}

namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", ConfigurationName="ConditionalOrderServiceReference.conditionalOrderServicePortType")]
    public interface conditionalOrderServicePortType {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyConditionalOrders", ReplyAction="urn:modifyConditionalOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:modifyConditionalOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        modifyConditionalOrdersResponse modifyConditionalOrders(modifyConditionalOrdersRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBasketOrderConditions", ReplyAction="urn:getBasketOrderConditionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getBasketOrderConditionsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getBasketOrderConditionsResponse1 getBasketOrderConditions(getBasketOrderConditionsRequest1 request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:saveToConditionalOrders", ReplyAction="urn:saveToConditionalOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:saveToConditionalOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        saveToConditionalOrdersResponse saveToConditionalOrders(saveToConditionalOrdersRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteConditionalOrders", ReplyAction="urn:deleteConditionalOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:deleteConditionalOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteConditionalOrdersResponse deleteConditionalOrders(deleteConditionalOrdersRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendNowConditionalBasketOrder", ReplyAction="urn:sendNowConditionalBasketOrderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:sendNowConditionalBasketOrderException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        sendNowConditionalBasketOrderResponse sendNowConditionalBasketOrder(sendNowConditionalBasketOrderRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:activateSuspendConditionalOrders", ReplyAction="urn:activateSuspendConditionalOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:activateSuspendConditionalOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        activateSuspendConditionalOrdersResponse activateSuspendConditionalOrders(activateSuspendConditionalOrdersRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getConditionalBasketOrders", ReplyAction="urn:getConditionalBasketOrdersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getConditionalBasketOrdersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseOrderModel))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getConditionalBasketOrdersResponse getConditionalBasketOrders(getConditionalBasketOrdersRequest request);
    }

}
