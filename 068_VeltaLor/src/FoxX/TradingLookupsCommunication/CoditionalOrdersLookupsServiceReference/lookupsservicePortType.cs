namespace VeltaLor.FoxX.TradingLookupsCommunication.CoditionalOrdersLookupsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.lookups.caching.example", ConfigurationName="CoditionalOrdersLookupsServiceReference.lookupsservicePortType")]
    public interface lookupsservicePortType {
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getExchangeRates", ReplyAction="urn:getExchangeRatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getExchangeRatesException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getExchangeRatesResponse getExchangeRates(getExchangeRatesRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getCOLookups", ReplyAction="urn:getCOLookupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCOLookupsResponse getCOLookups(getCOLookupsRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMarketDates", ReplyAction="urn:getMarketDatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getMarketDatesException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getMarketDatesResponse getMarketDates(getMarketDatesRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSystemBanks", ReplyAction="urn:getSystemBanksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getSystemBanksException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getSystemBanksResponse getSystemBanks(getSystemBanksRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:retreiveListOfBrokers", ReplyAction="urn:retreiveListOfBrokersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:retreiveListOfBrokersException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        retreiveListOfBrokersResponse retreiveListOfBrokers(retreiveListOfBrokersRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getCityLookups", ReplyAction="urn:getCityLookupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getCityLookupsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCityLookupsResponse getCityLookups(getCityLookupsRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getDomainLookups", ReplyAction="urn:getDomainLookupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getDomainLookupsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getDomainLookupsResponse getDomainLookups(getDomainLookupsRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getShariaImplmentationMode", ReplyAction="urn:getShariaImplmentationModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getShariaImplmentationModeException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getShariaImplmentationModeResponse getShariaImplmentationMode(getShariaImplmentationModeRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMarketBoardIDs", ReplyAction="urn:getMarketBoardIDsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getMarketBoardIDsResponse getMarketBoardIDs(getMarketBoardIDsRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:getParameterLookups", ReplyAction="urn:getParameterLookupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getParameterLookupsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getParameterLookupsResponse getParameterLookups(getParameterLookupsRequest request);
        
        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getChannelSetup", ReplyAction="urn:getChannelSetupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getChannelSetupException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getChannelSetupResponse getChannelSetup(getChannelSetupRequest request);

        // CODEGEN: Generating message contract since element name return from namespace  is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:getCurrencyLookups", ReplyAction="urn:getCurrencyLookupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getCurrencyLookupsException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseResponse))]        
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getCurrencyLookupsResponse getCurrencyLookups(getCurrencyLookupsRequest request);
    }
}
