namespace VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.searchfutrureoption.example", ConfigurationName="SearchServiceReference.searchfutureoptionservicePortType")]
    public interface searchfutureoptionservicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:search", ReplyAction="urn:searchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.Exception1), Action="urn:searchException", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.BaseRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.SaveFutureOptionRsponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.ReuterRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.searchResponse search(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:search", ReplyAction="urn:searchResponse")]
        System.Threading.Tasks.Task<VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.searchResponse> searchAsync(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:save", ReplyAction="urn:saveResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.Exception1), Action="urn:saveException", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.BaseRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.SaveFutureOptionRsponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.ReuterRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.saveResponse save(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.saveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:save", ReplyAction="urn:saveResponse")]
        System.Threading.Tasks.Task<VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.saveResponse> saveAsync(VeltaLor.ZenroLix.OrderEntryModule.SearchServiceReference.saveRequest request);
    }
}
