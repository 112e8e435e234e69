namespace VeltaLor.FoxX.OrderEntryModule.SearchServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.searchfutrureoption.example", ConfigurationName="SearchServiceReference.searchfutureoptionservicePortType")]
    public interface searchfutureoptionservicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:search", ReplyAction="urn:searchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.Exception1), Action="urn:searchException", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.BaseRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.SaveFutureOptionRsponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.ReuterRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse search(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:search", ReplyAction="urn:searchResponse")]
        System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse> searchAsync(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:save", ReplyAction="urn:saveResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.Exception1), Action="urn:saveException", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.BaseRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.SaveFutureOptionRsponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.ReuterRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse save(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:save", ReplyAction="urn:saveResponse")]
        System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse> saveAsync(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest request);
    }
}
