namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.tradeservice.example/xsd")]
    public class OrderStatisticsModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> averagePriceBuyField;
        
        private bool averagePriceBuyFieldSpecified;
        
        private System.Nullable<decimal> averagePriceSellField;
        
        private bool averagePriceSellFieldSpecified;
        
        private System.Nullable<decimal> comissionField;
        
        private bool comissionFieldSpecified;
        
        private string currencyIDField;
        
        private int marketIdField;
        
        private bool marketIdFieldSpecified;
        
        private System.Nullable<decimal> netPositionActiveField;
        
        private bool netPositionActiveFieldSpecified;
        
        private System.Nullable<decimal> netPositionExecutedField;
        
        private bool netPositionExecutedFieldSpecified;
        
        private long orderCountField;
        
        private bool orderCountFieldSpecified;
        
        private string productIdField;
        
        private System.Nullable<decimal> totalBuyAmountActiveField;
        
        private bool totalBuyAmountActiveFieldSpecified;
        
        private System.Nullable<decimal> totalBuyAmountExecutedField;
        
        private bool totalBuyAmountExecutedFieldSpecified;
        
        private long totalBuyQuantityActiveField;
        
        private bool totalBuyQuantityActiveFieldSpecified;
        
        private long totalBuyQuantityExecutedField;
        
        private bool totalBuyQuantityExecutedFieldSpecified;
        
        private System.Nullable<decimal> totalSellAmountActiveField;
        
        private bool totalSellAmountActiveFieldSpecified;
        
        private System.Nullable<decimal> totalSellAmountExecutedField;
        
        private bool totalSellAmountExecutedFieldSpecified;
        
        private long totalSellQuantityActiveField;
        
        private bool totalSellQuantityActiveFieldSpecified;
        
        private long totalSellQuantityExecutedField;
        
        private bool totalSellQuantityExecutedFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> averagePriceBuy {
            get {
                return this.averagePriceBuyField;
            }
            set {
                this.averagePriceBuyField = value;
                this.RaisePropertyChanged("averagePriceBuy");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagePriceBuySpecified {
            get {
                return this.averagePriceBuyFieldSpecified;
            }
            set {
                this.averagePriceBuyFieldSpecified = value;
                this.RaisePropertyChanged("averagePriceBuySpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> averagePriceSell {
            get {
                return this.averagePriceSellField;
            }
            set {
                this.averagePriceSellField = value;
                this.RaisePropertyChanged("averagePriceSell");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagePriceSellSpecified {
            get {
                return this.averagePriceSellFieldSpecified;
            }
            set {
                this.averagePriceSellFieldSpecified = value;
                this.RaisePropertyChanged("averagePriceSellSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> comission {
            get {
                return this.comissionField;
            }
            set {
                this.comissionField = value;
                this.RaisePropertyChanged("comission");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comissionSpecified {
            get {
                return this.comissionFieldSpecified;
            }
            set {
                this.comissionFieldSpecified = value;
                this.RaisePropertyChanged("comissionSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string currencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
                this.RaisePropertyChanged("currencyID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIdSpecified {
            get {
                return this.marketIdFieldSpecified;
            }
            set {
                this.marketIdFieldSpecified = value;
                this.RaisePropertyChanged("marketIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> netPositionActive {
            get {
                return this.netPositionActiveField;
            }
            set {
                this.netPositionActiveField = value;
                this.RaisePropertyChanged("netPositionActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netPositionActiveSpecified {
            get {
                return this.netPositionActiveFieldSpecified;
            }
            set {
                this.netPositionActiveFieldSpecified = value;
                this.RaisePropertyChanged("netPositionActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> netPositionExecuted {
            get {
                return this.netPositionExecutedField;
            }
            set {
                this.netPositionExecutedField = value;
                this.RaisePropertyChanged("netPositionExecuted");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netPositionExecutedSpecified {
            get {
                return this.netPositionExecutedFieldSpecified;
            }
            set {
                this.netPositionExecutedFieldSpecified = value;
                this.RaisePropertyChanged("netPositionExecutedSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long orderCount {
            get {
                return this.orderCountField;
            }
            set {
                this.orderCountField = value;
                this.RaisePropertyChanged("orderCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderCountSpecified {
            get {
                return this.orderCountFieldSpecified;
            }
            set {
                this.orderCountFieldSpecified = value;
                this.RaisePropertyChanged("orderCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> totalBuyAmountActive {
            get {
                return this.totalBuyAmountActiveField;
            }
            set {
                this.totalBuyAmountActiveField = value;
                this.RaisePropertyChanged("totalBuyAmountActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalBuyAmountActiveSpecified {
            get {
                return this.totalBuyAmountActiveFieldSpecified;
            }
            set {
                this.totalBuyAmountActiveFieldSpecified = value;
                this.RaisePropertyChanged("totalBuyAmountActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> totalBuyAmountExecuted {
            get {
                return this.totalBuyAmountExecutedField;
            }
            set {
                this.totalBuyAmountExecutedField = value;
                this.RaisePropertyChanged("totalBuyAmountExecuted");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalBuyAmountExecutedSpecified {
            get {
                return this.totalBuyAmountExecutedFieldSpecified;
            }
            set {
                this.totalBuyAmountExecutedFieldSpecified = value;
                this.RaisePropertyChanged("totalBuyAmountExecutedSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public long totalBuyQuantityActive {
            get {
                return this.totalBuyQuantityActiveField;
            }
            set {
                this.totalBuyQuantityActiveField = value;
                this.RaisePropertyChanged("totalBuyQuantityActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalBuyQuantityActiveSpecified {
            get {
                return this.totalBuyQuantityActiveFieldSpecified;
            }
            set {
                this.totalBuyQuantityActiveFieldSpecified = value;
                this.RaisePropertyChanged("totalBuyQuantityActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public long totalBuyQuantityExecuted {
            get {
                return this.totalBuyQuantityExecutedField;
            }
            set {
                this.totalBuyQuantityExecutedField = value;
                this.RaisePropertyChanged("totalBuyQuantityExecuted");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalBuyQuantityExecutedSpecified {
            get {
                return this.totalBuyQuantityExecutedFieldSpecified;
            }
            set {
                this.totalBuyQuantityExecutedFieldSpecified = value;
                this.RaisePropertyChanged("totalBuyQuantityExecutedSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<decimal> totalSellAmountActive {
            get {
                return this.totalSellAmountActiveField;
            }
            set {
                this.totalSellAmountActiveField = value;
                this.RaisePropertyChanged("totalSellAmountActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSellAmountActiveSpecified {
            get {
                return this.totalSellAmountActiveFieldSpecified;
            }
            set {
                this.totalSellAmountActiveFieldSpecified = value;
                this.RaisePropertyChanged("totalSellAmountActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<decimal> totalSellAmountExecuted {
            get {
                return this.totalSellAmountExecutedField;
            }
            set {
                this.totalSellAmountExecutedField = value;
                this.RaisePropertyChanged("totalSellAmountExecuted");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSellAmountExecutedSpecified {
            get {
                return this.totalSellAmountExecutedFieldSpecified;
            }
            set {
                this.totalSellAmountExecutedFieldSpecified = value;
                this.RaisePropertyChanged("totalSellAmountExecutedSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public long totalSellQuantityActive {
            get {
                return this.totalSellQuantityActiveField;
            }
            set {
                this.totalSellQuantityActiveField = value;
                this.RaisePropertyChanged("totalSellQuantityActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSellQuantityActiveSpecified {
            get {
                return this.totalSellQuantityActiveFieldSpecified;
            }
            set {
                this.totalSellQuantityActiveFieldSpecified = value;
                this.RaisePropertyChanged("totalSellQuantityActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public long totalSellQuantityExecuted {
            get {
                return this.totalSellQuantityExecutedField;
            }
            set {
                this.totalSellQuantityExecutedField = value;
                this.RaisePropertyChanged("totalSellQuantityExecuted");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSellQuantityExecutedSpecified {
            get {
                return this.totalSellQuantityExecutedFieldSpecified;
            }
            set {
                this.totalSellQuantityExecutedFieldSpecified = value;
                this.RaisePropertyChanged("totalSellQuantityExecutedSpecified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.tradeservice.example/xsd")]
    public class ContractModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private string clientIdField;
        
        private string contractNumberField;
        
        private int contractQuantityField;
        
        private bool contractQuantityFieldSpecified;
        
        private string productIdField;
        
        private int remainingQuantityField;
        
        private bool remainingQuantityFieldSpecified;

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int contractQuantity {
            get {
                return this.contractQuantityField;
            }
            set {
                this.contractQuantityField = value;
                this.RaisePropertyChanged("contractQuantity");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contractQuantitySpecified {
            get {
                return this.contractQuantityFieldSpecified;
            }
            set {
                this.contractQuantityFieldSpecified = value;
                this.RaisePropertyChanged("contractQuantitySpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int remainingQuantity {
            get {
                return this.remainingQuantityField;
            }
            set {
                this.remainingQuantityField = value;
                this.RaisePropertyChanged("remainingQuantity");
            }
        }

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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.tradeservice.example/xsd")]
    public class CalculateHitTakeQuantityModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> feesField;
        
        private bool feesFieldSpecified;
        
        private System.Nullable<decimal> inVatAmountField;
        
        private bool inVatAmountFieldSpecified;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private string orderNOField;
        
        private System.Nullable<decimal> outVatAmountField;
        
        private bool outVatAmountFieldSpecified;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        private System.Nullable<decimal> tradingAmountField;
        
        private bool tradingAmountFieldSpecified;
        
        private System.Nullable<decimal> vatAmountField;
        
        private bool vatAmountFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> fees {
            get {
                return this.feesField;
            }
            set {
                this.feesField = value;
                this.RaisePropertyChanged("fees");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feesSpecified {
            get {
                return this.feesFieldSpecified;
            }
            set {
                this.feesFieldSpecified = value;
                this.RaisePropertyChanged("feesSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> inVatAmount {
            get {
                return this.inVatAmountField;
            }
            set {
                this.inVatAmountField = value;
                this.RaisePropertyChanged("inVatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inVatAmountSpecified {
            get {
                return this.inVatAmountFieldSpecified;
            }
            set {
                this.inVatAmountFieldSpecified = value;
                this.RaisePropertyChanged("inVatAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string orderNO {
            get {
                return this.orderNOField;
            }
            set {
                this.orderNOField = value;
                this.RaisePropertyChanged("orderNO");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> outVatAmount {
            get {
                return this.outVatAmountField;
            }
            set {
                this.outVatAmountField = value;
                this.RaisePropertyChanged("outVatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outVatAmountSpecified {
            get {
                return this.outVatAmountFieldSpecified;
            }
            set {
                this.outVatAmountFieldSpecified = value;
                this.RaisePropertyChanged("outVatAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> tradingAmount {
            get {
                return this.tradingAmountField;
            }
            set {
                this.tradingAmountField = value;
                this.RaisePropertyChanged("tradingAmount");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> vatAmount {
            get {
                return this.vatAmountField;
            }
            set {
                this.vatAmountField = value;
                this.RaisePropertyChanged("vatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vatAmountSpecified {
            get {
                return this.vatAmountFieldSpecified;
            }
            set {
                this.vatAmountFieldSpecified = value;
                this.RaisePropertyChanged("vatAmountSpecified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.tradeservice.example/xsd")]
    public class TransactionModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> averageProductCostField;
        
        private bool averageProductCostFieldSpecified;
        
        private string brokerIDField;
        
        private string cashAccountNumberField;
        
        private string custodianIDField;
        
        private string deliveryChannelField;
        
        private System.Nullable<System.DateTime> expiryDateField;
        
        private bool expiryDateFieldSpecified;
        
        private System.Nullable<decimal> feesAmountField;
        
        private bool feesAmountFieldSpecified;
        
        private System.Nullable<decimal> inVatAmountField;
        
        private bool inVatAmountFieldSpecified;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private string orderOriginatorIdField;
        
        private System.Nullable<decimal> outVatAmountField;
        
        private bool outVatAmountFieldSpecified;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        private string serialNumberField;
        
        private System.Nullable<decimal> tradingAmountField;
        
        private bool tradingAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> transactionDateField;
        
        private bool transactionDateFieldSpecified;
        
        private string transactionStatusField;
        
        private string transactionTypeField;
        
        private System.Nullable<decimal> vatAmountField;
        
        private bool vatAmountFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> averageProductCost {
            get {
                return this.averageProductCostField;
            }
            set {
                this.averageProductCostField = value;
                this.RaisePropertyChanged("averageProductCost");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageProductCostSpecified {
            get {
                return this.averageProductCostFieldSpecified;
            }
            set {
                this.averageProductCostFieldSpecified = value;
                this.RaisePropertyChanged("averageProductCostSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string brokerID {
            get {
                return this.brokerIDField;
            }
            set {
                this.brokerIDField = value;
                this.RaisePropertyChanged("brokerID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string cashAccountNumber {
            get {
                return this.cashAccountNumberField;
            }
            set {
                this.cashAccountNumberField = value;
                this.RaisePropertyChanged("cashAccountNumber");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string deliveryChannel {
            get {
                return this.deliveryChannelField;
            }
            set {
                this.deliveryChannelField = value;
                this.RaisePropertyChanged("deliveryChannel");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiryDateSpecified {
            get {
                return this.expiryDateFieldSpecified;
            }
            set {
                this.expiryDateFieldSpecified = value;
                this.RaisePropertyChanged("expiryDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> feesAmount {
            get {
                return this.feesAmountField;
            }
            set {
                this.feesAmountField = value;
                this.RaisePropertyChanged("feesAmount");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> inVatAmount {
            get {
                return this.inVatAmountField;
            }
            set {
                this.inVatAmountField = value;
                this.RaisePropertyChanged("inVatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inVatAmountSpecified {
            get {
                return this.inVatAmountFieldSpecified;
            }
            set {
                this.inVatAmountFieldSpecified = value;
                this.RaisePropertyChanged("inVatAmountSpecified");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string orderOriginatorId {
            get {
                return this.orderOriginatorIdField;
            }
            set {
                this.orderOriginatorIdField = value;
                this.RaisePropertyChanged("orderOriginatorId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> outVatAmount {
            get {
                return this.outVatAmountField;
            }
            set {
                this.outVatAmountField = value;
                this.RaisePropertyChanged("outVatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outVatAmountSpecified {
            get {
                return this.outVatAmountFieldSpecified;
            }
            set {
                this.outVatAmountFieldSpecified = value;
                this.RaisePropertyChanged("outVatAmountSpecified");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("serialNumber");
            }
        }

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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<System.DateTime> transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
                this.RaisePropertyChanged("transactionDate");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transactionDateSpecified {
            get {
                return this.transactionDateFieldSpecified;
            }
            set {
                this.transactionDateFieldSpecified = value;
                this.RaisePropertyChanged("transactionDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string transactionStatus {
            get {
                return this.transactionStatusField;
            }
            set {
                this.transactionStatusField = value;
                this.RaisePropertyChanged("transactionStatus");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string transactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public System.Nullable<decimal> vatAmount {
            get {
                return this.vatAmountField;
            }
            set {
                this.vatAmountField = value;
                this.RaisePropertyChanged("vatAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vatAmountSpecified {
            get {
                return this.vatAmountFieldSpecified;
            }
            set {
                this.vatAmountFieldSpecified = value;
                this.RaisePropertyChanged("vatAmountSpecified");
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
