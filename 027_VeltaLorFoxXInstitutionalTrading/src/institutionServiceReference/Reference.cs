namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.institutionalTrading.vendor.example")]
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
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.institutionalTrading.vendor.example")]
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
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.vendor.example/xsd")]
    public class TicketStatusModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string statusArabicNameField;
        
        private string statusLatinNameField;
        
        private string ticketStatusIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string statusArabicName {
            get {
                return this.statusArabicNameField;
            }
            set {
                this.statusArabicNameField = value;
                this.RaisePropertyChanged("statusArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string statusLatinName {
            get {
                return this.statusLatinNameField;
            }
            set {
                this.statusLatinNameField = value;
                this.RaisePropertyChanged("statusLatinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ticketStatusId {
            get {
                return this.ticketStatusIdField;
            }
            set {
                this.ticketStatusIdField = value;
                this.RaisePropertyChanged("ticketStatusId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.vendor.example/xsd")]
    public class WarningModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string orderNumberField;
        
        private string replyCodeField;
        
        private string replyMessageField;
        
        private string ticketNumberField;
        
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
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDataModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorModel))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.vendor.example/xsd")]
    public class BaseOrderModel : object, System.ComponentModel.INotifyPropertyChanged {
        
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
        public string cashAccountNumber {
            get {
                return this.cashAccountNumberField;
            }
            set {
                this.cashAccountNumberField = value;
                this.RaisePropertyChanged("cashAccountNumber");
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
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorModel))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.vendor.example/xsd")]
    public class OrderDataModel : BaseOrderModel {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.vendor.example/xsd")]
    public class OrderMonitorModel : OrderDataModel {
        
        private string arabicClientNameField;
        
        private System.Nullable<decimal> averageExecutionPriceFieldField;
        
        private bool averageExecutionPriceFieldFieldSpecified;
        
        private string createdByIDField;
        
        private System.Nullable<decimal> feesAmountField;
        
        private bool feesAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> lastExecutionDateField;
        
        private bool lastExecutionDateFieldSpecified;
        
        private string latinClientNameField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private string protfolioStatusField;
        
        private string transactionTypeField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> lastExecutionDate {
            get {
                return this.lastExecutionDateField;
            }
            set {
                this.lastExecutionDateField = value;
                this.RaisePropertyChanged("lastExecutionDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string latinClientName {
            get {
                return this.latinClientNameField;
            }
            set {
                this.latinClientNameField = value;
                this.RaisePropertyChanged("latinClientName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string protfolioStatus {
            get {
                return this.protfolioStatusField;
            }
            set {
                this.protfolioStatusField = value;
                this.RaisePropertyChanged("protfolioStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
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

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketPriceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketStatusResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AvailableTicketsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VwapVolumeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderGenerationResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketOperationResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public class BaseResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string replyCodeField;
        
        private string replyMessageField;
        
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
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.vendor.example/xsd")]
    public class TicketPriceResponse : BaseResponse {
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.vendor.example/xsd")]
    public class TicketStatusResponse : BaseResponse {
        
        private TicketStatusModel[] statusListField;
        
        [System.Xml.Serialization.XmlElementAttribute("statusList", IsNullable=true, Order=0)]
        public TicketStatusModel[] statusList {
            get {
                return this.statusListField;
            }
            set {
                this.statusListField = value;
                this.RaisePropertyChanged("statusList");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.vendor.example/xsd")]
    public class AvailableTicketsResponse : BaseResponse {
        
        private Ticket[] availableTicketsField;
        
        [System.Xml.Serialization.XmlElementAttribute("availableTickets", IsNullable=true, Order=0)]
        public Ticket[] availableTickets {
            get {
                return this.availableTicketsField;
            }
            set {
                this.availableTicketsField = value;
                this.RaisePropertyChanged("availableTickets");
            }
        }
    }
}
