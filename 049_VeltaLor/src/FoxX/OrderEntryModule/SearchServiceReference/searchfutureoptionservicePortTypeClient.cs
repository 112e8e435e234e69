namespace VeltaLor.FoxX.OrderEntryModule.SearchServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class searchfutureoptionservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType>, VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType {
        
        public searchfutureoptionservicePortTypeClient() {
        }
        
        public searchfutureoptionservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public searchfutureoptionservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public searchfutureoptionservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public searchfutureoptionservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType.search(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest request) {
            return base.Channel.search(request);
        }
        
        public VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.ResponseMessage search(SearchServiceReference.SearchFutureOptionModel request) {
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest inValue = new VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest();
            inValue.request = request;
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse retVal = ((VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType)(this)).search(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse> VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType.searchAsync(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest request) {
            return base.Channel.searchAsync(request);
        }
        
        public System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchResponse> searchAsync(SearchServiceReference.SearchFutureOptionModel request) {
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest inValue = new VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchRequest();
            inValue.request = request;
            return ((VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType)(this)).searchAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType.save(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest request) {
            return base.Channel.save(request);
        }
        
        public VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.SaveFutureOptionRsponse save(SearchServiceReference.SaveFutureOptionModel request) {
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest inValue = new VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest();
            inValue.request = request;
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse retVal = ((VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType)(this)).save(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse> VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType.saveAsync(VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest request) {
            return base.Channel.saveAsync(request);
        }
        
        public System.Threading.Tasks.Task<VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveResponse> saveAsync(SearchServiceReference.SaveFutureOptionModel request) {
            VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest inValue = new VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.saveRequest();
            inValue.request = request;
            return ((VeltaLor.FoxX.OrderEntryModule.SearchServiceReference.searchfutureoptionservicePortType)(this)).saveAsync(inValue);
        }
    }
}
