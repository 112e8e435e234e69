namespace VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://webservice.subscription.tradingcore.example")]
    public partial class Exception1 : object, INotifyPropertyChanged {
        private object ExceptionField;

        [XmlElement("Exception", IsNullable=true, Order=0)]
        public object Exception {
            get { return this.ExceptionField; }
            set { this.ExceptionField = value; this.RaisePropertyChanged("Exception"); }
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
    [XmlType(Namespace="http://model.base.syledor.com/xsd")]
    public partial class BaseResponse : object, INotifyPropertyChanged {
        private string replyCodeField;
        private string replyMessageField;

        [XmlElement("replyCode", IsNullable=true, Order=0)]
        public string replyCode {
            get { return this.replyCodeField; }
            set { this.replyCodeField = value; this.RaisePropertyChanged("replyCode"); }
        }

        [XmlElement("replyMessage", IsNullable=true, Order=1)]
        public string replyMessage {
            get { return this.replyMessageField; }
            set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); }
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
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class InformationModel : object, INotifyPropertyChanged {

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
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class SubscriptionModel : object, INotifyPropertyChanged {
        private string clientArabicNameField;
        private string cleintLatinNameField;
        private string accountArabicNameField;
        private string accountLatinNameField;
        private string clientIdField;
        private System.DateTime? createdDateField;
        private decimal? fundClearanceAmountField;
        private string marketIdField;
        private string subscriptionNumberField;
        private string subscriptionStatusField;
        private string symbolIdField;
        private long quantityField;
        private long accountNumberField;

        [XmlElement("clientArabicName", IsNullable=true, Order=0)]
        public string clientArabicName {
            get { return this.clientArabicNameField; }
            set { this.clientArabicNameField = value; this.RaisePropertyChanged("clientArabicName"); }
        }

        [XmlElement("cleintLatinName", IsNullable=true, Order=1)]
        public string cleintLatinName {
            get { return this.cleintLatinNameField; }
            set { this.cleintLatinNameField = value; this.RaisePropertyChanged("cleintLatinName"); }
        }

        [XmlElement("accountArabicName", IsNullable=true, Order=2)]
        public string accountArabicName {
            get { return this.accountArabicNameField; }
            set { this.accountArabicNameField = value; this.RaisePropertyChanged("accountArabicName"); }
        }

        [XmlElement("accountLatinName", IsNullable=true, Order=3)]
        public string accountLatinName {
            get { return this.accountLatinNameField; }
            set { this.accountLatinNameField = value; this.RaisePropertyChanged("accountLatinName"); }
        }

        [XmlElement("clientId", IsNullable=true, Order=4)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [XmlElement("createdDate", IsNullable=true, Order=5)]
        public System.DateTime? createdDate {
            get { return this.createdDateField; }
            set { this.createdDateField = value; this.RaisePropertyChanged("createdDate"); }
        }

        [XmlElement("fundClearanceAmount", IsNullable=true, Order=6)]
        public decimal? fundClearanceAmount {
            get { return this.fundClearanceAmountField; }
            set { this.fundClearanceAmountField = value; this.RaisePropertyChanged("fundClearanceAmount"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=7)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("subscriptionNumber", IsNullable=true, Order=8)]
        public string subscriptionNumber {
            get { return this.subscriptionNumberField; }
            set { this.subscriptionNumberField = value; this.RaisePropertyChanged("subscriptionNumber"); }
        }

        [XmlElement("subscriptionStatus", IsNullable=true, Order=9)]
        public string subscriptionStatus {
            get { return this.subscriptionStatusField; }
            set { this.subscriptionStatusField = value; this.RaisePropertyChanged("subscriptionStatus"); }
        }

        [XmlElement("symbolId", IsNullable=true, Order=10)]
        public string symbolId {
            get { return this.symbolIdField; }
            set { this.symbolIdField = value; this.RaisePropertyChanged("symbolId"); }
        }

        [XmlElement("quantity", Order=11)]
        public long quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }

        [XmlElement("accountNumber", Order=12)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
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
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class ListSubscriptionsRequest : BaseRequest {
        private long accountNumberField;
        private bool accountNumberSpecifiedField;
        private string clientIDField;
        private int marketIDField;
        private string symbolIDField;
        private string statusField;
        private string subscriptionNumberField;
        private string fromDateField;
        private string toDateField;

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

        [XmlElement("clientID", IsNullable=true, Order=2)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("marketID", Order=3)]
        public int marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("symbolID", IsNullable=true, Order=4)]
        public string symbolID {
            get { return this.symbolIDField; }
            set { this.symbolIDField = value; this.RaisePropertyChanged("symbolID"); }
        }

        [XmlElement("status", IsNullable=true, Order=5)]
        public string status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [XmlElement("subscriptionNumber", IsNullable=true, Order=6)]
        public string subscriptionNumber {
            get { return this.subscriptionNumberField; }
            set { this.subscriptionNumberField = value; this.RaisePropertyChanged("subscriptionNumber"); }
        }

        [XmlElement("fromDate", IsNullable=true, Order=7)]
        public string fromDate {
            get { return this.fromDateField; }
            set { this.fromDateField = value; this.RaisePropertyChanged("fromDate"); }
        }

        [XmlElement("toDate", IsNullable=true, Order=8)]
        public string toDate {
            get { return this.toDateField; }
            set { this.toDateField = value; this.RaisePropertyChanged("toDate"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class SubscriptionRequest : BaseRequest {
        private long accountNumberField;
        private string clientIDField;
        private int marketIDField;
        private string productIDField;
        private long quantityField;

        [XmlElement("accountNumber", Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("clientID", IsNullable=true, Order=1)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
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

        [XmlElement("quantity", Order=4)]
        public long quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class ListSubscriptionModelResponse : BaseResponse {
        private SubscriptionModel[] subscriptionModelsField;

        [XmlElement("subscriptionModels", IsNullable=true, Order=0)]
        public SubscriptionModel[] subscriptionModels {
            get { return this.subscriptionModelsField; }
            set { this.subscriptionModelsField = value; this.RaisePropertyChanged("subscriptionModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class SubscriptionResponse : BaseResponse {
        private string subscriptionNumberField;

        [XmlElement("subscriptionNumber", IsNullable=true, Order=0)]
        public string subscriptionNumber {
            get { return this.subscriptionNumberField; }
            set { this.subscriptionNumberField = value; this.RaisePropertyChanged("subscriptionNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class TradeableRightsProductResponse : BaseResponse {
        private MarketTradeableRightsProductModel[] marketTradeableRightsProductModelsField;

        [XmlElement("marketTradeableRightsProductModels", IsNullable=true, Order=0)]
        public MarketTradeableRightsProductModel[] marketTradeableRightsProductModels {
            get { return this.marketTradeableRightsProductModelsField; }
            set { this.marketTradeableRightsProductModelsField = value; this.RaisePropertyChanged("marketTradeableRightsProductModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.subscription.syledor.com/xsd")]
    public partial class MarketTradeableRightsProductModel : object, INotifyPropertyChanged {
        private string IDField;
        private int marektIDField;

        [XmlElement("ID", IsNullable=true, Order=0)]
        public string ID {
            get { return this.IDField; }
            set { this.IDField = value; this.RaisePropertyChanged("ID"); }
        }

        [XmlElement("marektID", Order=1)]
        public int marektID {
            get { return this.marektIDField; }
            set { this.marektIDField = value; this.RaisePropertyChanged("marektID"); }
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
