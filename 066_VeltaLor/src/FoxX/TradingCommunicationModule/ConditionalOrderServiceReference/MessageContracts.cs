namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyConditionalOrders", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class modifyConditionalOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.ModifyCORequest request;

        public modifyConditionalOrdersRequest() {
        }

        public modifyConditionalOrdersRequest(ConditionalOrderServiceReference.ModifyCORequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyConditionalOrdersResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class modifyConditionalOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.BaseResponse @return;

        public modifyConditionalOrdersResponse() {
        }

        public modifyConditionalOrdersResponse(ConditionalOrderServiceReference.BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBasketOrderConditions", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class getBasketOrderConditionsRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.GetBasketOrderConditionsRequest request;

        public getBasketOrderConditionsRequest1() {
        }

        public getBasketOrderConditionsRequest1(ConditionalOrderServiceReference.GetBasketOrderConditionsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBasketOrderConditionsResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class getBasketOrderConditionsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.GetBasketOrderConditionsResponse @return;

        public getBasketOrderConditionsResponse1() {
        }

        public getBasketOrderConditionsResponse1(ConditionalOrderServiceReference.GetBasketOrderConditionsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveToConditionalOrders", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class saveToConditionalOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.SaveConditionalOrderRequest request;

        public saveToConditionalOrdersRequest() {
        }

        public saveToConditionalOrdersRequest(ConditionalOrderServiceReference.SaveConditionalOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveToConditionalOrdersResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class saveToConditionalOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.ConditionalOrderResponse @return;

        public saveToConditionalOrdersResponse() {
        }

        public saveToConditionalOrdersResponse(ConditionalOrderServiceReference.ConditionalOrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteConditionalOrders", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class deleteConditionalOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.DeleteCORequest request;

        public deleteConditionalOrdersRequest() {
        }

        public deleteConditionalOrdersRequest(ConditionalOrderServiceReference.DeleteCORequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteConditionalOrdersResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class deleteConditionalOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.DeleteConditionalOrderResponse @return;

        public deleteConditionalOrdersResponse() {
        }

        public deleteConditionalOrdersResponse(ConditionalOrderServiceReference.DeleteConditionalOrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendNowConditionalBasketOrder", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class sendNowConditionalBasketOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.SendNowConditionalOrdersRequest request;

        public sendNowConditionalBasketOrderRequest() {
        }

        public sendNowConditionalBasketOrderRequest(ConditionalOrderServiceReference.SendNowConditionalOrdersRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendNowConditionalBasketOrderResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class sendNowConditionalBasketOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.SendNowConditionalOrdersResponse @return;

        public sendNowConditionalBasketOrderResponse() {
        }

        public sendNowConditionalBasketOrderResponse(ConditionalOrderServiceReference.SendNowConditionalOrdersResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateSuspendConditionalOrders", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class activateSuspendConditionalOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.ActivateSuspendCORequest request;

        public activateSuspendConditionalOrdersRequest() {
        }

        public activateSuspendConditionalOrdersRequest(ConditionalOrderServiceReference.ActivateSuspendCORequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateSuspendConditionalOrdersResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class activateSuspendConditionalOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.ActivateSuspendCOResponse @return;

        public activateSuspendConditionalOrdersResponse() {
        }

        public activateSuspendConditionalOrdersResponse(ConditionalOrderServiceReference.ActivateSuspendCOResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getConditionalBasketOrders", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class getConditionalBasketOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.BaseRequest request;

        public getConditionalBasketOrdersRequest() {
        }

        public getConditionalBasketOrdersRequest(ConditionalOrderServiceReference.BaseRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getConditionalBasketOrdersResponse", WrapperNamespace="http://webservice.conditionalOrder.vendor.example", IsWrapped=true)]
    public partial class getConditionalBasketOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.conditionalOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConditionalOrderServiceReference.GetCOOrdersResponse @return;

        public getConditionalBasketOrdersResponse() {
        }

        public getConditionalBasketOrdersResponse(ConditionalOrderServiceReference.GetCOOrdersResponse @return) {
            this.@return = @return;
        }
    }

}
