namespace VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class ProductModel : InformationModel {
        
        private string iSINCodeField;
        
        private string rICCodeField;
        
        private string currencyIDField;
        
        private bool deletedField;
        
        private bool deletedFieldSpecified;
        
        private int nominalValueField;
        
        private bool nominalValueFieldSpecified;
        
        private bool priceLossNotificationField;
        
        private bool priceLossNotificationFieldSpecified;
        
        private string priceLossNotificationFlagField;
        
        private string productTypeField;
        
        private string sectorIdField;
        
        private bool supportDailyAllocationField;
        
        private bool supportDailyAllocationFieldSpecified;
        
        private string tradingSessionIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ISINCode {
            get {
                return this.iSINCodeField;
            }
            set {
                this.iSINCodeField = value;
                this.RaisePropertyChanged("ISINCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string RICCode {
            get {
                return this.rICCodeField;
            }
            set {
                this.rICCodeField = value;
                this.RaisePropertyChanged("RICCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string currencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
                this.RaisePropertyChanged("currencyID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
                this.RaisePropertyChanged("deleted");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deletedSpecified {
            get {
                return this.deletedFieldSpecified;
            }
            set {
                this.deletedFieldSpecified = value;
                this.RaisePropertyChanged("deletedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int nominalValue {
            get {
                return this.nominalValueField;
            }
            set {
                this.nominalValueField = value;
                this.RaisePropertyChanged("nominalValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalValueSpecified {
            get {
                return this.nominalValueFieldSpecified;
            }
            set {
                this.nominalValueFieldSpecified = value;
                this.RaisePropertyChanged("nominalValueSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool priceLossNotification {
            get {
                return this.priceLossNotificationField;
            }
            set {
                this.priceLossNotificationField = value;
                this.RaisePropertyChanged("priceLossNotification");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceLossNotificationSpecified {
            get {
                return this.priceLossNotificationFieldSpecified;
            }
            set {
                this.priceLossNotificationFieldSpecified = value;
                this.RaisePropertyChanged("priceLossNotificationSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string priceLossNotificationFlag {
            get {
                return this.priceLossNotificationFlagField;
            }
            set {
                this.priceLossNotificationFlagField = value;
                this.RaisePropertyChanged("priceLossNotificationFlag");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string productType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
                this.RaisePropertyChanged("productType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string sectorId {
            get {
                return this.sectorIdField;
            }
            set {
                this.sectorIdField = value;
                this.RaisePropertyChanged("sectorId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool supportDailyAllocation {
            get {
                return this.supportDailyAllocationField;
            }
            set {
                this.supportDailyAllocationField = value;
                this.RaisePropertyChanged("supportDailyAllocation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportDailyAllocationSpecified {
            get {
                return this.supportDailyAllocationFieldSpecified;
            }
            set {
                this.supportDailyAllocationFieldSpecified = value;
                this.RaisePropertyChanged("supportDailyAllocationSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string tradingSessionId {
            get {
                return this.tradingSessionIdField;
            }
            set {
                this.tradingSessionIdField = value;
                this.RaisePropertyChanged("tradingSessionId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StoreMarketModel))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class MarketModel : InformationModel {
        
        private System.Nullable<decimal> amountConversionField;
        
        private bool amountConversionFieldSpecified;
        
        private string defaultMarketCurrencyField;
        
        private ProductModel[] deletedProductsField;
        
        private long disclosedVolumeField;
        
        private bool disclosedVolumeFieldSpecified;
        
        private IndexModel[] indicesField;
        
        private string mainIndexIdField;
        
        private string marketActiveSymbolStatusField;
        
        private bool marketDepthTotalsCalculatedField;
        
        private bool marketDepthTotalsCalculatedFieldSpecified;
        
        private string marketOrderEvaluationPriceField;
        
        private int mboMessageRowCountField;
        
        private bool mboMessageRowCountFieldSpecified;
        
        private int mbpMessageRowCountField;
        
        private bool mbpMessageRowCountFieldSpecified;
        
        private string[] messageTypesField;
        
        private string portfolioEvaluationPriceField;
        
        private bool postingOnlineEnabledField;
        
        private bool postingOnlineEnabledFieldSpecified;
        
        private ProductModel[] productsField;
        
        private bool sameDayEnabledField;
        
        private bool sameDayEnabledFieldSpecified;
        
        private string statusField;
        
        private string tickValueField;
        
        private string topicField;
        
        private TradingSessionModel[] traddingSessionsField;
        
        private TradingPriceConversionModel[] tradingPriceConversionModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> amountConversion {
            get {
                return this.amountConversionField;
            }
            set {
                this.amountConversionField = value;
                this.RaisePropertyChanged("amountConversion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountConversionSpecified {
            get {
                return this.amountConversionFieldSpecified;
            }
            set {
                this.amountConversionFieldSpecified = value;
                this.RaisePropertyChanged("amountConversionSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string defaultMarketCurrency {
            get {
                return this.defaultMarketCurrencyField;
            }
            set {
                this.defaultMarketCurrencyField = value;
                this.RaisePropertyChanged("defaultMarketCurrency");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deletedProducts", IsNullable=true, Order=2)]
        public ProductModel[] deletedProducts {
            get {
                return this.deletedProductsField;
            }
            set {
                this.deletedProductsField = value;
                this.RaisePropertyChanged("deletedProducts");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long disclosedVolume {
            get {
                return this.disclosedVolumeField;
            }
            set {
                this.disclosedVolumeField = value;
                this.RaisePropertyChanged("disclosedVolume");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disclosedVolumeSpecified {
            get {
                return this.disclosedVolumeFieldSpecified;
            }
            set {
                this.disclosedVolumeFieldSpecified = value;
                this.RaisePropertyChanged("disclosedVolumeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("indices", IsNullable=true, Order=4)]
        public IndexModel[] indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
                this.RaisePropertyChanged("indices");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string mainIndexId {
            get {
                return this.mainIndexIdField;
            }
            set {
                this.mainIndexIdField = value;
                this.RaisePropertyChanged("mainIndexId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string marketActiveSymbolStatus {
            get {
                return this.marketActiveSymbolStatusField;
            }
            set {
                this.marketActiveSymbolStatusField = value;
                this.RaisePropertyChanged("marketActiveSymbolStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool marketDepthTotalsCalculated {
            get {
                return this.marketDepthTotalsCalculatedField;
            }
            set {
                this.marketDepthTotalsCalculatedField = value;
                this.RaisePropertyChanged("marketDepthTotalsCalculated");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketDepthTotalsCalculatedSpecified {
            get {
                return this.marketDepthTotalsCalculatedFieldSpecified;
            }
            set {
                this.marketDepthTotalsCalculatedFieldSpecified = value;
                this.RaisePropertyChanged("marketDepthTotalsCalculatedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string marketOrderEvaluationPrice {
            get {
                return this.marketOrderEvaluationPriceField;
            }
            set {
                this.marketOrderEvaluationPriceField = value;
                this.RaisePropertyChanged("marketOrderEvaluationPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int mboMessageRowCount {
            get {
                return this.mboMessageRowCountField;
            }
            set {
                this.mboMessageRowCountField = value;
                this.RaisePropertyChanged("mboMessageRowCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mboMessageRowCountSpecified {
            get {
                return this.mboMessageRowCountFieldSpecified;
            }
            set {
                this.mboMessageRowCountFieldSpecified = value;
                this.RaisePropertyChanged("mboMessageRowCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int mbpMessageRowCount {
            get {
                return this.mbpMessageRowCountField;
            }
            set {
                this.mbpMessageRowCountField = value;
                this.RaisePropertyChanged("mbpMessageRowCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mbpMessageRowCountSpecified {
            get {
                return this.mbpMessageRowCountFieldSpecified;
            }
            set {
                this.mbpMessageRowCountFieldSpecified = value;
                this.RaisePropertyChanged("mbpMessageRowCountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("messageTypes", IsNullable=true, Order=11)]
        public string[] messageTypes {
            get {
                return this.messageTypesField;
            }
            set {
                this.messageTypesField = value;
                this.RaisePropertyChanged("messageTypes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string portfolioEvaluationPrice {
            get {
                return this.portfolioEvaluationPriceField;
            }
            set {
                this.portfolioEvaluationPriceField = value;
                this.RaisePropertyChanged("portfolioEvaluationPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool postingOnlineEnabled {
            get {
                return this.postingOnlineEnabledField;
            }
            set {
                this.postingOnlineEnabledField = value;
                this.RaisePropertyChanged("postingOnlineEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool postingOnlineEnabledSpecified {
            get {
                return this.postingOnlineEnabledFieldSpecified;
            }
            set {
                this.postingOnlineEnabledFieldSpecified = value;
                this.RaisePropertyChanged("postingOnlineEnabledSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("products", IsNullable=true, Order=14)]
        public ProductModel[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
                this.RaisePropertyChanged("products");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool sameDayEnabled {
            get {
                return this.sameDayEnabledField;
            }
            set {
                this.sameDayEnabledField = value;
                this.RaisePropertyChanged("sameDayEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sameDayEnabledSpecified {
            get {
                return this.sameDayEnabledFieldSpecified;
            }
            set {
                this.sameDayEnabledFieldSpecified = value;
                this.RaisePropertyChanged("sameDayEnabledSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string tickValue {
            get {
                return this.tickValueField;
            }
            set {
                this.tickValueField = value;
                this.RaisePropertyChanged("tickValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string topic {
            get {
                return this.topicField;
            }
            set {
                this.topicField = value;
                this.RaisePropertyChanged("topic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("traddingSessions", IsNullable=true, Order=19)]
        public TradingSessionModel[] traddingSessions {
            get {
                return this.traddingSessionsField;
            }
            set {
                this.traddingSessionsField = value;
                this.RaisePropertyChanged("traddingSessions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tradingPriceConversionModel", IsNullable=true, Order=20)]
        public TradingPriceConversionModel[] tradingPriceConversionModel {
            get {
                return this.tradingPriceConversionModelField;
            }
            set {
                this.tradingPriceConversionModelField = value;
                this.RaisePropertyChanged("tradingPriceConversionModel");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class StoreMarketModel : MarketModel {
        
        private string sourceIdField;
        
        private string sourceMarketIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
                this.RaisePropertyChanged("sourceId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sourceMarketId {
            get {
                return this.sourceMarketIdField;
            }
            set {
                this.sourceMarketIdField = value;
                this.RaisePropertyChanged("sourceMarketId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.models.store.syledor.com/xsd")]
    public partial class StoreRegisteredServicesResponse : BaseResponse {
        
        private StoreRegisteredServicesModel[] storeRegisteredServicesModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("storeRegisteredServicesModel", IsNullable=true, Order=0)]
        public StoreRegisteredServicesModel[] storeRegisteredServicesModel {
            get {
                return this.storeRegisteredServicesModelField;
            }
            set {
                this.storeRegisteredServicesModelField = value;
                this.RaisePropertyChanged("storeRegisteredServicesModel");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.store.syledor.com/xsd")]
    public partial class NewsMessageResponse : BaseResponse {
        
        private string messageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.store.syledor.com/xsd")]
    public partial class SubscribeServiceResponse : BaseResponse {
        
        private string statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.marketstructure.caching.syledor.com/xsd")]
    public partial class StoreMarketStructureResponse : BaseResponse {
        
        private StoreMarketStructureModel marketStructureModelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public StoreMarketStructureModel marketStructureModel {
            get {
                return this.marketStructureModelField;
            }
            set {
                this.marketStructureModelField = value;
                this.RaisePropertyChanged("marketStructureModel");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.store.syledor.com/xsd")]
    public partial class MarketStructureRequest : BaseRequest {
        
        private System.Nullable<int>[] marketIDsField;
        
        private bool retrieveUnregisteredMarketsField;
        
        private bool retrieveUnregisteredMarketsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("marketIDs", IsNullable=true, Order=0)]
        public System.Nullable<int>[] marketIDs {
            get {
                return this.marketIDsField;
            }
            set {
                this.marketIDsField = value;
                this.RaisePropertyChanged("marketIDs");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool retrieveUnregisteredMarkets {
            get {
                return this.retrieveUnregisteredMarketsField;
            }
            set {
                this.retrieveUnregisteredMarketsField = value;
                this.RaisePropertyChanged("retrieveUnregisteredMarkets");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveUnregisteredMarketsSpecified {
            get {
                return this.retrieveUnregisteredMarketsFieldSpecified;
            }
            set {
                this.retrieveUnregisteredMarketsFieldSpecified = value;
                this.RaisePropertyChanged("retrieveUnregisteredMarketsSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.store.syledor.com/xsd")]
    public partial class NewsMessageRequest : BaseRequest {
        
        private string dateTimeRecivedField;
        
        private string marketIDField;
        
        private string messageSequenceField;
        
        private string sourceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string dateTimeRecived {
            get {
                return this.dateTimeRecivedField;
            }
            set {
                this.dateTimeRecivedField = value;
                this.RaisePropertyChanged("dateTimeRecived");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string marketID {
            get {
                return this.marketIDField;
            }
            set {
                this.marketIDField = value;
                this.RaisePropertyChanged("marketID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string messageSequence {
            get {
                return this.messageSequenceField;
            }
            set {
                this.messageSequenceField = value;
                this.RaisePropertyChanged("messageSequence");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string sourceID {
            get {
                return this.sourceIDField;
            }
            set {
                this.sourceIDField = value;
                this.RaisePropertyChanged("sourceID");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateNewStoreAccountRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.store.syledor.com/xsd")]
    public partial class BaseStoreAccountRequest : BaseRequest {

        private string addressField;

        private string mobileField;

        private string userNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
                this.RaisePropertyChanged("mobile");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("userName");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.store.syledor.com/xsd")]
    public partial class CreateNewStoreAccountRequest : BaseStoreAccountRequest {
        
        private string emailField;
        
        private string storeChannelIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string storeChannelID {
            get {
                return this.storeChannelIDField;
            }
            set {
                this.storeChannelIDField = value;
                this.RaisePropertyChanged("storeChannelID");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.models.store.syledor.com/xsd")]
    public partial class StoreBaseRequest : BaseRequest {
        
        private string serviceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string serviceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
                this.RaisePropertyChanged("serviceID");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubscribeServiceRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.models.store.syledor.com/xsd")]
    public partial class StoreBaseValidationRequest : BaseRequest {
        
        private string serviceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string serviceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
                this.RaisePropertyChanged("serviceID");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.models.store.syledor.com/xsd")]
    public partial class SubscribeServiceRequest : StoreBaseValidationRequest {
        
        private string remarksField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
                this.RaisePropertyChanged("remarks");
            }
        }
    }
}
