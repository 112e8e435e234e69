namespace VeltaLor.FoxX.ReportingCommunicationModule.ReportingService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class OrderConfirmationSlipModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private System.Nullable<decimal> activeOrderPriceField;
        
        private bool activeOrderPriceFieldSpecified;
        
        private long activeOrderQuantityField;
        
        private bool activeOrderQuantityFieldSpecified;
        
        private string activeOrderTypeField;
        
        private string arabicRequiredValueField;
        
        private OrderState currentDayStateField;
        
        private string englishRequiredValueField;
        
        private System.Nullable<System.DateTime> expiryDateField;
        
        private bool expiryDateFieldSpecified;
        
        private string marketAccountNumberField;
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private string marketOrderNumberField;
        
        private string orderNumberField;
        
        private string orderStatusField;
        
        private OrderState previousDayStateField;
        
        private string productIDField;
        
        private System.Nullable<decimal> requiredValueField;
        
        private bool requiredValueFieldSpecified;
        
        private OrderState tillDateStateField;
        
        private System.Nullable<System.DateTime> transactionDateField;
        
        private bool transactionDateFieldSpecified;
        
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
        public System.Nullable<decimal> activeOrderPrice {
            get {
                return this.activeOrderPriceField;
            }
            set {
                this.activeOrderPriceField = value;
                this.RaisePropertyChanged("activeOrderPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeOrderPriceSpecified {
            get {
                return this.activeOrderPriceFieldSpecified;
            }
            set {
                this.activeOrderPriceFieldSpecified = value;
                this.RaisePropertyChanged("activeOrderPriceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long activeOrderQuantity {
            get {
                return this.activeOrderQuantityField;
            }
            set {
                this.activeOrderQuantityField = value;
                this.RaisePropertyChanged("activeOrderQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeOrderQuantitySpecified {
            get {
                return this.activeOrderQuantityFieldSpecified;
            }
            set {
                this.activeOrderQuantityFieldSpecified = value;
                this.RaisePropertyChanged("activeOrderQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string activeOrderType {
            get {
                return this.activeOrderTypeField;
            }
            set {
                this.activeOrderTypeField = value;
                this.RaisePropertyChanged("activeOrderType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string arabicRequiredValue {
            get {
                return this.arabicRequiredValueField;
            }
            set {
                this.arabicRequiredValueField = value;
                this.RaisePropertyChanged("arabicRequiredValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public OrderState currentDayState {
            get {
                return this.currentDayStateField;
            }
            set {
                this.currentDayStateField = value;
                this.RaisePropertyChanged("currentDayState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string englishRequiredValue {
            get {
                return this.englishRequiredValueField;
            }
            set {
                this.englishRequiredValueField = value;
                this.RaisePropertyChanged("englishRequiredValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> expiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("expiryDate");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string marketAccountNumber {
            get {
                return this.marketAccountNumberField;
            }
            set {
                this.marketAccountNumberField = value;
                this.RaisePropertyChanged("marketAccountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public OrderState previousDayState {
            get {
                return this.previousDayStateField;
            }
            set {
                this.previousDayStateField = value;
                this.RaisePropertyChanged("previousDayState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<decimal> requiredValue {
            get {
                return this.requiredValueField;
            }
            set {
                this.requiredValueField = value;
                this.RaisePropertyChanged("requiredValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requiredValueSpecified {
            get {
                return this.requiredValueFieldSpecified;
            }
            set {
                this.requiredValueFieldSpecified = value;
                this.RaisePropertyChanged("requiredValueSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public OrderState tillDateState {
            get {
                return this.tillDateStateField;
            }
            set {
                this.tillDateStateField = value;
                this.RaisePropertyChanged("tillDateState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=17)]
        public System.Nullable<System.DateTime> transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
                this.RaisePropertyChanged("transactionDate");
            }
        }
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class OrderState : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> amountField;
        
        private bool amountFieldSpecified;
        
        private System.Nullable<decimal> feesField;
        
        private bool feesFieldSpecified;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
                this.RaisePropertyChanged("amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
                this.RaisePropertyChanged("amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> fees {
            get {
                return this.feesField;
            }
            set {
                this.feesField = value;
                this.RaisePropertyChanged("fees");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class DebitTransactionModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int debitAgeField;
        
        private bool debitAgeFieldSpecified;
        
        private System.Nullable<decimal> debitAmountField;
        
        private bool debitAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> dueDateField;
        
        private bool dueDateFieldSpecified;
        
        private System.Nullable<System.DateTime> transactionDateField;
        
        private bool transactionDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int debitAge {
            get {
                return this.debitAgeField;
            }
            set {
                this.debitAgeField = value;
                this.RaisePropertyChanged("debitAge");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool debitAgeSpecified {
            get {
                return this.debitAgeFieldSpecified;
            }
            set {
                this.debitAgeFieldSpecified = value;
                this.RaisePropertyChanged("debitAgeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> debitAmount {
            get {
                return this.debitAmountField;
            }
            set {
                this.debitAmountField = value;
                this.RaisePropertyChanged("debitAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool debitAmountSpecified {
            get {
                return this.debitAmountFieldSpecified;
            }
            set {
                this.debitAmountFieldSpecified = value;
                this.RaisePropertyChanged("debitAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> dueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
                this.RaisePropertyChanged("dueDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dueDateSpecified {
            get {
                return this.dueDateFieldSpecified;
            }
            set {
                this.dueDateFieldSpecified = value;
                this.RaisePropertyChanged("dueDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
                this.RaisePropertyChanged("transactionDate");
            }
        }
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
