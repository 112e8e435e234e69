namespace VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.marketstructure.caching.example", ConfigurationName="MStructureServiceReference.marketstructureservicePortType")]
    public interface marketstructureservicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMarketStructure", ReplyAction="urn:getMarketStructureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Exception1), Action="urn:getMarketStructureException", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getMarketStructureResponse getMarketStructure(getMarketStructureRequest request);
    }
}
