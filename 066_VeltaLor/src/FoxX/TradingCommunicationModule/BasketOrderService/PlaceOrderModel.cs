#pragma warning disable 1591

namespace VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketOrderMonitorModel))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlaceOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketOrderMonitorModel))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
    public class ModifyOrderModel : PlaceOrderModel {
        
        private string orderNumberField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.basketOrder.syledor.com/xsd")]
    public class SumbitSavedOrdersResponse : BaseResponse {
        
        private SavedOrderProcessConfirmationModel[] savedOrderProcessConfirmationModelField;
        
        [System.Xml.Serialization.XmlElementAttribute("savedOrderProcessConfirmationModel", IsNullable=true, Order=0)]
        public SavedOrderProcessConfirmationModel[] savedOrderProcessConfirmationModel {
            get {
                return this.savedOrderProcessConfirmationModelField;
            }
            set {
                this.savedOrderProcessConfirmationModelField = value;
                this.RaisePropertyChanged("savedOrderProcessConfirmationModel");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.syledor.com/xsd")]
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
        public System.Nullable<decimal> orderFees2 {
            get {
                return this.orderFees2Field;
            }
            set {
                this.orderFees2Field = value;
                this.RaisePropertyChanged("orderFees2");
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.order.syledor.com/xsd")]
    public class OrderMonitorRequestModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string accountArabicNarrativeField;
        
        private string accountEnglishNarrativeField;
        
        private long accountNumberField;

        private bool accountNumberFieldSpecified;
        
        private string bankIdField;
        
        private string clientIDField;
        
        private string createdByField;
        
        private string fromDateField;
        
        private string marketIDField;
        
        private string orderNumberField;
        
        private string orderQueryLevelField;
        
        private string orderStatusField;
        
        private string orderStatusGroupField;
        
        private string orderTypeField;
        
        private string symbolField;
        
        private string ticketNumberField;
        
        private string toDateField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string bankId {
            get {
                return this.bankIdField;
            }
            set {
                this.bankIdField = value;
                this.RaisePropertyChanged("bankId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
                this.RaisePropertyChanged("clientID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("createdBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
                this.RaisePropertyChanged("fromDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string marketID {
            get {
                return this.marketIDField;
            }
            set {
                this.marketIDField = value;
                this.RaisePropertyChanged("marketID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string orderQueryLevel {
            get {
                return this.orderQueryLevelField;
            }
            set {
                this.orderQueryLevelField = value;
                this.RaisePropertyChanged("orderQueryLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string orderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
                this.RaisePropertyChanged("orderStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string orderStatusGroup {
            get {
                return this.orderStatusGroupField;
            }
            set {
                this.orderStatusGroupField = value;
                this.RaisePropertyChanged("orderStatusGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string symbol {
            get {
                return this.symbolField;
            }
            set {
                this.symbolField = value;
                this.RaisePropertyChanged("symbol");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeletSavedOrderRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SumbitSavedOrdersRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderMonitorRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExistingOrderRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.syledor.com/xsd")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.basketOrder.syledor.com/xsd")]
    public class DeletSavedOrderRequest : BaseRequest {
        
        private string savedOrdersNumbersField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string savedOrdersNumbers {
            get {
                return this.savedOrdersNumbersField;
            }
            set {
                this.savedOrdersNumbersField = value;
                this.RaisePropertyChanged("savedOrdersNumbers");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.basketOrder.syledor.com/xsd")]
    public class SumbitSavedOrdersRequest : BaseRequest {
        
        private bool ignoreAllWarningsField;

        private bool ignoreAllWarningsFieldSpecified;
        
        private string passwordField;
        
        private string savedOrdersNumbersField;
        
        private bool simulateField;

        private bool simulateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ignoreAllWarnings {
            get {
                return this.ignoreAllWarningsField;
            }
            set {
                this.ignoreAllWarningsField = value;
                this.RaisePropertyChanged("ignoreAllWarnings");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreAllWarningsSpecified {
            get {
                return this.ignoreAllWarningsFieldSpecified;
            }
            set {
                this.ignoreAllWarningsFieldSpecified = value;
                this.RaisePropertyChanged("ignoreAllWarningsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string savedOrdersNumbers {
            get {
                return this.savedOrdersNumbersField;
            }
            set {
                this.savedOrdersNumbersField = value;
                this.RaisePropertyChanged("savedOrdersNumbers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.order.syledor.com/xsd")]
    public class OrderMonitorRequest : BaseRequest {
        
        private OrderMonitorRequestModel orderMonitorRequestModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public OrderMonitorRequestModel orderMonitorRequestModel {
            get {
                return this.orderMonitorRequestModelField;
            }
            set {
                this.orderMonitorRequestModelField = value;
                this.RaisePropertyChanged("orderMonitorRequestModel");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyOrderRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.order.syledor.com/xsd")]
    public class ExistingOrderRequest : BaseRequest {
        
        private ModifyOrderModel modifyOrderModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ModifyOrderModel modifyOrderModel {
            get {
                return this.modifyOrderModelField;
            }
            set {
                this.modifyOrderModelField = value;
                this.RaisePropertyChanged("modifyOrderModel");
            }
        }
    }
}

#pragma warning restore 1591
