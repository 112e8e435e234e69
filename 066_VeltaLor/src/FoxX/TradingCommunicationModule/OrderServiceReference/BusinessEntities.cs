namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    public partial class OrderTransactionDetailsModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private OrderDetailsModel orderDetailsModelField;
        
        private TransactionModel[] transactionModelsField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("transactionModels", IsNullable=true, Order=1)]
        public TransactionModel[] transactionModels {
            get {
                return this.transactionModelsField;
            }
            set {
                this.transactionModelsField = value;
                this.RaisePropertyChanged("transactionModels");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    public partial class OrderDetailsModel : OrderDataModel {
        
        private System.Nullable<decimal> tVatAmountField;
        
        private bool tVatAmountFieldSpecified;
        
        private System.Nullable<decimal> averageExecutionPriceField;
        
        private bool averageExecutionPriceFieldSpecified;
        
        private string brokerCommentsField;
        
        private string contractRemainingQuantityField;
        
        private System.Nullable<decimal> executedAmountField;
        
        private bool executedAmountFieldSpecified;
        
        private System.Nullable<decimal> executedFeesField;
        
        private bool executedFeesFieldSpecified;
        
        private string executionTypeField;
        
        private System.Nullable<decimal> feesAmountField;
        
        private bool feesAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> lastExecutedTimeField;
        
        private bool lastExecutedTimeFieldSpecified;
        
        private string lastRejectionReasonField;
        
        private string lastTransactionTypeField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private string orderOriginatorField;
        
        private System.Nullable<decimal> tradingAmountField;
        
        private bool tradingAmountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> TVatAmount {
            get {
                return this.tVatAmountField;
            }
            set {
                this.tVatAmountField = value;
                this.RaisePropertyChanged("TVatAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TVatAmountSpecified {
            get {
                return this.tVatAmountFieldSpecified;
            }
            set {
                this.tVatAmountFieldSpecified = value;
                this.RaisePropertyChanged("TVatAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> averageExecutionPrice {
            get {
                return this.averageExecutionPriceField;
            }
            set {
                this.averageExecutionPriceField = value;
                this.RaisePropertyChanged("averageExecutionPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageExecutionPriceSpecified {
            get {
                return this.averageExecutionPriceFieldSpecified;
            }
            set {
                this.averageExecutionPriceFieldSpecified = value;
                this.RaisePropertyChanged("averageExecutionPriceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string brokerComments {
            get {
                return this.brokerCommentsField;
            }
            set {
                this.brokerCommentsField = value;
                this.RaisePropertyChanged("brokerComments");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string contractRemainingQuantity {
            get {
                return this.contractRemainingQuantityField;
            }
            set {
                this.contractRemainingQuantityField = value;
                this.RaisePropertyChanged("contractRemainingQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> executedAmount {
            get {
                return this.executedAmountField;
            }
            set {
                this.executedAmountField = value;
                this.RaisePropertyChanged("executedAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool executedAmountSpecified {
            get {
                return this.executedAmountFieldSpecified;
            }
            set {
                this.executedAmountFieldSpecified = value;
                this.RaisePropertyChanged("executedAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> executedFees {
            get {
                return this.executedFeesField;
            }
            set {
                this.executedFeesField = value;
                this.RaisePropertyChanged("executedFees");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool executedFeesSpecified {
            get {
                return this.executedFeesFieldSpecified;
            }
            set {
                this.executedFeesFieldSpecified = value;
                this.RaisePropertyChanged("executedFeesSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<System.DateTime> lastExecutedTime {
            get {
                return this.lastExecutedTimeField;
            }
            set {
                this.lastExecutedTimeField = value;
                this.RaisePropertyChanged("lastExecutedTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastExecutedTimeSpecified {
            get {
                return this.lastExecutedTimeFieldSpecified;
            }
            set {
                this.lastExecutedTimeFieldSpecified = value;
                this.RaisePropertyChanged("lastExecutedTimeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string lastRejectionReason {
            get {
                return this.lastRejectionReasonField;
            }
            set {
                this.lastRejectionReasonField = value;
                this.RaisePropertyChanged("lastRejectionReason");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string lastTransactionType {
            get {
                return this.lastTransactionTypeField;
            }
            set {
                this.lastTransactionTypeField = value;
                this.RaisePropertyChanged("lastTransactionType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string orderOriginator {
            get {
                return this.orderOriginatorField;
            }
            set {
                this.orderOriginatorField = value;
                this.RaisePropertyChanged("orderOriginator");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<decimal> tradingAmount {
            get {
                return this.tradingAmountField;
            }
            set {
                this.tradingAmountField = value;
                this.RaisePropertyChanged("tradingAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tradingAmountSpecified {
            get {
                return this.tradingAmountFieldSpecified;
            }
            set {
                this.tradingAmountFieldSpecified = value;
                this.RaisePropertyChanged("tradingAmountSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDetailsModel))]
    public partial class OrderDataModel : BaseOrderModel {
        
        private string accountArabicNarrativeField;
        
        private string accountEnglishNarrativeField;
        
        private string bankIDField;
        
        private string clientIDField;
        
        private long executedQuantityField;
        
        private bool executedQuantityFieldSpecified;
        
        private string marketOrderNumberField;
        
        private string orderNumberField;
        
        private long remainingQuantityField;
        
        private bool remainingQuantityFieldSpecified;
        
        private bool sameDayFlagField;
        
        private bool sameDayFlagFieldSpecified;
        
        private string ticketNumberField;
        
        private string timeToInforceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountArabicNarrative {
            get {
                return this.accountArabicNarrativeField;
            }
            set {
                this.accountArabicNarrativeField = value;
                this.RaisePropertyChanged("accountArabicNarrative");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string accountEnglishNarrative {
            get {
                return this.accountEnglishNarrativeField;
            }
            set {
                this.accountEnglishNarrativeField = value;
                this.RaisePropertyChanged("accountEnglishNarrative");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string bankID {
            get {
                return this.bankIDField;
            }
            set {
                this.bankIDField = value;
                this.RaisePropertyChanged("bankID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long executedQuantity {
            get {
                return this.executedQuantityField;
            }
            set {
                this.executedQuantityField = value;
                this.RaisePropertyChanged("executedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool executedQuantitySpecified {
            get {
                return this.executedQuantityFieldSpecified;
            }
            set {
                this.executedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("executedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string marketOrderNumber {
            get {
                return this.marketOrderNumberField;
            }
            set {
                this.marketOrderNumberField = value;
                this.RaisePropertyChanged("marketOrderNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long remainingQuantity {
            get {
                return this.remainingQuantityField;
            }
            set {
                this.remainingQuantityField = value;
                this.RaisePropertyChanged("remainingQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remainingQuantitySpecified {
            get {
                return this.remainingQuantityFieldSpecified;
            }
            set {
                this.remainingQuantityFieldSpecified = value;
                this.RaisePropertyChanged("remainingQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool sameDayFlag {
            get {
                return this.sameDayFlagField;
            }
            set {
                this.sameDayFlagField = value;
                this.RaisePropertyChanged("sameDayFlag");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sameDayFlagSpecified {
            get {
                return this.sameDayFlagFieldSpecified;
            }
            set {
                this.sameDayFlagFieldSpecified = value;
                this.RaisePropertyChanged("sameDayFlagSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string timeToInforce {
            get {
                return this.timeToInforceField;
            }
            set {
                this.timeToInforceField = value;
                this.RaisePropertyChanged("timeToInforce");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlaceOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDataModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDetailsModel))]
    public partial class BaseOrderModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private string cashAccountNumberField;
        
        private string contractNumberField;
        
        private string custodianIDField;
        
        private long discVolumeField;
        
        private bool discVolumeFieldSpecified;
        
        private string expiryDateField;
        
        private string fillTermField;
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private long minQuantityField;
        
        private bool minQuantityFieldSpecified;
        
        private string orderStatusField;
        
        private string orderTypeField;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private string productIDField;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        private string stopLossDirectionField;
        
        private System.Nullable<decimal> triggerPriceField;
        
        private bool triggerPriceFieldSpecified;
        
        private string triggerPriceTypeField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string cashAccountNumber {
            get {
                return this.cashAccountNumberField;
            }
            set {
                this.cashAccountNumberField = value;
                this.RaisePropertyChanged("cashAccountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string contractNumber {
            get {
                return this.contractNumberField;
            }
            set {
                this.contractNumberField = value;
                this.RaisePropertyChanged("contractNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string custodianID {
            get {
                return this.custodianIDField;
            }
            set {
                this.custodianIDField = value;
                this.RaisePropertyChanged("custodianID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long discVolume {
            get {
                return this.discVolumeField;
            }
            set {
                this.discVolumeField = value;
                this.RaisePropertyChanged("discVolume");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discVolumeSpecified {
            get {
                return this.discVolumeFieldSpecified;
            }
            set {
                this.discVolumeFieldSpecified = value;
                this.RaisePropertyChanged("discVolumeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string fillTerm {
            get {
                return this.fillTermField;
            }
            set {
                this.fillTermField = value;
                this.RaisePropertyChanged("fillTerm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long minQuantity {
            get {
                return this.minQuantityField;
            }
            set {
                this.minQuantityField = value;
                this.RaisePropertyChanged("minQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQuantitySpecified {
            get {
                return this.minQuantityFieldSpecified;
            }
            set {
                this.minQuantityFieldSpecified = value;
                this.RaisePropertyChanged("minQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string orderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
                this.RaisePropertyChanged("orderStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string stopLossDirection {
            get {
                return this.stopLossDirectionField;
            }
            set {
                this.stopLossDirectionField = value;
                this.RaisePropertyChanged("stopLossDirection");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<decimal> triggerPrice {
            get {
                return this.triggerPriceField;
            }
            set {
                this.triggerPriceField = value;
                this.RaisePropertyChanged("triggerPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool triggerPriceSpecified {
            get {
                return this.triggerPriceFieldSpecified;
            }
            set {
                this.triggerPriceFieldSpecified = value;
                this.RaisePropertyChanged("triggerPriceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string triggerPriceType {
            get {
                return this.triggerPriceTypeField;
            }
            set {
                this.triggerPriceTypeField = value;
                this.RaisePropertyChanged("triggerPriceType");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderModel))]
    public partial class PlaceOrderModel : BaseOrderModel {
        
        private string brokerCommentsField;
        
        private string clientIDField;
        
        private string orderConfirmationField;
        
        private string orderOriginatorIdField;
        
        private string passwordField;
        
        private bool sameDayFlagField;
        
        private bool sameDayFlagFieldSpecified;
        
        private bool simulateField;
        
        private bool simulateFieldSpecified;
        
        private string statusWarningField;
        
        private bool suspendedField;
        
        private bool suspendedFieldSpecified;
        
        private string timeToInforceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string brokerComments {
            get {
                return this.brokerCommentsField;
            }
            set {
                this.brokerCommentsField = value;
                this.RaisePropertyChanged("brokerComments");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string orderConfirmation {
            get {
                return this.orderConfirmationField;
            }
            set {
                this.orderConfirmationField = value;
                this.RaisePropertyChanged("orderConfirmation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string orderOriginatorId {
            get {
                return this.orderOriginatorIdField;
            }
            set {
                this.orderOriginatorIdField = value;
                this.RaisePropertyChanged("orderOriginatorId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool sameDayFlag {
            get {
                return this.sameDayFlagField;
            }
            set {
                this.sameDayFlagField = value;
                this.RaisePropertyChanged("sameDayFlag");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sameDayFlagSpecified {
            get {
                return this.sameDayFlagFieldSpecified;
            }
            set {
                this.sameDayFlagFieldSpecified = value;
                this.RaisePropertyChanged("sameDayFlagSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool simulate {
            get {
                return this.simulateField;
            }
            set {
                this.simulateField = value;
                this.RaisePropertyChanged("simulate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simulateSpecified {
            get {
                return this.simulateFieldSpecified;
            }
            set {
                this.simulateFieldSpecified = value;
                this.RaisePropertyChanged("simulateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string statusWarning {
            get {
                return this.statusWarningField;
            }
            set {
                this.statusWarningField = value;
                this.RaisePropertyChanged("statusWarning");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool suspended {
            get {
                return this.suspendedField;
            }
            set {
                this.suspendedField = value;
                this.RaisePropertyChanged("suspended");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendedSpecified {
            get {
                return this.suspendedFieldSpecified;
            }
            set {
                this.suspendedFieldSpecified = value;
                this.RaisePropertyChanged("suspendedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string timeToInforce {
            get {
                return this.timeToInforceField;
            }
            set {
                this.timeToInforceField = value;
                this.RaisePropertyChanged("timeToInforce");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    public partial class ModifyOrderModel : PlaceOrderModel {
        
        private string orderNumberField;
        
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
    }
}
