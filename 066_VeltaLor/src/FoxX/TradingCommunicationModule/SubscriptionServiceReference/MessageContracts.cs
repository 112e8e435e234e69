namespace VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeNewSubscription", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class placeNewSubscriptionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.SubscriptionRequest request;

        public placeNewSubscriptionRequest() {
        }

        public placeNewSubscriptionRequest(SubscriptionServiceReference.SubscriptionRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="placeNewSubscriptionResponse", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class placeNewSubscriptionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.SubscriptionResponse @return;

        public placeNewSubscriptionResponse() {
        }

        public placeNewSubscriptionResponse(SubscriptionServiceReference.SubscriptionResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientSubscrition", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class getClientSubscritionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.ListSubscriptionsRequest request;

        public getClientSubscritionRequest() {
        }

        public getClientSubscritionRequest(SubscriptionServiceReference.ListSubscriptionsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientSubscritionResponse", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class getClientSubscritionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.ListSubscriptionModelResponse @return;

        public getClientSubscritionResponse() {
        }

        public getClientSubscritionResponse(SubscriptionServiceReference.ListSubscriptionModelResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTradeablreRightsProducts", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class getTradeablreRightsProductsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.BaseRequest request;

        public getTradeablreRightsProductsRequest() {
        }

        public getTradeablreRightsProductsRequest(SubscriptionServiceReference.BaseRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTradeablreRightsProductsResponse", WrapperNamespace="http://webservice.subscription.tradingcore.example", IsWrapped=true)]
    public partial class getTradeablreRightsProductsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.subscription.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscriptionServiceReference.TradeableRightsProductResponse @return;

        public getTradeablreRightsProductsResponse() {
        }

        public getTradeablreRightsProductsResponse(SubscriptionServiceReference.TradeableRightsProductResponse @return) {
            this.@return = @return;
        }
    }

}
