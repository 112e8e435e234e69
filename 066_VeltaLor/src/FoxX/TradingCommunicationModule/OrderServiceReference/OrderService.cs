namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class GroupActionsResponse : BaseResponse {
        private OperationResultModel[] operationResultsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("operationResults", IsNullable=true, Order=0)]
        public OperationResultModel[] operationResults {
            get {
                return this.operationResultsField;
            }
            set {
                this.operationResultsField = value;
                this.RaisePropertyChanged("operationResults");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class ClientPositionResponse : BaseResponse {
        private bool approveField;
        
        private bool approveFieldSpecified;
        
        private string custodyTypeField;
       
        private PortfolioBalance portfolioPositionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool approve {
            get {
                return this.approveField;
            }
            set {
                this.approveField = value;
                this.RaisePropertyChanged("approve");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool approveSpecified {
            get {
                return this.approveFieldSpecified;
            }
            set {
                this.approveFieldSpecified = value;
                this.RaisePropertyChanged("approveSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string custodyType {
            get {
                return this.custodyTypeField;
            }
            set {
                this.custodyTypeField = value;
                this.RaisePropertyChanged("custodyType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public PortfolioBalance portfolioPosition {
            get {
                return this.portfolioPositionField;
            }
            set {
                this.portfolioPositionField = value;
                this.RaisePropertyChanged("portfolioPosition");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class SuspendedOrdersResponse : BaseResponse {
        private SuspendedOrderModel[] suspendedOrdersModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("suspendedOrdersModel", IsNullable=true, Order=0)]
        public SuspendedOrderModel[] suspendedOrdersModel {
            get {
                return this.suspendedOrdersModelField;
            }
            set {
                this.suspendedOrdersModelField = value;
                this.RaisePropertyChanged("suspendedOrdersModel");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class OrderStatisticsResponse : BaseResponse {
        private OrderStatisticsModel[] orderStatisticsModelsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("orderStatisticsModels", IsNullable=true, Order=0)]
        public OrderStatisticsModel[] orderStatisticsModels {
            get {
                return this.orderStatisticsModelsField;
            }
            set {
                this.orderStatisticsModelsField = value;
                this.RaisePropertyChanged("orderStatisticsModels");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class ClientContractsResponse : BaseResponse {
        private ContractModel[] contractsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("contracts", IsNullable=true, Order=0)]
        public ContractModel[] contracts {
            get {
                return this.contractsField;
            }
            set {
                this.contractsField = value;
                this.RaisePropertyChanged("contracts");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class CalculateHitTakeQuantityResponse : BaseResponse {
        private CalculateHitTakeQuantityModel calculatedHitTakeQuantityModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public CalculateHitTakeQuantityModel calculatedHitTakeQuantityModel {
            get {
                return this.calculatedHitTakeQuantityModelField;
            }
            set {
                this.calculatedHitTakeQuantityModelField = value;
                this.RaisePropertyChanged("calculatedHitTakeQuantityModel");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class OrderTransactionDetailsResponse : BaseResponse {
        private OrderTransactionDetailsModel orderTransactionModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public OrderTransactionDetailsModel orderTransactionModel {
            get {
                return this.orderTransactionModelField;
            }
            set {
                this.orderTransactionModelField = value;
                this.RaisePropertyChanged("orderTransactionModel");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class OrderMonitorResponse : BaseResponse {
        
        private bool hasMoreResultsField;
        
        private bool hasMoreResultsFieldSpecified;
        
        private OrderMonitorModel[] orderMonitorModelsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool hasMoreResults {
            get {
                return this.hasMoreResultsField;
            }
            set {
                this.hasMoreResultsField = value;
                this.RaisePropertyChanged("hasMoreResults");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMoreResultsSpecified {
            get {
                return this.hasMoreResultsFieldSpecified;
            }
            set {
                this.hasMoreResultsFieldSpecified = value;
                this.RaisePropertyChanged("hasMoreResultsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("orderMonitorModels", IsNullable=true, Order=1)]
        public OrderMonitorModel[] orderMonitorModels {
            get {
                return this.orderMonitorModelsField;
            }
            set {
                this.orderMonitorModelsField = value;
                this.RaisePropertyChanged("orderMonitorModels");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class OrderResponse : BaseResponse {
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<decimal> orderAmount2Field;
        
        private bool orderAmount2FieldSpecified;
        
        private System.Nullable<decimal> orderFeesField;
        
        private bool orderFeesFieldSpecified;
        
        private System.Nullable<decimal> orderFees2Field;
        
        private bool orderFees2FieldSpecified;
        
        private string orderNumberField;
        
        private string orderNumber2Field;
        
        private System.Nullable<decimal> orderTradeAmountField;
        
        private bool orderTradeAmountFieldSpecified;
        
        private System.Nullable<decimal> orderTradeAmount2Field;
        
        private bool orderTradeAmount2FieldSpecified;
        
        private System.Nullable<decimal> ovatamountField;
        
        private bool ovatamountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> orderAmount {
            get {
                return this.orderAmountField;
            }
            set {
                this.orderAmountField = value;
                this.RaisePropertyChanged("orderAmount");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> orderAmount2 {
            get {
                return this.orderAmount2Field;
            }
            set {
                this.orderAmount2Field = value;
                this.RaisePropertyChanged("orderAmount2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderAmount2Specified {
            get {
                return this.orderAmount2FieldSpecified;
            }
            set {
                this.orderAmount2FieldSpecified = value;
                this.RaisePropertyChanged("orderAmount2Specified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> orderFees2 {
            get {
                return this.orderFees2Field;
            }
            set {
                this.orderFees2Field = value;
                this.RaisePropertyChanged("orderFees2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderFees2Specified {
            get {
                return this.orderFees2FieldSpecified;
            }
            set {
                this.orderFees2FieldSpecified = value;
                this.RaisePropertyChanged("orderFees2Specified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string orderNumber2 {
            get {
                return this.orderNumber2Field;
            }
            set {
                this.orderNumber2Field = value;
                this.RaisePropertyChanged("orderNumber2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> orderTradeAmount {
            get {
                return this.orderTradeAmountField;
            }
            set {
                this.orderTradeAmountField = value;
                this.RaisePropertyChanged("orderTradeAmount");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> orderTradeAmount2 {
            get {
                return this.orderTradeAmount2Field;
            }
            set {
                this.orderTradeAmount2Field = value;
                this.RaisePropertyChanged("orderTradeAmount2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTradeAmount2Specified {
            get {
                return this.orderTradeAmount2FieldSpecified;
            }
            set {
                this.orderTradeAmount2FieldSpecified = value;
                this.RaisePropertyChanged("orderTradeAmount2Specified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> ovatamount {
            get {
                return this.ovatamountField;
            }
            set {
                this.ovatamountField = value;
                this.RaisePropertyChanged("ovatamount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ovatamountSpecified {
            get {
                return this.ovatamountFieldSpecified;
            }
            set {
                this.ovatamountFieldSpecified = value;
                this.RaisePropertyChanged("ovatamountSpecified");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.knet.com/xsd")]
    public class OrderDetailsResponse : BaseResponse {
        private OrderDetailsModel orderDetailsModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public OrderDetailsModel orderDetailsModel {
            get {
                return this.orderDetailsModelField;
            }
            set {
                this.orderDetailsModelField = value;
                this.RaisePropertyChanged("orderDetailsModel");
            }
        }
    }
}
