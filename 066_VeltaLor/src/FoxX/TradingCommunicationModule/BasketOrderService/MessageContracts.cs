namespace VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sumbitSavedOrders", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class sumbitSavedOrdersRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SumbitSavedOrdersRequest request;

        public sumbitSavedOrdersRequest1() {
        }

        public sumbitSavedOrdersRequest1(SumbitSavedOrdersRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sumbitSavedOrdersResponse", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class sumbitSavedOrdersResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SumbitSavedOrdersResponse @return;

        public sumbitSavedOrdersResponse1() {
        }

        public sumbitSavedOrdersResponse1(SumbitSavedOrdersResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyBasketOrder", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class modifyBasketOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ModifyOrderRequest request;

        public modifyBasketOrderRequest() {
        }

        public modifyBasketOrderRequest(ModifyOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyBasketOrderResponse", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class modifyBasketOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderResponse @return;

        public modifyBasketOrderResponse() {
        }

        public modifyBasketOrderResponse(OrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveToBasket", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class saveToBasketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderRequest request;

        public saveToBasketRequest() {
        }

        public saveToBasketRequest(OrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveToBasketResponse", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class saveToBasketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderResponse @return;

        public saveToBasketResponse() {
        }

        public saveToBasketResponse(OrderResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSavedOrders", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class getSavedOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderMonitorRequest request;

        public getSavedOrdersRequest() {
        }

        public getSavedOrdersRequest(OrderMonitorRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSavedOrdersResponse", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class getSavedOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BasketOrderMonitorResponse @return;

        public getSavedOrdersResponse() {
        }

        public getSavedOrdersResponse(BasketOrderMonitorResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletSavedOrders", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class deletSavedOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeletSavedOrderRequest request;

        public deletSavedOrdersRequest() {
        }

        public deletSavedOrdersRequest(DeletSavedOrderRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletSavedOrdersResponse", WrapperNamespace="http://webservice.basketOrder.vendor.example", IsWrapped=true)]
    public partial class deletSavedOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.basketOrder.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;

        public deletSavedOrdersResponse() {
        }

        public deletSavedOrdersResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

}
