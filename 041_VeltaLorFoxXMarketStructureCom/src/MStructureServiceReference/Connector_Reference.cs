namespace VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class TradingSessionModel : InformationModel {
        
        private System.Nullable<System.DateTime> endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private System.Nullable<System.DateTime> startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private string tradingSessionTickValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
                this.RaisePropertyChanged("endTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
                this.RaisePropertyChanged("endTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
                this.RaisePropertyChanged("startTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
                this.RaisePropertyChanged("startTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string tradingSessionTickValue {
            get {
                return this.tradingSessionTickValueField;
            }
            set {
                this.tradingSessionTickValueField = value;
                this.RaisePropertyChanged("tradingSessionTickValue");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class IndexModel : InformationModel {
        
        private string indexNameField;
        
        private string[] productIDsField;
        
        private int rankField;
        
        private bool rankFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string indexName {
            get {
                return this.indexNameField;
            }
            set {
                this.indexNameField = value;
                this.RaisePropertyChanged("indexName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("productIDs", IsNullable=true, Order=1)]
        public string[] productIDs {
            get {
                return this.productIDsField;
            }
            set {
                this.productIDsField = value;
                this.RaisePropertyChanged("productIDs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
                this.RaisePropertyChanged("rank");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankSpecified {
            get {
                return this.rankFieldSpecified;
            }
            set {
                this.rankFieldSpecified = value;
                this.RaisePropertyChanged("rankSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class ProductModel : InformationModel {
        
        private string iSINCodeField;
        
        private string rICCodeField;
        
        private string currencyIDField;
        
        private bool deletedField;
        
        private bool deletedFieldSpecified;
        
        private string expireyDateField;
        
        private int nominalValueField;
        
        private bool nominalValueFieldSpecified;
        
        private string optionTypeField;
        
        private bool priceLossNotificationField;
        
        private bool priceLossNotificationFieldSpecified;
        
        private string priceLossNotificationFlagField;
        
        private string productTypeField;
        
        private string sectorIdField;
        
        private System.Nullable<decimal> strikePriceField;
        
        private bool strikePriceFieldSpecified;
        
        private bool supportDailyAllocationField;
        
        private bool supportDailyAllocationFieldSpecified;
        
        private string tradingSessionIdField;
        
        private string underlyingInstrumentIsinField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string expireyDate {
            get {
                return this.expireyDateField;
            }
            set {
                this.expireyDateField = value;
                this.RaisePropertyChanged("expireyDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int nominalValue {
            get {
                return this.nominalValueField;
            }
            set {
                this.nominalValueField = value;
                this.RaisePropertyChanged("nominalValue");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string optionType {
            get {
                return this.optionTypeField;
            }
            set {
                this.optionTypeField = value;
                this.RaisePropertyChanged("optionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool priceLossNotification {
            get {
                return this.priceLossNotificationField;
            }
            set {
                this.priceLossNotificationField = value;
                this.RaisePropertyChanged("priceLossNotification");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string priceLossNotificationFlag {
            get {
                return this.priceLossNotificationFlagField;
            }
            set {
                this.priceLossNotificationFlagField = value;
                this.RaisePropertyChanged("priceLossNotificationFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string productType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
                this.RaisePropertyChanged("productType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string sectorId {
            get {
                return this.sectorIdField;
            }
            set {
                this.sectorIdField = value;
                this.RaisePropertyChanged("sectorId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> strikePrice {
            get {
                return this.strikePriceField;
            }
            set {
                this.strikePriceField = value;
                this.RaisePropertyChanged("strikePrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strikePriceSpecified {
            get {
                return this.strikePriceFieldSpecified;
            }
            set {
                this.strikePriceFieldSpecified = value;
                this.RaisePropertyChanged("strikePriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool supportDailyAllocation {
            get {
                return this.supportDailyAllocationField;
            }
            set {
                this.supportDailyAllocationField = value;
                this.RaisePropertyChanged("supportDailyAllocation");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string tradingSessionId {
            get {
                return this.tradingSessionIdField;
            }
            set {
                this.tradingSessionIdField = value;
                this.RaisePropertyChanged("tradingSessionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string underlyingInstrumentIsin {
            get {
                return this.underlyingInstrumentIsinField;
            }
            set {
                this.underlyingInstrumentIsinField = value;
                this.RaisePropertyChanged("underlyingInstrumentIsin");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class MarketModel : InformationModel {
        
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
}
