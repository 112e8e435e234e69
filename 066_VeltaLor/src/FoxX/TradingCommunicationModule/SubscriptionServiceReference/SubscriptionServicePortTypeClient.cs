namespace VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SubscriptionServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<SubscriptionServicePortType>, SubscriptionServicePortType {
        
        public SubscriptionServicePortTypeClient() {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        placeNewSubscriptionResponse SubscriptionServicePortType.placeNewSubscription(placeNewSubscriptionRequest request) {
            return base.Channel.placeNewSubscription(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.SubscriptionResponse placeNewSubscription(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.SubscriptionRequest request) {
            placeNewSubscriptionRequest inValue = new placeNewSubscriptionRequest();
            inValue.request = request;
            placeNewSubscriptionResponse retVal = ((SubscriptionServicePortType)(this)).placeNewSubscription(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientSubscritionResponse SubscriptionServicePortType.getClientSubscrition(getClientSubscritionRequest request) {
            return base.Channel.getClientSubscrition(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.ListSubscriptionModelResponse getClientSubscrition(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.ListSubscriptionsRequest request) {
            getClientSubscritionRequest inValue = new getClientSubscritionRequest();
            inValue.request = request;
            getClientSubscritionResponse retVal = ((SubscriptionServicePortType)(this)).getClientSubscrition(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getTradeablreRightsProductsResponse SubscriptionServicePortType.getTradeablreRightsProducts(getTradeablreRightsProductsRequest request) {
            return base.Channel.getTradeablreRightsProducts(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.TradeableRightsProductResponse getTradeablreRightsProducts(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseRequest request) {
            getTradeablreRightsProductsRequest inValue = new getTradeablreRightsProductsRequest();
            inValue.request = request;
            getTradeablreRightsProductsResponse retVal = ((SubscriptionServicePortType)(this)).getTradeablreRightsProducts(inValue);
            return retVal.@return;
        }
    }
}
