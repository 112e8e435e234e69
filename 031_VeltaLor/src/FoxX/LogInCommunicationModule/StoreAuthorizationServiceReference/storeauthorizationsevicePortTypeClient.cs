namespace VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class storeauthorizationsevicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.storeauthorizationsevicePortType>, VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.storeauthorizationsevicePortType {
        public storeauthorizationsevicePortTypeClient() {
        }
        
        public storeauthorizationsevicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public storeauthorizationsevicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public storeauthorizationsevicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public storeauthorizationsevicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.unsubscribeStoreServiceResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.unsubscribeStoreService(StoreAuthorizationServiceReference.unsubscribeStoreServiceRequest request) {
            return base.Channel.unsubscribeStoreService(request);
        }
        
        public BaseResponse unsubscribeStoreService(StoreBaseValidationRequest request) {
            StoreAuthorizationServiceReference.unsubscribeStoreServiceRequest inValue = new StoreAuthorizationServiceReference.unsubscribeStoreServiceRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.unsubscribeStoreServiceResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).unsubscribeStoreService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.getNewsMessageResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.getNewsMessage(StoreAuthorizationServiceReference.getNewsMessageRequest request) {
            return base.Channel.getNewsMessage(request);
        }
        
        public VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.NewsMessageResponse getNewsMessage(VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.NewsMessageRequest request) {
            StoreAuthorizationServiceReference.getNewsMessageRequest inValue = new StoreAuthorizationServiceReference.getNewsMessageRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.getNewsMessageResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).getNewsMessage(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.getMarketStructureResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.getMarketStructure(StoreAuthorizationServiceReference.getMarketStructureRequest request) {
            return base.Channel.getMarketStructure(request);
        }
        
        public VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.StoreMarketStructureResponse getMarketStructure(VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.MarketStructureRequest request) {
            StoreAuthorizationServiceReference.getMarketStructureRequest inValue = new StoreAuthorizationServiceReference.getMarketStructureRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.getMarketStructureResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).getMarketStructure(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.createNewStoreAccountResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.createNewStoreAccount(StoreAuthorizationServiceReference.createNewStoreAccountRequest1 request) {
            return base.Channel.createNewStoreAccount(request);
        }
        
        public BaseResponse createNewStoreAccount(CreateNewStoreAccountRequest request) {
            StoreAuthorizationServiceReference.createNewStoreAccountRequest1 inValue = new StoreAuthorizationServiceReference.createNewStoreAccountRequest1();
            inValue.request = request;
            StoreAuthorizationServiceReference.createNewStoreAccountResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).createNewStoreAccount(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.subscribeInStoreServiceResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.subscribeInStoreService(StoreAuthorizationServiceReference.subscribeInStoreServiceRequest request) {
            return base.Channel.subscribeInStoreService(request);
        }
        
        public VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.SubscribeServiceResponse subscribeInStoreService(VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.SubscribeServiceRequest request) {
            StoreAuthorizationServiceReference.subscribeInStoreServiceRequest inValue = new StoreAuthorizationServiceReference.subscribeInStoreServiceRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.subscribeInStoreServiceResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).subscribeInStoreService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.modifyStoreAccountResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.modifyStoreAccount(StoreAuthorizationServiceReference.modifyStoreAccountRequest request) {
            return base.Channel.modifyStoreAccount(request);
        }
        
        public BaseResponse modifyStoreAccount(BaseStoreAccountRequest request) {
            StoreAuthorizationServiceReference.modifyStoreAccountRequest inValue = new StoreAuthorizationServiceReference.modifyStoreAccountRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.modifyStoreAccountResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).modifyStoreAccount(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StoreAuthorizationServiceReference.getUserStoreRegisteredServicesResponse StoreAuthorizationServiceReference.storeauthorizationsevicePortType.getUserStoreRegisteredServices(StoreAuthorizationServiceReference.getUserStoreRegisteredServicesRequest request) {
            return base.Channel.getUserStoreRegisteredServices(request);
        }
        
        public VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.StoreRegisteredServicesResponse getUserStoreRegisteredServices(StoreBaseRequest request) {
            StoreAuthorizationServiceReference.getUserStoreRegisteredServicesRequest inValue = new StoreAuthorizationServiceReference.getUserStoreRegisteredServicesRequest();
            inValue.request = request;
            StoreAuthorizationServiceReference.getUserStoreRegisteredServicesResponse retVal = ((StoreAuthorizationServiceReference.storeauthorizationsevicePortType)(this)).getUserStoreRegisteredServices(inValue);
            return retVal.@return;
        }
    }
}
