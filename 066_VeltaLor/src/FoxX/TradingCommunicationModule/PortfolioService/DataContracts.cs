namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.base.knet.com/xsd")]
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
    [XmlType(Namespace="http://model.base.knet.com/xsd")]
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
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class LiqudationRequest : BaseRequest {
        private string clientIdField;
        private long accountNumberField;
        private string fullLiquidationTimeToinforceField;
        private string fullLiqStringuidationExpirayDateField;
        private bool fullLiquidationField;
        private string passwordField;
        private PortfolioSymbolModel[] protfolioSymbolModelsField;

        [XmlElement("clientId", IsNullable=true, Order=0)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [XmlElement("accountNumber", Order=1)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("fullLiquidationTimeToinforce", IsNullable=true, Order=2)]
        public string fullLiquidationTimeToinforce {
            get { return this.fullLiquidationTimeToinforceField; }
            set { this.fullLiquidationTimeToinforceField = value; this.RaisePropertyChanged("fullLiquidationTimeToinforce"); }
        }

        [XmlElement("fullLiqStringuidationExpirayDate", IsNullable=true, Order=3)]
        public string fullLiqStringuidationExpirayDate {
            get { return this.fullLiqStringuidationExpirayDateField; }
            set { this.fullLiqStringuidationExpirayDateField = value; this.RaisePropertyChanged("fullLiqStringuidationExpirayDate"); }
        }

        [XmlElement("fullLiquidation", Order=4)]
        public bool fullLiquidation {
            get { return this.fullLiquidationField; }
            set { this.fullLiquidationField = value; this.RaisePropertyChanged("fullLiquidation"); }
        }

        [XmlElement("password", IsNullable=true, Order=5)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("protfolioSymbolModels", IsNullable=true, Order=6)]
        public PortfolioSymbolModel[] protfolioSymbolModels {
            get { return this.protfolioSymbolModelsField; }
            set { this.protfolioSymbolModelsField = value; this.RaisePropertyChanged("protfolioSymbolModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioBalanceRequest : BaseRequest {
        private long accountNumberField;
        private bool accountNumberSpecifiedField;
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

        [XmlElement("clientID", IsNullable=true, Order=2)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioPositioningRequest : BaseRequest {
        private string clientIDField;
        private long accountNumberField;
        private bool attachAccountBalanceField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("accountNumber", Order=1)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("attachAccountBalance", Order=2)]
        public bool attachAccountBalance {
            get { return this.attachAccountBalanceField; }
            set { this.attachAccountBalanceField = value; this.RaisePropertyChanged("attachAccountBalance"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfoliosProductRequest : BaseRequest {
        private string clientIDField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class SharesRequest : BaseRequest {
        private string clientIDField;
        private string accountNumberField;
        private string marketIdField;
        private string productIdField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("accountNumber", IsNullable=true, Order=1)]
        public string accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=2)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("productId", IsNullable=true, Order=3)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class SimplePortfolioPositionRequest : BaseRequest {
        private string clientIDField;
        private string accountNumberField;
        private string marketIdField;
        private string productIdField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("accountNumber", IsNullable=true, Order=1)]
        public string accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=2)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("productId", IsNullable=true, Order=3)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioBalanceResponse : BaseResponse {
        private PortfolioBalance portfolioBalanceField;
        private CashAccountDetails[] cashAccountsDetailsField;

        [XmlElement("portfolioBalance", IsNullable=true, Order=0)]
        public PortfolioBalance portfolioBalance {
            get { return this.portfolioBalanceField; }
            set { this.portfolioBalanceField = value; this.RaisePropertyChanged("portfolioBalance"); }
        }

        [XmlElement("cashAccountsDetails", IsNullable=true, Order=1)]
        public CashAccountDetails[] cashAccountsDetails {
            get { return this.cashAccountsDetailsField; }
            set { this.cashAccountsDetailsField = value; this.RaisePropertyChanged("cashAccountsDetails"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioLiquidationResponse : BaseResponse {
        private ProcessConfirmationModel[] processConfirmationModelsField;

        [XmlElement("processConfirmationModels", IsNullable=true, Order=0)]
        public ProcessConfirmationModel[] processConfirmationModels {
            get { return this.processConfirmationModelsField; }
            set { this.processConfirmationModelsField = value; this.RaisePropertyChanged("processConfirmationModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioPositioningResponse : BaseResponse {
        private PortfolioDetailsModel portfolioDetailsField;

        [XmlElement("portfolioDetails", IsNullable=true, Order=0)]
        public PortfolioDetailsModel portfolioDetails {
            get { return this.portfolioDetailsField; }
            set { this.portfolioDetailsField = value; this.RaisePropertyChanged("portfolioDetails"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfoliosProductResponse : BaseResponse {
        private PortfolioSimpleModel[] portfolioModelsField;

        [XmlElement("portfolioModels", IsNullable=true, Order=0)]
        public PortfolioSimpleModel[] portfolioModels {
            get { return this.portfolioModelsField; }
            set { this.portfolioModelsField = value; this.RaisePropertyChanged("portfolioModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class SharesResponse : BaseResponse {
        private SharesModel sharesModelField;

        [XmlElement("sharesModel", IsNullable=true, Order=0)]
        public SharesModel sharesModel {
            get { return this.sharesModelField; }
            set { this.sharesModelField = value; this.RaisePropertyChanged("sharesModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class SimplePortfolioPositionResponse : BaseResponse {
        private PortfolioPositionModel portfolioPositionModelField;

        [XmlElement("portfolioPositionModel", IsNullable=true, Order=0)]
        public PortfolioPositionModel portfolioPositionModel {
            get { return this.portfolioPositionModelField; }
            set { this.portfolioPositionModelField = value; this.RaisePropertyChanged("portfolioPositionModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioDetailsModel : object, INotifyPropertyChanged {
        private long accountNumberField;
        private PortfolioBalance portfolioBalanceField;
        private CashAccountDetails[] cashAccountsDetailsField;
        private PortfolioHoldingDetail[] portfolioHoldingDetailsField;

        [XmlElement("accountNumber", Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [XmlElement("portfolioBalance", IsNullable=true, Order=1)]
        public PortfolioBalance portfolioBalance {
            get { return this.portfolioBalanceField; }
            set { this.portfolioBalanceField = value; this.RaisePropertyChanged("portfolioBalance"); }
        }

        [XmlElement("cashAccountsDetails", IsNullable=true, Order=2)]
        public CashAccountDetails[] cashAccountsDetails {
            get { return this.cashAccountsDetailsField; }
            set { this.cashAccountsDetailsField = value; this.RaisePropertyChanged("cashAccountsDetails"); }
        }

        [XmlElement("portfolioHoldingDetails", IsNullable=true, Order=3)]
        public PortfolioHoldingDetail[] portfolioHoldingDetails {
            get { return this.portfolioHoldingDetailsField; }
            set { this.portfolioHoldingDetailsField = value; this.RaisePropertyChanged("portfolioHoldingDetails"); }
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
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class PortfolioSymbolModel : object, INotifyPropertyChanged {
        private string symbolIdField;
        private string marketIdField;
        private string timeToinforceField;
        private string orderTypeField;
        private string expirayDateField;
        private long quantityField;
        private decimal sellPriceField;

        [XmlElement("symbolId", IsNullable=true, Order=0)]
        public string symbolId {
            get { return this.symbolIdField; }
            set { this.symbolIdField = value; this.RaisePropertyChanged("symbolId"); }
        }

        [XmlElement("marketId", IsNullable=true, Order=1)]
        public string marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [XmlElement("timeToinforce", IsNullable=true, Order=2)]
        public string timeToinforce {
            get { return this.timeToinforceField; }
            set { this.timeToinforceField = value; this.RaisePropertyChanged("timeToinforce"); }
        }

        [XmlElement("orderType", IsNullable=true, Order=3)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [XmlElement("expirayDate", IsNullable=true, Order=4)]
        public string expirayDate {
            get { return this.expirayDateField; }
            set { this.expirayDateField = value; this.RaisePropertyChanged("expirayDate"); }
        }

        [XmlElement("quantity", Order=5)]
        public long quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }

        [XmlElement("sellPrice", Order=6)]
        public decimal sellPrice {
            get { return this.sellPriceField; }
            set { this.sellPriceField = value; this.RaisePropertyChanged("sellPrice"); }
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
    [XmlType(Namespace="http://model.account.knet.com/xsd")]
    public partial class ProcessConfirmationModel : object, INotifyPropertyChanged {
        private string marketIDField;
        private string orderNumberField;
        private string statusField;
        private string symbolIDField;

        [XmlElement("marketID", IsNullable=true, Order=0)]
        public string marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=1)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("status", IsNullable=true, Order=2)]
        public string status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [XmlElement("symbolID", IsNullable=true, Order=3)]
        public string symbolID {
            get { return this.symbolIDField; }
            set { this.symbolIDField = value; this.RaisePropertyChanged("symbolID"); }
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
