namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
    public partial class OrderMonitorModel : OrderDataModel {
        
        private string arabicClientNameField;
        
        private System.Nullable<decimal> averageExecutionPriceFieldField;
        
        private bool averageExecutionPriceFieldFieldSpecified;
        
        private string createdByIDField;
        
        private string executionTypeField;
        
        private System.Nullable<decimal> feesAmountField;
        
        private bool feesAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> lastExecutionDateField;
        
        private bool lastExecutionDateFieldSpecified;
        
        private string latinClientNameField;
        
        private string limitPremiumField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private string protfolioStatusField;
        
        private string transactionTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string arabicClientName {
            get {
                return this.arabicClientNameField;
            }
            set {
                this.arabicClientNameField = value;
                this.RaisePropertyChanged("arabicClientName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> averageExecutionPriceField {
            get {
                return this.averageExecutionPriceFieldField;
            }
            set {
                this.averageExecutionPriceFieldField = value;
                this.RaisePropertyChanged("averageExecutionPriceField");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageExecutionPriceFieldSpecified {
            get {
                return this.averageExecutionPriceFieldFieldSpecified;
            }
            set {
                this.averageExecutionPriceFieldFieldSpecified = value;
                this.RaisePropertyChanged("averageExecutionPriceFieldSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string createdByID {
            get {
                return this.createdByIDField;
            }
            set {
                this.createdByIDField = value;
                this.RaisePropertyChanged("createdByID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string executionType {
            get {
                return this.executionTypeField;
            }
            set {
                this.executionTypeField = value;
                this.RaisePropertyChanged("executionType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> feesAmount {
            get {
                return this.feesAmountField;
            }
            set {
                this.feesAmountField = value;
                this.RaisePropertyChanged("feesAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feesAmountSpecified {
            get {
                return this.feesAmountFieldSpecified;
            }
            set {
                this.feesAmountFieldSpecified = value;
                this.RaisePropertyChanged("feesAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> lastExecutionDate {
            get {
                return this.lastExecutionDateField;
            }
            set {
                this.lastExecutionDateField = value;
                this.RaisePropertyChanged("lastExecutionDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastExecutionDateSpecified {
            get {
                return this.lastExecutionDateFieldSpecified;
            }
            set {
                this.lastExecutionDateFieldSpecified = value;
                this.RaisePropertyChanged("lastExecutionDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string latinClientName {
            get {
                return this.latinClientNameField;
            }
            set {
                this.latinClientNameField = value;
                this.RaisePropertyChanged("latinClientName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string limitPremium {
            get {
                return this.limitPremiumField;
            }
            set {
                this.limitPremiumField = value;
                this.RaisePropertyChanged("limitPremium");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
                this.RaisePropertyChanged("orderDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string protfolioStatus {
            get {
                return this.protfolioStatusField;
            }
            set {
                this.protfolioStatusField = value;
                this.RaisePropertyChanged("protfolioStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string transactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.syledor.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupActionsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientPositionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SuspendedOrdersResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderStatisticsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientContractsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalculateHitTakeQuantityResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderTransactionDetailsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDetailsResponse))]
    public partial class BaseResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string replyCodeField;
        
        private string replyMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode {
            get {
                return this.replyCodeField;
            }
            set {
                this.replyCodeField = value;
                this.RaisePropertyChanged("replyCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage {
            get {
                return this.replyMessageField;
            }
            set {
                this.replyMessageField = value;
                this.RaisePropertyChanged("replyMessage");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
    public partial class ApproveRejectOrdersModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string orderNumberField;
        
        private string serialIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string serialId {
            get {
                return this.serialIdField;
            }
            set {
                this.serialIdField = value;
                this.RaisePropertyChanged("serialId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
    public partial class OrderStatisticsFilter : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private bool allProductsField;
        
        private bool allProductsFieldSpecified;
        
        private string clientIDField;
        
        private string createdByField;
        
        private string fromDateField;
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private string orderStatusGroupField;
        
        private string orderTypeField;
        
        private string productIDField;
        
        private string toDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
                this.RaisePropertyChanged("accountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified {
            get {
                return this.accountNumberFieldSpecified;
            }
            set {
                this.accountNumberFieldSpecified = value;
                this.RaisePropertyChanged("accountNumberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool allProducts {
            get {
                return this.allProductsField;
            }
            set {
                this.allProductsField = value;
                this.RaisePropertyChanged("allProducts");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allProductsSpecified {
            get {
                return this.allProductsFieldSpecified;
            }
            set {
                this.allProductsFieldSpecified = value;
                this.RaisePropertyChanged("allProductsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
                this.RaisePropertyChanged("clientID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("createdBy");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
                this.RaisePropertyChanged("fromDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int marketID {
            get {
                return this.marketIDField;
            }
            set {
                this.marketIDField = value;
                this.RaisePropertyChanged("marketID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified {
            get {
                return this.marketIDFieldSpecified;
            }
            set {
                this.marketIDFieldSpecified = value;
                this.RaisePropertyChanged("marketIDSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string orderStatusGroup {
            get {
                return this.orderStatusGroupField;
            }
            set {
                this.orderStatusGroupField = value;
                this.RaisePropertyChanged("orderStatusGroup");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string productID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
                this.RaisePropertyChanged("productID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string toDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
                this.RaisePropertyChanged("toDate");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
