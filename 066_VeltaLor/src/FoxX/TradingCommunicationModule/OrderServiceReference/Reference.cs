namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.order.orderhub.example")]
    public class Exception1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Exception exceptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Exception Exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
                this.RaisePropertyChanged("Exception");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.order.orderhub.example")]
    public class Exception : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object exception1Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Exception", IsNullable=true, Order=0)]
        public object Exception1 {
            get {
                return this.exception1Field;
            }
            set {
                this.exception1Field = value;
                this.RaisePropertyChanged("Exception1");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.orderhub.example/xsd")]
    public class ExchangeRateResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> resultField;
        
        private bool resultFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("result");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
                this.RaisePropertyChanged("resultSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.orderhub.example/xsd")]
    public class OperationResultModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string orderNumberField;
        
        private string replyCodeField;
        
        private string replyMessageField;
        
        private string serialField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyCode {
            get {
                return this.replyCodeField;
            }
            set {
                this.replyCodeField = value;
                this.RaisePropertyChanged("replyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string replyMessage {
            get {
                return this.replyMessageField;
            }
            set {
                this.replyMessageField = value;
                this.RaisePropertyChanged("replyMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string serial {
            get {
                return this.serialField;
            }
            set {
                this.serialField = value;
                this.RaisePropertyChanged("serial");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.orderhub.example/xsd")]
    public class PortfolioBalance : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> accountLimitField;
        
        private bool accountLimitFieldSpecified;
        
        private System.Nullable<decimal> adjustedCashPositionField;
        
        private bool adjustedCashPositionFieldSpecified;
        
        private System.Nullable<decimal> adjustedMarginField;
        
        private bool adjustedMarginFieldSpecified;
        
        private System.Nullable<decimal> blockedAmountField;
        
        private bool blockedAmountFieldSpecified;
        
        private System.Nullable<decimal> buyAmountInTransitField;
        
        private bool buyAmountInTransitFieldSpecified;
        
        private System.Nullable<decimal> clearedBalanceField;
        
        private bool clearedBalanceFieldSpecified;
        
        private System.Nullable<decimal> coverageRatioField;
        
        private bool coverageRatioFieldSpecified;
        
        private System.Nullable<decimal> holdingValueField;
        
        private bool holdingValueFieldSpecified;
        
        private string linkStatusField;
        
        private System.Nullable<decimal> ltvField;
        
        private bool ltvFieldSpecified;
        
        private System.Nullable<decimal> purchasePowerField;
        
        private bool purchasePowerFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> accountLimit {
            get {
                return this.accountLimitField;
            }
            set {
                this.accountLimitField = value;
                this.RaisePropertyChanged("accountLimit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountLimitSpecified {
            get {
                return this.accountLimitFieldSpecified;
            }
            set {
                this.accountLimitFieldSpecified = value;
                this.RaisePropertyChanged("accountLimitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> adjustedCashPosition {
            get {
                return this.adjustedCashPositionField;
            }
            set {
                this.adjustedCashPositionField = value;
                this.RaisePropertyChanged("adjustedCashPosition");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustedCashPositionSpecified {
            get {
                return this.adjustedCashPositionFieldSpecified;
            }
            set {
                this.adjustedCashPositionFieldSpecified = value;
                this.RaisePropertyChanged("adjustedCashPositionSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> adjustedMargin {
            get {
                return this.adjustedMarginField;
            }
            set {
                this.adjustedMarginField = value;
                this.RaisePropertyChanged("adjustedMargin");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustedMarginSpecified {
            get {
                return this.adjustedMarginFieldSpecified;
            }
            set {
                this.adjustedMarginFieldSpecified = value;
                this.RaisePropertyChanged("adjustedMarginSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> blockedAmount {
            get {
                return this.blockedAmountField;
            }
            set {
                this.blockedAmountField = value;
                this.RaisePropertyChanged("blockedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockedAmountSpecified {
            get {
                return this.blockedAmountFieldSpecified;
            }
            set {
                this.blockedAmountFieldSpecified = value;
                this.RaisePropertyChanged("blockedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> buyAmountInTransit {
            get {
                return this.buyAmountInTransitField;
            }
            set {
                this.buyAmountInTransitField = value;
                this.RaisePropertyChanged("buyAmountInTransit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyAmountInTransitSpecified {
            get {
                return this.buyAmountInTransitFieldSpecified;
            }
            set {
                this.buyAmountInTransitFieldSpecified = value;
                this.RaisePropertyChanged("buyAmountInTransitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> clearedBalance {
            get {
                return this.clearedBalanceField;
            }
            set {
                this.clearedBalanceField = value;
                this.RaisePropertyChanged("clearedBalance");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clearedBalanceSpecified {
            get {
                return this.clearedBalanceFieldSpecified;
            }
            set {
                this.clearedBalanceFieldSpecified = value;
                this.RaisePropertyChanged("clearedBalanceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> coverageRatio {
            get {
                return this.coverageRatioField;
            }
            set {
                this.coverageRatioField = value;
                this.RaisePropertyChanged("coverageRatio");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coverageRatioSpecified {
            get {
                return this.coverageRatioFieldSpecified;
            }
            set {
                this.coverageRatioFieldSpecified = value;
                this.RaisePropertyChanged("coverageRatioSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> holdingValue {
            get {
                return this.holdingValueField;
            }
            set {
                this.holdingValueField = value;
                this.RaisePropertyChanged("holdingValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool holdingValueSpecified {
            get {
                return this.holdingValueFieldSpecified;
            }
            set {
                this.holdingValueFieldSpecified = value;
                this.RaisePropertyChanged("holdingValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string linkStatus {
            get {
                return this.linkStatusField;
            }
            set {
                this.linkStatusField = value;
                this.RaisePropertyChanged("linkStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> ltv {
            get {
                return this.ltvField;
            }
            set {
                this.ltvField = value;
                this.RaisePropertyChanged("ltv");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ltvSpecified {
            get {
                return this.ltvFieldSpecified;
            }
            set {
                this.ltvFieldSpecified = value;
                this.RaisePropertyChanged("ltvSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> purchasePower {
            get {
                return this.purchasePowerField;
            }
            set {
                this.purchasePowerField = value;
                this.RaisePropertyChanged("purchasePower");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purchasePowerSpecified {
            get {
                return this.purchasePowerFieldSpecified;
            }
            set {
                this.purchasePowerFieldSpecified = value;
                this.RaisePropertyChanged("purchasePowerSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.orderhub.example/xsd")]
    public class SuspendedOrderModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string accountNumberField;
        
        private string bankIdField;
        
        private string clientArabicNameField;
        
        private string clientIdField;
        
        private string clientLatinNameField;
        
        private string commentField;
        
        private string createdByField;
        
        private string marketIdField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<decimal> orderBlockedAmountField;
        
        private bool orderBlockedAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private string orderNumberField;
        
        private string orderStatusField;
        
        private string orderTypeField;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private string productIdField;
        
        private long quantityField;

        
        private bool quantityFieldSpecified;
        
        private bool sameDayOrderField;

        
        private bool sameDayOrderFieldSpecified;
        
        private string serialNumberField;
        
        private System.Nullable<System.DateTime> transactionDateField;
        
        private bool transactionDateFieldSpecified;
        
        private string transactionStatusField;
        
        private string transactionTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
                this.RaisePropertyChanged("accountNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string bankId {
            get {
                return this.bankIdField;
            }
            set {
                this.bankIdField = value;
                this.RaisePropertyChanged("bankId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientArabicName {
            get {
                return this.clientArabicNameField;
            }
            set {
                this.clientArabicNameField = value;
                this.RaisePropertyChanged("clientArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string clientLatinName {
            get {
                return this.clientLatinNameField;
            }
            set {
                this.clientLatinNameField = value;
                this.RaisePropertyChanged("clientLatinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
                this.RaisePropertyChanged("comment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("createdBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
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
        public System.Nullable<decimal> orderBlockedAmount {
            get {
                return this.orderBlockedAmountField;
            }
            set {
                this.orderBlockedAmountField = value;
                this.RaisePropertyChanged("orderBlockedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderBlockedAmountSpecified {
            get {
                return this.orderBlockedAmountFieldSpecified;
            }
            set {
                this.orderBlockedAmountFieldSpecified = value;
                this.RaisePropertyChanged("orderBlockedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<System.DateTime> orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string orderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
                this.RaisePropertyChanged("orderStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool sameDayOrder {
            get {
                return this.sameDayOrderField;
            }
            set {
                this.sameDayOrderField = value;
                this.RaisePropertyChanged("sameDayOrder");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sameDayOrderSpecified {
            get {
                return this.sameDayOrderFieldSpecified;
            }
            set {
                this.sameDayOrderFieldSpecified = value;
                this.RaisePropertyChanged("sameDayOrderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("serialNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string transactionStatus {
            get {
                return this.transactionStatusField;
            }
            set {
                this.transactionStatusField = value;
                this.RaisePropertyChanged("transactionStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string transactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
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
