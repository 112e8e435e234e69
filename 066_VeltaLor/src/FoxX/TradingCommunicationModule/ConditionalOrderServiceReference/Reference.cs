namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConditionalBasketOrderMonitorModels))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.basketOrder.knet.com/xsd")]
    public class BasketOrderMonitorModel : PlaceOrderModel {
        
        private string accountArrabicNameField;
        
        private string accountEnglishNameField;
        
        private string basketOrderNumberField;
        
        private string brokerClientIDField;
        
        private string clientArabicNameField;
        
        private string clientEnglishNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountArrabicName {
            get {
                return this.accountArrabicNameField;
            }
            set {
                this.accountArrabicNameField = value;
                this.RaisePropertyChanged("accountArrabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string accountEnglishName {
            get {
                return this.accountEnglishNameField;
            }
            set {
                this.accountEnglishNameField = value;
                this.RaisePropertyChanged("accountEnglishName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string basketOrderNumber {
            get {
                return this.basketOrderNumberField;
            }
            set {
                this.basketOrderNumberField = value;
                this.RaisePropertyChanged("basketOrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string brokerClientID {
            get {
                return this.brokerClientIDField;
            }
            set {
                this.brokerClientIDField = value;
                this.RaisePropertyChanged("brokerClientID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string clientArabicName {
            get {
                return this.clientArabicNameField;
            }
            set {
                this.clientArabicNameField = value;
                this.RaisePropertyChanged("clientArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string clientEnglishName {
            get {
                return this.clientEnglishNameField;
            }
            set {
                this.clientEnglishNameField = value;
                this.RaisePropertyChanged("clientEnglishName");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketOrderMonitorModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConditionalBasketOrderMonitorModels))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyConditionalOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaveConditionalOrderModel))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
    public class PlaceOrderModel : BaseOrderModel {
        
        private string brokerCommentsField;
        
        private string clientIDField;
        
        private string orderConfirmationField;
        
        private string orderOriginatorIdField;
        
        private string passwordField;
        
        private bool sameDayFlagField;
        
        private bool sameDayFlagFieldSpecified;
        
        private string sessionIdField;
        
        private bool simulateField;
        
        private bool simulateFieldSpecified;
        
        private string statusWarningField;
        
        private bool suspendedField;
        
        private bool suspendedFieldSpecified;
        
        private string timeToInforceField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
                this.RaisePropertyChanged("sessionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool simulate {
            get {
                return this.simulateField;
            }
            set {
                this.simulateField = value;
                this.RaisePropertyChanged("simulate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string statusWarning {
            get {
                return this.statusWarningField;
            }
            set {
                this.statusWarningField = value;
                this.RaisePropertyChanged("statusWarning");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool suspended {
            get {
                return this.suspendedField;
            }
            set {
                this.suspendedField = value;
                this.RaisePropertyChanged("suspended");
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlaceOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketOrderMonitorModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConditionalBasketOrderMonitorModels))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyConditionalOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaveConditionalOrderModel))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.knet.com/xsd")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public class ModifyConditionalOrderModel : PlaceOrderModel {
        
        private string activityIndicatorField;
        
        private string conditionalBasketOrderNumberField;
        
        private ExpressionsListModel[][] conditionsListModelField;
        
        private string ioLevelField;
        
        private string isActiveField;
        
        private string itemExpiryDateField;
        
        private string validityPeriodField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string activityIndicator {
            get {
                return this.activityIndicatorField;
            }
            set {
                this.activityIndicatorField = value;
                this.RaisePropertyChanged("activityIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string conditionalBasketOrderNumber {
            get {
                return this.conditionalBasketOrderNumberField;
            }
            set {
                this.conditionalBasketOrderNumberField = value;
                this.RaisePropertyChanged("conditionalBasketOrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("conditionExpModel")]
        [System.Xml.Serialization.XmlArrayItemAttribute("expressionsListModel", NestingLevel=1)]
        public ExpressionsListModel[][] conditionsListModel {
            get {
                return this.conditionsListModelField;
            }
            set {
                this.conditionsListModelField = value;
                this.RaisePropertyChanged("conditionsListModel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ioLevel {
            get {
                return this.ioLevelField;
            }
            set {
                this.ioLevelField = value;
                this.RaisePropertyChanged("ioLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string isActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
                this.RaisePropertyChanged("isActive");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string itemExpiryDate {
            get {
                return this.itemExpiryDateField;
            }
            set {
                this.itemExpiryDateField = value;
                this.RaisePropertyChanged("itemExpiryDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string validityPeriod {
            get {
                return this.validityPeriodField;
            }
            set {
                this.validityPeriodField = value;
                this.RaisePropertyChanged("validityPeriod");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public class SaveConditionalOrderModel : PlaceOrderModel {
        
        private string activityIndicatorField;
        
        private ExpressionsListModel[][] conditionsListModelField;
        
        private string ioLevelField;
        
        private string isActiveField;
        
        private string itemExpiryDateField;
        
        private string validityPeriodField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string activityIndicator {
            get {
                return this.activityIndicatorField;
            }
            set {
                this.activityIndicatorField = value;
                this.RaisePropertyChanged("activityIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("conditionExpModel")]
        [System.Xml.Serialization.XmlArrayItemAttribute("expressionsListModel", NestingLevel=1)]
        public ExpressionsListModel[][] conditionsListModel {
            get {
                return this.conditionsListModelField;
            }
            set {
                this.conditionsListModelField = value;
                this.RaisePropertyChanged("conditionsListModel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ioLevel {
            get {
                return this.ioLevelField;
            }
            set {
                this.ioLevelField = value;
                this.RaisePropertyChanged("ioLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string isActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
                this.RaisePropertyChanged("isActive");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string itemExpiryDate {
            get {
                return this.itemExpiryDateField;
            }
            set {
                this.itemExpiryDateField = value;
                this.RaisePropertyChanged("itemExpiryDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string validityPeriod {
            get {
                return this.validityPeriodField;
            }
            set {
                this.validityPeriodField = value;
                this.RaisePropertyChanged("validityPeriod");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyCORequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaveConditionalOrderRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetBasketOrderConditionsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ActivateSuspendCORequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteCORequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SendNowConditionalOrdersRequest))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.knet.com/xsd")]
    public class BaseRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string languageField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("language");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
                this.RaisePropertyChanged("sessionID");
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
