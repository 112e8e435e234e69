namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.client.syledor.com/xsd")]
    public class TemplatesModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string templateArabicTextField;
        
        private string templateEnglishTextField;
        
        private string templateIdField;
        
        private string typeIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string templateArabicText {
            get {
                return this.templateArabicTextField;
            }
            set {
                this.templateArabicTextField = value;
                this.RaisePropertyChanged("templateArabicText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string templateEnglishText {
            get {
                return this.templateEnglishTextField;
            }
            set {
                this.templateEnglishTextField = value;
                this.RaisePropertyChanged("templateEnglishText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string templateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
                this.RaisePropertyChanged("templateId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string typeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
                this.RaisePropertyChanged("typeId");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.portfolio.syledor.com/xsd")]
    public class CustodianModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string arabicNameField;
        
        private bool avaialableForBuyField;
        
        private bool avaialableForBuyFieldSpecified;
        
        private bool avaialableForSellField;
        
        private bool avaialableForSellFieldSpecified;
        
        private string custodianIDField;
        
        private bool defaultCustodianField;
        
        private bool defaultCustodianFieldSpecified;
        
        private string englishNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string arabicName {
            get {
                return this.arabicNameField;
            }
            set {
                this.arabicNameField = value;
                this.RaisePropertyChanged("arabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool avaialableForBuy {
            get {
                return this.avaialableForBuyField;
            }
            set {
                this.avaialableForBuyField = value;
                this.RaisePropertyChanged("avaialableForBuy");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avaialableForBuySpecified {
            get {
                return this.avaialableForBuyFieldSpecified;
            }
            set {
                this.avaialableForBuyFieldSpecified = value;
                this.RaisePropertyChanged("avaialableForBuySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool avaialableForSell {
            get {
                return this.avaialableForSellField;
            }
            set {
                this.avaialableForSellField = value;
                this.RaisePropertyChanged("avaialableForSell");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avaialableForSellSpecified {
            get {
                return this.avaialableForSellFieldSpecified;
            }
            set {
                this.avaialableForSellFieldSpecified = value;
                this.RaisePropertyChanged("avaialableForSellSpecified");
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
        public bool defaultCustodian {
            get {
                return this.defaultCustodianField;
            }
            set {
                this.defaultCustodianField = value;
                this.RaisePropertyChanged("defaultCustodian");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultCustodianSpecified {
            get {
                return this.defaultCustodianFieldSpecified;
            }
            set {
                this.defaultCustodianFieldSpecified = value;
                this.RaisePropertyChanged("defaultCustodianSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string englishName {
            get {
                return this.englishNameField;
            }
            set {
                this.englishNameField = value;
                this.RaisePropertyChanged("englishName");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.portfolio.syledor.com/xsd")]
    public class MarketAccountDetailsModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool activeFlagField;
        
        private bool activeFlagFieldSpecified;
        
        private CustodianModel[] custodiansField;
        
        private string investorIdField;
        
        private string marketAccountNumberField;
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool activeFlag {
            get {
                return this.activeFlagField;
            }
            set {
                this.activeFlagField = value;
                this.RaisePropertyChanged("activeFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeFlagSpecified {
            get {
                return this.activeFlagFieldSpecified;
            }
            set {
                this.activeFlagFieldSpecified = value;
                this.RaisePropertyChanged("activeFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("custodians", IsNullable=true, Order=1)]
        public CustodianModel[] custodians {
            get {
                return this.custodiansField;
            }
            set {
                this.custodiansField = value;
                this.RaisePropertyChanged("custodians");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string investorId {
            get {
                return this.investorIdField;
            }
            set {
                this.investorIdField = value;
                this.RaisePropertyChanged("investorId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string marketAccountNumber {
            get {
                return this.marketAccountNumberField;
            }
            set {
                this.marketAccountNumberField = value;
                this.RaisePropertyChanged("marketAccountNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.portfolio.syledor.com/xsd")]
    public class CashAccount : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string arabicNameField;
        
        private string cashAccountNumberField;
        
        private string cashTypeField;
        
        private string currencyIDField;
        
        private string latinNameField;
        
        private string withdrawalTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string arabicName {
            get {
                return this.arabicNameField;
            }
            set {
                this.arabicNameField = value;
                this.RaisePropertyChanged("arabicName");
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
        public string cashType {
            get {
                return this.cashTypeField;
            }
            set {
                this.cashTypeField = value;
                this.RaisePropertyChanged("cashType");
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string latinName {
            get {
                return this.latinNameField;
            }
            set {
                this.latinNameField = value;
                this.RaisePropertyChanged("latinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string withdrawalType {
            get {
                return this.withdrawalTypeField;
            }
            set {
                this.withdrawalTypeField = value;
                this.RaisePropertyChanged("withdrawalType");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.portfolio.syledor.com/xsd")]
    public class PortfolioModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string accountArabicNarrativeField;
        
        private string accountEnglishNarrativeField;
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private string accountTypeIDField;
        
        private string baseCurrencyIDField;
        
        private CashAccount[] cashAccountsField;
        
        private string categoryArabicNameField;
        
        private string categoryLatinNameField;
        
        private string custodyTypeField;
        
        private MarketAccountDetailsModel[] marketAccountsField;
        
        private string statusField;
        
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
        public string accountTypeID {
            get {
                return this.accountTypeIDField;
            }
            set {
                this.accountTypeIDField = value;
                this.RaisePropertyChanged("accountTypeID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string baseCurrencyID {
            get {
                return this.baseCurrencyIDField;
            }
            set {
                this.baseCurrencyIDField = value;
                this.RaisePropertyChanged("baseCurrencyID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cashAccounts", IsNullable=true, Order=5)]
        public CashAccount[] cashAccounts {
            get {
                return this.cashAccountsField;
            }
            set {
                this.cashAccountsField = value;
                this.RaisePropertyChanged("cashAccounts");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string categoryArabicName {
            get {
                return this.categoryArabicNameField;
            }
            set {
                this.categoryArabicNameField = value;
                this.RaisePropertyChanged("categoryArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string categoryLatinName {
            get {
                return this.categoryLatinNameField;
            }
            set {
                this.categoryLatinNameField = value;
                this.RaisePropertyChanged("categoryLatinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string custodyType {
            get {
                return this.custodyTypeField;
            }
            set {
                this.custodyTypeField = value;
                this.RaisePropertyChanged("custodyType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("marketAccounts", IsNullable=true, Order=9)]
        public MarketAccountDetailsModel[] marketAccounts {
            get {
                return this.marketAccountsField;
            }
            set {
                this.marketAccountsField = value;
                this.RaisePropertyChanged("marketAccounts");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.portfolio.syledor.com/xsd")]
    public class Client : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string arabicNameField;
        
        private string baseCurrencyIDField;
        
        private string clientIDField;
        
        private string englishNameField;
        
        private PortfolioModel[] portfoliosField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string arabicName {
            get {
                return this.arabicNameField;
            }
            set {
                this.arabicNameField = value;
                this.RaisePropertyChanged("arabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string baseCurrencyID {
            get {
                return this.baseCurrencyIDField;
            }
            set {
                this.baseCurrencyIDField = value;
                this.RaisePropertyChanged("baseCurrencyID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
                this.RaisePropertyChanged("clientID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string englishName {
            get {
                return this.englishNameField;
            }
            set {
                this.englishNameField = value;
                this.RaisePropertyChanged("englishName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("portfolios", IsNullable=true, Order=4)]
        public PortfolioModel[] portfolios {
            get {
                return this.portfoliosField;
            }
            set {
                this.portfoliosField = value;
                this.RaisePropertyChanged("portfolios");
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientSearchResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientRegionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CoreCashAccountResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccountBalanceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientInformationResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientCityResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientCountryResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientDocumentResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FeedbackTemplatesResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientDetailsResponse))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.syledor.com/xsd")]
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
