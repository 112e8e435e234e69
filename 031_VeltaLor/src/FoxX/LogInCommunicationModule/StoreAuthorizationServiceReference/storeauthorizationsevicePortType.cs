using System.ServiceModel;
using System.CodeDom.Compiler;
namespace VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.store.vendorhost.example", ConfigurationName="StoreAuthorizationServiceReference.storeauthorizationsevicePortType")]
    public interface storeauthorizationsevicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:unsubscribeStoreService", ReplyAction="urn:unsubscribeStoreServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:unsubscribeStoreServiceSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        unsubscribeStoreServiceResponse unsubscribeStoreService(unsubscribeStoreServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getNewsMessage", ReplyAction="urn:getNewsMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getNewsMessageResponse getNewsMessage(getNewsMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMarketStructure", ReplyAction="urn:getMarketStructureResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getMarketStructureResponse getMarketStructure(getMarketStructureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:createNewStoreAccount", ReplyAction="urn:createNewStoreAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:createNewStoreAccountSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        createNewStoreAccountResponse createNewStoreAccount(createNewStoreAccountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:subscribeInStoreService", ReplyAction="urn:subscribeInStoreServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:subscribeInStoreServiceSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        subscribeInStoreServiceResponse subscribeInStoreService(subscribeInStoreServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyStoreAccount", ReplyAction="urn:modifyStoreAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:modifyStoreAccountSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        modifyStoreAccountResponse modifyStoreAccount(modifyStoreAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getUserStoreRegisteredServices", ReplyAction="urn:getUserStoreRegisteredServicesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:getUserStoreRegisteredServicesSQLException", Name="SQLException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserStoreRegisteredServicesResponse getUserStoreRegisteredServices(getUserStoreRegisteredServicesRequest request);
    }
}
