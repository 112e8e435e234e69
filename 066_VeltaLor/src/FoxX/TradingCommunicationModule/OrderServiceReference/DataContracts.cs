namespace VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.base.syledor.com/xsd")]
    public partial class BaseRequest : object, INotifyPropertyChanged {
        private string languageField;
        private string sessionIDField;

        [XmlElement("language", IsNullable=true, Order=0)]
        public string language {
            get { return this.languageField; }
            set { this.languageField = value; this.RaisePropertyChanged("language"); }
        }

        [XmlElement("sessionID", IsNullable=true, Order=1)]
        public string sessionID {
            get { return this.sessionIDField; }
            set { this.sessionIDField = value; this.RaisePropertyChanged("sessionID"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class OrderRequest : BaseRequest {
        private PlaceOrderModel placeOrderModelField;

        [XmlElement("placeOrderModel", IsNullable=true, Order=0)]
        public PlaceOrderModel placeOrderModel {
            get { return this.placeOrderModelField; }
            set { this.placeOrderModelField = value; this.RaisePropertyChanged("placeOrderModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ExistingOrderRequest : BaseRequest {
        private ModifyOrderModel modifyOrderModelField;

        [XmlElement("modifyOrderModel", IsNullable=true, Order=0)]
        public ModifyOrderModel modifyOrderModel {
            get { return this.modifyOrderModelField; }
            set { this.modifyOrderModelField = value; this.RaisePropertyChanged("modifyOrderModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class SimpleOrderRequest : BaseRequest {
        private string passwordField;
        private string orderNumberField;

        [XmlElement("password", IsNullable=true, Order=0)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=1)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ApproveSuspendedOrderRequest : BaseRequest {
        private string accountNumberField;
        private string clientIdField;
        private string marketIdField;
        private string orderNumberField;
        private string productIdField;
        private string serialNumberField;

        [XmlElement("accountNumber", IsNullable=true, Order=0)]
        public string accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("clientId", IsNullable=true, Order=1)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=2)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=3)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("productId", IsNullable=true, Order=4)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }

        [XmlElement("serialNumber", IsNullable=true, Order=5)]
        public string serialNumber {
            get { return this.serialNumberField; }
            set { this.serialNumberField = value; this.RaisePropertyChanged("serialNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ActivateSuspendOrderRequest : BaseRequest {
        private string orderNumberField;
        private string passwordField;
        private string warningConfirmationField;
        private string actionField;

        [XmlElement("orderNumber", IsNullable=true, Order=0)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("password", IsNullable=true, Order=1)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("warningConfirmation", IsNullable=true, Order=2)]
        public string warningConfirmation {
            get { return this.warningConfirmationField; }
            set { this.warningConfirmationField = value; this.RaisePropertyChanged("warningConfirmation"); }
        }

        [XmlElement("action", IsNullable=true, Order=3)]
        public string action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ApplyGroupActionsRequest : BaseRequest {
        private string actionTypeField;
        private string orderNumbersField;
        private string passwordField;
        private string supervisorPasswordField;
        private string supervisorUserNameField;

        [XmlElement("actionType", IsNullable=true, Order=0)]
        public string actionType {
            get { return this.actionTypeField; }
            set { this.actionTypeField = value; this.RaisePropertyChanged("actionType"); }
        }

        [XmlElement("orderNumbers", IsNullable=true, Order=1)]
        public string orderNumbers {
            get { return this.orderNumbersField; }
            set { this.orderNumbersField = value; this.RaisePropertyChanged("orderNumbers"); }
        }

        [XmlElement("password", IsNullable=true, Order=2)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("supervisorPassword", IsNullable=true, Order=3)]
        public string supervisorPassword {
            get { return this.supervisorPasswordField; }
            set { this.supervisorPasswordField = value; this.RaisePropertyChanged("supervisorPassword"); }
        }

        [XmlElement("supervisorUserName", IsNullable=true, Order=4)]
        public string supervisorUserName {
            get { return this.supervisorUserNameField; }
            set { this.supervisorUserNameField = value; this.RaisePropertyChanged("supervisorUserName"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ApproveRejectGroupOrdersRequest : BaseRequest {
        private string actinTypeField;
        private ApproveRejectOrdersModel[] approveRejectedOrdersField;

        [XmlElement("actinType", IsNullable=true, Order=0)]
        public string actinType {
            get { return this.actinTypeField; }
            set { this.actinTypeField = value; this.RaisePropertyChanged("actinType"); }
        }

        [XmlElement("approveRejectedOrders", IsNullable=true, Order=1)]
        public ApproveRejectOrdersModel[] approveRejectedOrders {
            get { return this.approveRejectedOrdersField; }
            set { this.approveRejectedOrdersField = value; this.RaisePropertyChanged("approveRejectedOrders"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class CalculateHitTakeQuantityRequest : BaseRequest {
        private long accountNumberField;
        private bool accountNumberSpecifiedField;
        private string cashAccountNumberField;
        private string clientIDField;
        private string custodianIDField;
        private int marketIDField;
        private bool marketIDSpecifiedField;
        private decimal orderAmountField;
        private bool orderAmountSpecifiedField;
        private string orderTypeField;
        private string productIDField;

        [XmlElement("accountNumber", Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlIgnore()]
        public bool accountNumberSpecified {
            get { return this.accountNumberSpecifiedField; }
            set { this.accountNumberSpecifiedField = value; this.RaisePropertyChanged("accountNumberSpecified"); }
        }

        [XmlElement("cashAccountNumber", IsNullable=true, Order=2)]
        public string cashAccountNumber {
            get { return this.cashAccountNumberField; }
            set { this.cashAccountNumberField = value; this.RaisePropertyChanged("cashAccountNumber"); }
        }

        [XmlElement("clientID", IsNullable=true, Order=3)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("custodianID", IsNullable=true, Order=4)]
        public string custodianID {
            get { return this.custodianIDField; }
            set { this.custodianIDField = value; this.RaisePropertyChanged("custodianID"); }
        }

        [XmlElement("marketID", Order=5)]
        public int marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlIgnore()]
        public bool marketIDSpecified {
            get { return this.marketIDSpecifiedField; }
            set { this.marketIDSpecifiedField = value; this.RaisePropertyChanged("marketIDSpecified"); }
        }

        [XmlElement("orderAmount", Order=7)]
        public decimal orderAmount {
            get { return this.orderAmountField; }
            set { this.orderAmountField = value; this.RaisePropertyChanged("orderAmount"); }
        }

        [XmlIgnore()]
        public bool orderAmountSpecified {
            get { return this.orderAmountSpecifiedField; }
            set { this.orderAmountSpecifiedField = value; this.RaisePropertyChanged("orderAmountSpecified"); }
        }

        [XmlElement("orderType", IsNullable=true, Order=9)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [XmlElement("productID", IsNullable=true, Order=10)]
        public string productID {
            get { return this.productIDField; }
            set { this.productIDField = value; this.RaisePropertyChanged("productID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class CancelOrderRequest : BaseRequest {
        private long accountNumberField;
        private bool accountNumberSpecifiedField;
        private string passwordField;
        private string orderNumberField;
        private string statusWarningField;
        private string clientIDField;

        [XmlElement("accountNumber", Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlIgnore()]
        public bool accountNumberSpecified {
            get { return this.accountNumberSpecifiedField; }
            set { this.accountNumberSpecifiedField = value; this.RaisePropertyChanged("accountNumberSpecified"); }
        }

        [XmlElement("password", IsNullable=true, Order=2)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=3)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("statusWarning", IsNullable=true, Order=4)]
        public string statusWarning {
            get { return this.statusWarningField; }
            set { this.statusWarningField = value; this.RaisePropertyChanged("statusWarning"); }
        }

        [XmlElement("clientID", IsNullable=true, Order=5)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ClientContractsRequest : BaseRequest {
        private string productIdField;
        private string marketIdField;
        private string clientIdField;
        private long accountNumberField;
        private bool accountNumberSpecifiedField;

        [XmlElement("productId", IsNullable=true, Order=0)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=1)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("clientId", IsNullable=true, Order=2)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [XmlElement("accountNumber", Order=3)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlIgnore()]
        public bool accountNumberSpecified {
            get { return this.accountNumberSpecifiedField; }
            set { this.accountNumberSpecifiedField = value; this.RaisePropertyChanged("accountNumberSpecified"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ClientPositionRequest : BaseRequest {
        private string accountNumberField;
        private string clientIdField;
        private string marketIdField;
        private string orderNumberField;
        private string productIdField;
        private string serialNumberField;

        [XmlElement("accountNumber", IsNullable=true, Order=0)]
        public string accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("clientId", IsNullable=true, Order=1)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=2)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=3)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("productId", IsNullable=true, Order=4)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }

        [XmlElement("serialNumber", IsNullable=true, Order=5)]
        public string serialNumber {
            get { return this.serialNumberField; }
            set { this.serialNumberField = value; this.RaisePropertyChanged("serialNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class CrossOrderRequest : BaseRequest {
        private CrossOrderModel crossOrderModelField;

        [XmlElement("crossOrderModel", IsNullable=true, Order=0)]
        public CrossOrderModel crossOrderModel {
            get { return this.crossOrderModelField; }
            set { this.crossOrderModelField = value; this.RaisePropertyChanged("crossOrderModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ExchangeRateRequest : BaseRequest {
        private string toCurrencyField;
        private string fromCurrencyField;

        [XmlElement("toCurrency", IsNullable=true, Order=0)]
        public string toCurrency {
            get { return this.toCurrencyField; }
            set { this.toCurrencyField = value; this.RaisePropertyChanged("toCurrency"); }
        }

        [XmlElement("fromCurrency", IsNullable=true, Order=1)]
        public string fromCurrency {
            get { return this.fromCurrencyField; }
            set { this.fromCurrencyField = value; this.RaisePropertyChanged("fromCurrency"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class ModifyAllOrdersRequest : BaseRequest {
        private string orderNumbersField;
        private string passwordField;
        private double priceField;
        private bool priceSpecifiedField;

        [XmlElement("orderNumbers", IsNullable=true, Order=0)]
        public string orderNumbers {
            get { return this.orderNumbersField; }
            set { this.orderNumbersField = value; this.RaisePropertyChanged("orderNumbers"); }
        }

        [XmlElement("password", IsNullable=true, Order=1)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("price", Order=2)]
        public double price {
            get { return this.priceField; }
            set { this.priceField = value; this.RaisePropertyChanged("price"); }
        }

        [XmlIgnore()]
        public bool priceSpecified {
            get { return this.priceSpecifiedField; }
            set { this.priceSpecifiedField = value; this.RaisePropertyChanged("priceSpecified"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class OrderCalculatorRequest : BaseRequest {
        private decimal? orderAmountField;
        private decimal? priceField;
        private int marketIDField;
        private string productIDField;
        private int calculatorTypeField;
        private string clientIDField;
        private long accountNumberField;
        private long? quantityField;

        [XmlElement("orderAmount", IsNullable=true, Order=0)]
        public decimal? orderAmount {
            get { return this.orderAmountField; }
            set { this.orderAmountField = value; this.RaisePropertyChanged("orderAmount"); }
        }

        [XmlElement("price", IsNullable=true, Order=1)]
        public decimal? price {
            get { return this.priceField; }
            set { this.priceField = value; this.RaisePropertyChanged("price"); }
        }

        [XmlElement("marketID", Order=2)]
        public int marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("productID", IsNullable=true, Order=3)]
        public string productID {
            get { return this.productIDField; }
            set { this.productIDField = value; this.RaisePropertyChanged("productID"); }
        }

        [XmlElement("calculatorType", Order=4)]
        public int calculatorType {
            get { return this.calculatorTypeField; }
            set { this.calculatorTypeField = value; this.RaisePropertyChanged("calculatorType"); }
        }

        [XmlElement("clientID", IsNullable=true, Order=5)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("accountNumber", Order=6)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("quantity", IsNullable=true, Order=7)]
        public long? quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class OrderMonitorRequest : BaseRequest {
        private OrderMonitorRequestModel orderMonitorRequestModelField;

        [XmlElement("orderMonitorRequestModel", IsNullable=true, Order=0)]
        public OrderMonitorRequestModel orderMonitorRequestModel {
            get { return this.orderMonitorRequestModelField; }
            set { this.orderMonitorRequestModelField = value; this.RaisePropertyChanged("orderMonitorRequestModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class OrderStatisticsRequest : BaseRequest {
        private OrderStatisticsFilter orderStatisticsFilterField;

        [XmlElement("orderStatisticsFilter", IsNullable=true, Order=0)]
        public OrderStatisticsFilter orderStatisticsFilter {
            get { return this.orderStatisticsFilterField; }
            set { this.orderStatisticsFilterField = value; this.RaisePropertyChanged("orderStatisticsFilter"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://request.model.order.syledor.com/xsd")]
    public partial class SuspendedOrdersRequest : BaseRequest {
        private string fromTransactionDateField;
        private string marketIdField;
        private string orderTypeField;
        private string productIdField;
        private string queryLevelField;
        private string toTransactionDateField;

        [XmlElement("fromTransactionDate", IsNullable=true, Order=0)]
        public string fromTransactionDate {
            get { return this.fromTransactionDateField; }
            set { this.fromTransactionDateField = value; this.RaisePropertyChanged("fromTransactionDate"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=1)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("orderType", IsNullable=true, Order=2)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [XmlElement("productId", IsNullable=true, Order=3)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }

        [XmlElement("queryLevel", IsNullable=true, Order=4)]
        public string queryLevel {
            get { return this.queryLevelField; }
            set { this.queryLevelField = value; this.RaisePropertyChanged("queryLevel"); }
        }

        [XmlElement("toTransactionDate", IsNullable=true, Order=5)]
        public string toTransactionDate {
            get { return this.toTransactionDateField; }
            set { this.toTransactionDateField = value; this.RaisePropertyChanged("toTransactionDate"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.order.syledor.com/xsd")]
    public partial class OrderMonitorRequestModel : object, INotifyPropertyChanged {
        private long accountNumberField;
        private bool accountNumberSpecifiedField;
        private string accountArabicNarrativeField;
        private string accountEnglishNarrativeField;
        private string bankIdField;
        private string clientIDField;
        private string createdByField;
        private string toDateField;
        private string fromDateField;
        private string marketIDField;
        private string orderNumberField;
        private string orderQueryLevelField;
        private string orderStatusField;
        private string orderTypeField;
        private string orderStatusGroupField;
        private string symbolField;

        [XmlElement("accountNumber", Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlIgnore()]
        public bool accountNumberSpecified {
            get { return this.accountNumberSpecifiedField; }
            set { this.accountNumberSpecifiedField = value; this.RaisePropertyChanged("accountNumberSpecified"); }
        }

        [XmlElement("accountArabicNarrative", IsNullable=true, Order=2)]
        public string accountArabicNarrative {
            get { return this.accountArabicNarrativeField; }
            set { this.accountArabicNarrativeField = value; this.RaisePropertyChanged("accountArabicNarrative"); }
        }

        [XmlElement("accountEnglishNarrative", IsNullable=true, Order=3)]
        public string accountEnglishNarrative {
            get { return this.accountEnglishNarrativeField; }
            set { this.accountEnglishNarrativeField = value; this.RaisePropertyChanged("accountEnglishNarrative"); }
        }

        [XmlElement("bankId", IsNullable=true, Order=4)]
        public string bankId {
            get { return this.bankIdField; }
            set { this.bankIdField = value; this.RaisePropertyChanged("bankId"); }
        }

        [XmlElement("clientID", IsNullable=true, Order=5)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("createdBy", IsNullable=true, Order=6)]
        public string createdBy {
            get { return this.createdByField; }
            set { this.createdByField = value; this.RaisePropertyChanged("createdBy"); }
        }

        [XmlElement("toDate", IsNullable=true, Order=7)]
        public string toDate {
            get { return this.toDateField; }
            set { this.toDateField = value; this.RaisePropertyChanged("toDate"); }
        }

        [XmlElement("fromDate", IsNullable=true, Order=8)]
        public string fromDate {
            get { return this.fromDateField; }
            set { this.fromDateField = value; this.RaisePropertyChanged("fromDate"); }
        }

        [XmlElement("marketID", IsNullable=true, Order=9)]
        public string marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=10)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("orderQueryLevel", IsNullable=true, Order=11)]
        public string orderQueryLevel {
            get { return this.orderQueryLevelField; }
            set { this.orderQueryLevelField = value; this.RaisePropertyChanged("orderQueryLevel"); }
        }

        [XmlElement("orderStatus", IsNullable=true, Order=12)]
        public string orderStatus {
            get { return this.orderStatusField; }
            set { this.orderStatusField = value; this.RaisePropertyChanged("orderStatus"); }
        }

        [XmlElement("orderType", IsNullable=true, Order=13)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [XmlElement("orderStatusGroup", IsNullable=true, Order=14)]
        public string orderStatusGroup {
            get { return this.orderStatusGroupField; }
            set { this.orderStatusGroupField = value; this.RaisePropertyChanged("orderStatusGroup"); }
        }

        [XmlElement("symbol", IsNullable=true, Order=15)]
        public string symbol {
            get { return this.symbolField; }
            set { this.symbolField = value; this.RaisePropertyChanged("symbol"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.order.syledor.com/xsd")]
    public partial class CrossOrderModel : object, INotifyPropertyChanged {
        private string expiryDateField;
        private long fromAccountNumberField;
        private string fromCashAccountNumberField;
        private string fromClientIDField;
        private string fromCustodianIDField;
        private int marketIDField;
        private string orderTypeField;
        private string passwordField;
        private decimal? priceField;
        private string productIDField;
        private long? quantityField;
        private string statusWarningField;
        private string timeTypeField;
        private long toAccountNumberField;
        private string toCashAccountNumberField;
        private string toClientIDField;
        private string toCustodianIDField;

        [XmlElement("expiryDate", IsNullable=true, Order=0)]
        public string expiryDate {
            get { return this.expiryDateField; }
            set { this.expiryDateField = value; this.RaisePropertyChanged("expiryDate"); }
        }

        [XmlElement("fromAccountNumber", Order=1)]
        public long fromAccountNumber {
            get { return this.fromAccountNumberField; }
            set { this.fromAccountNumberField = value; this.RaisePropertyChanged("fromAccountNumber"); }
        }

        [XmlElement("fromCashAccountNumber", IsNullable=true, Order=2)]
        public string fromCashAccountNumber {
            get { return this.fromCashAccountNumberField; }
            set { this.fromCashAccountNumberField = value; this.RaisePropertyChanged("fromCashAccountNumber"); }
        }

        [XmlElement("fromClientID", IsNullable=true, Order=3)]
        public string fromClientID {
            get { return this.fromClientIDField; }
            set { this.fromClientIDField = value; this.RaisePropertyChanged("fromClientID"); }
        }

        [XmlElement("fromCustodianID", IsNullable=true, Order=4)]
        public string fromCustodianID {
            get { return this.fromCustodianIDField; }
            set { this.fromCustodianIDField = value; this.RaisePropertyChanged("fromCustodianID"); }
        }

        [XmlElement("marketID", Order=5)]
        public int marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("orderType", IsNullable=true, Order=6)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [XmlElement("password", IsNullable=true, Order=7)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("price", IsNullable=true, Order=8)]
        public decimal? price {
            get { return this.priceField; }
            set { this.priceField = value; this.RaisePropertyChanged("price"); }
        }

        [XmlElement("productID", IsNullable=true, Order=9)]
        public string productID {
            get { return this.productIDField; }
            set { this.productIDField = value; this.RaisePropertyChanged("productID"); }
        }

        [XmlElement("quantity", IsNullable=true, Order=10)]
        public long? quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }

        [XmlElement("statusWarning", IsNullable=true, Order=11)]
        public string statusWarning {
            get { return this.statusWarningField; }
            set { this.statusWarningField = value; this.RaisePropertyChanged("statusWarning"); }
        }

        [XmlElement("timeType", IsNullable=true, Order=12)]
        public string timeType {
            get { return this.timeTypeField; }
            set { this.timeTypeField = value; this.RaisePropertyChanged("timeType"); }
        }

        [XmlElement("toAccountNumber", Order=13)]
        public long toAccountNumber {
            get { return this.toAccountNumberField; }
            set { this.toAccountNumberField = value; this.RaisePropertyChanged("toAccountNumber"); }
        }

        [XmlElement("toCashAccountNumber", IsNullable=true, Order=14)]
        public string toCashAccountNumber {
            get { return this.toCashAccountNumberField; }
            set { this.toCashAccountNumberField = value; this.RaisePropertyChanged("toCashAccountNumber"); }
        }

        [XmlElement("toClientID", IsNullable=true, Order=15)]
        public string toClientID {
            get { return this.toClientIDField; }
            set { this.toClientIDField = value; this.RaisePropertyChanged("toClientID"); }
        }

        [XmlElement("toCustodianID", IsNullable=true, Order=16)]
        public string toCustodianID {
            get { return this.toCustodianIDField; }
            set { this.toCustodianIDField = value; this.RaisePropertyChanged("toCustodianID"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
