namespace VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.basketOrder.exchange.example/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModifyOrderRequest : ExistingOrderRequest {
        
        private string basketOrderNumberField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<decimal> orderFeesField;
        
        private bool orderFeesFieldSpecified;
        
        private string orderReplyCodeField;
        
        private string orderReplyMessageField;
        
        private System.Nullable<decimal> orderTradeAmountField;
        
        private bool orderTradeAmountFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string basketOrderNumber {
            get {
                return this.basketOrderNumberField;
            }
            set {
                this.basketOrderNumberField = value;
                this.RaisePropertyChanged("basketOrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> orderAmount {
            get {
                return this.orderAmountField;
            }
            set {
                this.orderAmountField = value;
                this.RaisePropertyChanged("orderAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderAmountSpecified {
            get {
                return this.orderAmountFieldSpecified;
            }
            set {
                this.orderAmountFieldSpecified = value;
                this.RaisePropertyChanged("orderAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> orderFees {
            get {
                return this.orderFeesField;
            }
            set {
                this.orderFeesField = value;
                this.RaisePropertyChanged("orderFees");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderFeesSpecified {
            get {
                return this.orderFeesFieldSpecified;
            }
            set {
                this.orderFeesFieldSpecified = value;
                this.RaisePropertyChanged("orderFeesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string orderReplyCode {
            get {
                return this.orderReplyCodeField;
            }
            set {
                this.orderReplyCodeField = value;
                this.RaisePropertyChanged("orderReplyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string orderReplyMessage {
            get {
                return this.orderReplyMessageField;
            }
            set {
                this.orderReplyMessageField = value;
                this.RaisePropertyChanged("orderReplyMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> orderTradeAmount {
            get {
                return this.orderTradeAmountField;
            }
            set {
                this.orderTradeAmountField = value;
                this.RaisePropertyChanged("orderTradeAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTradeAmountSpecified {
            get {
                return this.orderTradeAmountFieldSpecified;
            }
            set {
                this.orderTradeAmountFieldSpecified = value;
                this.RaisePropertyChanged("orderTradeAmountSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.order.exchange.example/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OrderRequest : BaseRequest {
        
        private PlaceOrderModel placeOrderModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public PlaceOrderModel placeOrderModel {
            get {
                return this.placeOrderModelField;
            }
            set {
                this.placeOrderModelField = value;
                this.RaisePropertyChanged("placeOrderModel");
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class basketOrderServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<basketOrderServicePortType>, basketOrderServicePortType {
        
        public basketOrderServicePortTypeClient() {
        }
        
        public basketOrderServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public basketOrderServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public basketOrderServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public basketOrderServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sumbitSavedOrdersResponse1 basketOrderServicePortType.sumbitSavedOrders(sumbitSavedOrdersRequest1 request) {
            return base.Channel.sumbitSavedOrders(request);
        }
        
        public SumbitSavedOrdersResponse sumbitSavedOrders(SumbitSavedOrdersRequest request) {
            sumbitSavedOrdersRequest1 inValue = new sumbitSavedOrdersRequest1();
            inValue.request = request;
            sumbitSavedOrdersResponse1 retVal = ((basketOrderServicePortType)(this)).sumbitSavedOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        modifyBasketOrderResponse basketOrderServicePortType.modifyBasketOrder(modifyBasketOrderRequest request) {
            return base.Channel.modifyBasketOrder(request);
        }
        
        public OrderResponse modifyBasketOrder(ModifyOrderRequest request) {
            modifyBasketOrderRequest inValue = new modifyBasketOrderRequest();
            inValue.request = request;
            modifyBasketOrderResponse retVal = ((basketOrderServicePortType)(this)).modifyBasketOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        saveToBasketResponse basketOrderServicePortType.saveToBasket(saveToBasketRequest request) {
            return base.Channel.saveToBasket(request);
        }
        
        public OrderResponse saveToBasket(OrderRequest request) {
            saveToBasketRequest inValue = new saveToBasketRequest();
            inValue.request = request;
            saveToBasketResponse retVal = ((basketOrderServicePortType)(this)).saveToBasket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSavedOrdersResponse basketOrderServicePortType.getSavedOrders(getSavedOrdersRequest request) {
            return base.Channel.getSavedOrders(request);
        }
        
        public BasketOrderMonitorResponse getSavedOrders(OrderMonitorRequest request) {
            getSavedOrdersRequest inValue = new getSavedOrdersRequest();
            inValue.request = request;
            getSavedOrdersResponse retVal = ((basketOrderServicePortType)(this)).getSavedOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deletSavedOrdersResponse basketOrderServicePortType.deletSavedOrders(deletSavedOrdersRequest request) {
            return base.Channel.deletSavedOrders(request);
        }
        
        public BaseResponse deletSavedOrders(DeletSavedOrderRequest request) {
            deletSavedOrdersRequest inValue = new deletSavedOrdersRequest();
            inValue.request = request;
            deletSavedOrdersResponse retVal = ((basketOrderServicePortType)(this)).deletSavedOrders(inValue);
            return retVal.@return;
        }
    }
}
