namespace VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.history.vendor.example/xsd")]
    public partial class SymbolsHistoryModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> changePercentageField;
        
        private bool changePercentageFieldSpecified;
        
        private string dateTimeReceivedField;
        
        private System.Nullable<decimal> hignPriceField;
        
        private bool hignPriceFieldSpecified;
        
        private System.Nullable<decimal> indicativePriceField;
        
        private bool indicativePriceFieldSpecified;
        
        private long indicativeVolumeField;
        
        private bool indicativeVolumeFieldSpecified;
        
        private System.Nullable<decimal> lastPriceField;
        
        private bool lastPriceFieldSpecified;
        
        private System.Nullable<decimal> lowPriceField;
        
        private bool lowPriceFieldSpecified;
        
        private long messageSeqField;
        
        private bool messageSeqFieldSpecified;
        
        private System.Nullable<decimal> netChangeField;
        
        private bool netChangeFieldSpecified;
        
        private string netChangeDirectionField;
        
        private System.Nullable<int> numberOfTradesField;
        
        private bool numberOfTradesFieldSpecified;
        
        private System.Nullable<decimal> openPriceField;
        
        private bool openPriceFieldSpecified;
        
        private string productIdField;
        
        private System.Nullable<decimal> totalTradeValueField;
        
        private bool totalTradeValueFieldSpecified;
        
        private long totalVolumeTradedField;
        
        private bool totalVolumeTradedFieldSpecified;
        
        private System.Nullable<decimal> yesterdayClosingPriceField;
        
        private bool yesterdayClosingPriceFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> changePercentage {
            get {
                return this.changePercentageField;
            }
            set {
                this.changePercentageField = value;
                this.RaisePropertyChanged("changePercentage");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changePercentageSpecified {
            get {
                return this.changePercentageFieldSpecified;
            }
            set {
                this.changePercentageFieldSpecified = value;
                this.RaisePropertyChanged("changePercentageSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string dateTimeReceived {
            get {
                return this.dateTimeReceivedField;
            }
            set {
                this.dateTimeReceivedField = value;
                this.RaisePropertyChanged("dateTimeReceived");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> hignPrice {
            get {
                return this.hignPriceField;
            }
            set {
                this.hignPriceField = value;
                this.RaisePropertyChanged("hignPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hignPriceSpecified {
            get {
                return this.hignPriceFieldSpecified;
            }
            set {
                this.hignPriceFieldSpecified = value;
                this.RaisePropertyChanged("hignPriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> indicativePrice {
            get {
                return this.indicativePriceField;
            }
            set {
                this.indicativePriceField = value;
                this.RaisePropertyChanged("indicativePrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indicativePriceSpecified {
            get {
                return this.indicativePriceFieldSpecified;
            }
            set {
                this.indicativePriceFieldSpecified = value;
                this.RaisePropertyChanged("indicativePriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long indicativeVolume {
            get {
                return this.indicativeVolumeField;
            }
            set {
                this.indicativeVolumeField = value;
                this.RaisePropertyChanged("indicativeVolume");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indicativeVolumeSpecified {
            get {
                return this.indicativeVolumeFieldSpecified;
            }
            set {
                this.indicativeVolumeFieldSpecified = value;
                this.RaisePropertyChanged("indicativeVolumeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> lastPrice {
            get {
                return this.lastPriceField;
            }
            set {
                this.lastPriceField = value;
                this.RaisePropertyChanged("lastPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastPriceSpecified {
            get {
                return this.lastPriceFieldSpecified;
            }
            set {
                this.lastPriceFieldSpecified = value;
                this.RaisePropertyChanged("lastPriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> lowPrice {
            get {
                return this.lowPriceField;
            }
            set {
                this.lowPriceField = value;
                this.RaisePropertyChanged("lowPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowPriceSpecified {
            get {
                return this.lowPriceFieldSpecified;
            }
            set {
                this.lowPriceFieldSpecified = value;
                this.RaisePropertyChanged("lowPriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long messageSeq {
            get {
                return this.messageSeqField;
            }
            set {
                this.messageSeqField = value;
                this.RaisePropertyChanged("messageSeq");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageSeqSpecified {
            get {
                return this.messageSeqFieldSpecified;
            }
            set {
                this.messageSeqFieldSpecified = value;
                this.RaisePropertyChanged("messageSeqSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> netChange {
            get {
                return this.netChangeField;
            }
            set {
                this.netChangeField = value;
                this.RaisePropertyChanged("netChange");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netChangeSpecified {
            get {
                return this.netChangeFieldSpecified;
            }
            set {
                this.netChangeFieldSpecified = value;
                this.RaisePropertyChanged("netChangeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string netChangeDirection {
            get {
                return this.netChangeDirectionField;
            }
            set {
                this.netChangeDirectionField = value;
                this.RaisePropertyChanged("netChangeDirection");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<int> numberOfTrades {
            get {
                return this.numberOfTradesField;
            }
            set {
                this.numberOfTradesField = value;
                this.RaisePropertyChanged("numberOfTrades");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfTradesSpecified {
            get {
                return this.numberOfTradesFieldSpecified;
            }
            set {
                this.numberOfTradesFieldSpecified = value;
                this.RaisePropertyChanged("numberOfTradesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> openPrice {
            get {
                return this.openPriceField;
            }
            set {
                this.openPriceField = value;
                this.RaisePropertyChanged("openPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openPriceSpecified {
            get {
                return this.openPriceFieldSpecified;
            }
            set {
                this.openPriceFieldSpecified = value;
                this.RaisePropertyChanged("openPriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<decimal> totalTradeValue {
            get {
                return this.totalTradeValueField;
            }
            set {
                this.totalTradeValueField = value;
                this.RaisePropertyChanged("totalTradeValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalTradeValueSpecified {
            get {
                return this.totalTradeValueFieldSpecified;
            }
            set {
                this.totalTradeValueFieldSpecified = value;
                this.RaisePropertyChanged("totalTradeValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public long totalVolumeTraded {
            get {
                return this.totalVolumeTradedField;
            }
            set {
                this.totalVolumeTradedField = value;
                this.RaisePropertyChanged("totalVolumeTraded");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalVolumeTradedSpecified {
            get {
                return this.totalVolumeTradedFieldSpecified;
            }
            set {
                this.totalVolumeTradedFieldSpecified = value;
                this.RaisePropertyChanged("totalVolumeTradedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<decimal> yesterdayClosingPrice {
            get {
                return this.yesterdayClosingPriceField;
            }
            set {
                this.yesterdayClosingPriceField = value;
                this.RaisePropertyChanged("yesterdayClosingPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yesterdayClosingPriceSpecified {
            get {
                return this.yesterdayClosingPriceFieldSpecified;
            }
            set {
                this.yesterdayClosingPriceFieldSpecified = value;
                this.RaisePropertyChanged("yesterdayClosingPriceSpecified");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.history.vendor.example/xsd")]
    public partial class MarketSummaryHistoryModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> advancedSymbolValueField;
        
        private bool advancedSymbolValueFieldSpecified;
        
        private long advancedSymbolVolumeField;
        
        private bool advancedSymbolVolumeFieldSpecified;
        
        private string datetimeReceivedField;
        
        private System.Nullable<decimal> declinedSymbolValueField;
        
        private bool declinedSymbolValueFieldSpecified;
        
        private long declinedSymbolVolumeField;
        
        private bool declinedSymbolVolumeFieldSpecified;
        
        private string indexIDField;
        
        private System.Nullable<decimal> mrkStatisField;
        
        private bool mrkStatisFieldSpecified;
        
        private System.Nullable<decimal> netChangeField;
        
        private bool netChangeFieldSpecified;
        
        private int noSymbolsAdvancesField;
        
        private bool noSymbolsAdvancesFieldSpecified;
        
        private int noSymbolsDeclinesField;
        
        private bool noSymbolsDeclinesFieldSpecified;
        
        private int noSymbolsUnchangesField;
        
        private bool noSymbolsUnchangesFieldSpecified;
        
        private System.Nullable<decimal> percentChangeField;
        
        private bool percentChangeFieldSpecified;
        
        private int totalNoOfSymbolsTradedField;
        
        private bool totalNoOfSymbolsTradedFieldSpecified;
        
        private int totalNoOfTradesField;
        
        private bool totalNoOfTradesFieldSpecified;
        
        private System.Nullable<decimal> totalValueTradedField;
        
        private bool totalValueTradedFieldSpecified;
        
        private long totalVolumeTradedField;
        
        private bool totalVolumeTradedFieldSpecified;
        
        private System.Nullable<decimal> unchangedSymbolValueField;
        
        private bool unchangedSymbolValueFieldSpecified;
        
        private long unchangedSymbolVolumeField;
        
        private bool unchangedSymbolVolumeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> advancedSymbolValue {
            get {
                return this.advancedSymbolValueField;
            }
            set {
                this.advancedSymbolValueField = value;
                this.RaisePropertyChanged("advancedSymbolValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool advancedSymbolValueSpecified {
            get {
                return this.advancedSymbolValueFieldSpecified;
            }
            set {
                this.advancedSymbolValueFieldSpecified = value;
                this.RaisePropertyChanged("advancedSymbolValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long advancedSymbolVolume {
            get {
                return this.advancedSymbolVolumeField;
            }
            set {
                this.advancedSymbolVolumeField = value;
                this.RaisePropertyChanged("advancedSymbolVolume");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool advancedSymbolVolumeSpecified {
            get {
                return this.advancedSymbolVolumeFieldSpecified;
            }
            set {
                this.advancedSymbolVolumeFieldSpecified = value;
                this.RaisePropertyChanged("advancedSymbolVolumeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string datetimeReceived {
            get {
                return this.datetimeReceivedField;
            }
            set {
                this.datetimeReceivedField = value;
                this.RaisePropertyChanged("datetimeReceived");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> declinedSymbolValue {
            get {
                return this.declinedSymbolValueField;
            }
            set {
                this.declinedSymbolValueField = value;
                this.RaisePropertyChanged("declinedSymbolValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool declinedSymbolValueSpecified {
            get {
                return this.declinedSymbolValueFieldSpecified;
            }
            set {
                this.declinedSymbolValueFieldSpecified = value;
                this.RaisePropertyChanged("declinedSymbolValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long declinedSymbolVolume {
            get {
                return this.declinedSymbolVolumeField;
            }
            set {
                this.declinedSymbolVolumeField = value;
                this.RaisePropertyChanged("declinedSymbolVolume");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool declinedSymbolVolumeSpecified {
            get {
                return this.declinedSymbolVolumeFieldSpecified;
            }
            set {
                this.declinedSymbolVolumeFieldSpecified = value;
                this.RaisePropertyChanged("declinedSymbolVolumeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string indexID {
            get {
                return this.indexIDField;
            }
            set {
                this.indexIDField = value;
                this.RaisePropertyChanged("indexID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> mrkStatis {
            get {
                return this.mrkStatisField;
            }
            set {
                this.mrkStatisField = value;
                this.RaisePropertyChanged("mrkStatis");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mrkStatisSpecified {
            get {
                return this.mrkStatisFieldSpecified;
            }
            set {
                this.mrkStatisFieldSpecified = value;
                this.RaisePropertyChanged("mrkStatisSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> netChange {
            get {
                return this.netChangeField;
            }
            set {
                this.netChangeField = value;
                this.RaisePropertyChanged("netChange");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netChangeSpecified {
            get {
                return this.netChangeFieldSpecified;
            }
            set {
                this.netChangeFieldSpecified = value;
                this.RaisePropertyChanged("netChangeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int noSymbolsAdvances {
            get {
                return this.noSymbolsAdvancesField;
            }
            set {
                this.noSymbolsAdvancesField = value;
                this.RaisePropertyChanged("noSymbolsAdvances");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsAdvancesSpecified {
            get {
                return this.noSymbolsAdvancesFieldSpecified;
            }
            set {
                this.noSymbolsAdvancesFieldSpecified = value;
                this.RaisePropertyChanged("noSymbolsAdvancesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int noSymbolsDeclines {
            get {
                return this.noSymbolsDeclinesField;
            }
            set {
                this.noSymbolsDeclinesField = value;
                this.RaisePropertyChanged("noSymbolsDeclines");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsDeclinesSpecified {
            get {
                return this.noSymbolsDeclinesFieldSpecified;
            }
            set {
                this.noSymbolsDeclinesFieldSpecified = value;
                this.RaisePropertyChanged("noSymbolsDeclinesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int noSymbolsUnchanges {
            get {
                return this.noSymbolsUnchangesField;
            }
            set {
                this.noSymbolsUnchangesField = value;
                this.RaisePropertyChanged("noSymbolsUnchanges");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsUnchangesSpecified {
            get {
                return this.noSymbolsUnchangesFieldSpecified;
            }
            set {
                this.noSymbolsUnchangesFieldSpecified = value;
                this.RaisePropertyChanged("noSymbolsUnchangesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> percentChange {
            get {
                return this.percentChangeField;
            }
            set {
                this.percentChangeField = value;
                this.RaisePropertyChanged("percentChange");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentChangeSpecified {
            get {
                return this.percentChangeFieldSpecified;
            }
            set {
                this.percentChangeFieldSpecified = value;
                this.RaisePropertyChanged("percentChangeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int totalNoOfSymbolsTraded {
            get {
                return this.totalNoOfSymbolsTradedField;
            }
            set {
                this.totalNoOfSymbolsTradedField = value;
                this.RaisePropertyChanged("totalNoOfSymbolsTraded");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalNoOfSymbolsTradedSpecified {
            get {
                return this.totalNoOfSymbolsTradedFieldSpecified;
            }
            set {
                this.totalNoOfSymbolsTradedFieldSpecified = value;
                this.RaisePropertyChanged("totalNoOfSymbolsTradedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int totalNoOfTrades {
            get {
                return this.totalNoOfTradesField;
            }
            set {
                this.totalNoOfTradesField = value;
                this.RaisePropertyChanged("totalNoOfTrades");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalNoOfTradesSpecified {
            get {
                return this.totalNoOfTradesFieldSpecified;
            }
            set {
                this.totalNoOfTradesFieldSpecified = value;
                this.RaisePropertyChanged("totalNoOfTradesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<decimal> totalValueTraded {
            get {
                return this.totalValueTradedField;
            }
            set {
                this.totalValueTradedField = value;
                this.RaisePropertyChanged("totalValueTraded");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalValueTradedSpecified {
            get {
                return this.totalValueTradedFieldSpecified;
            }
            set {
                this.totalValueTradedFieldSpecified = value;
                this.RaisePropertyChanged("totalValueTradedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public long totalVolumeTraded {
            get {
                return this.totalVolumeTradedField;
            }
            set {
                this.totalVolumeTradedField = value;
                this.RaisePropertyChanged("totalVolumeTraded");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalVolumeTradedSpecified {
            get {
                return this.totalVolumeTradedFieldSpecified;
            }
            set {
                this.totalVolumeTradedFieldSpecified = value;
                this.RaisePropertyChanged("totalVolumeTradedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<decimal> unchangedSymbolValue {
            get {
                return this.unchangedSymbolValueField;
            }
            set {
                this.unchangedSymbolValueField = value;
                this.RaisePropertyChanged("unchangedSymbolValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unchangedSymbolValueSpecified {
            get {
                return this.unchangedSymbolValueFieldSpecified;
            }
            set {
                this.unchangedSymbolValueFieldSpecified = value;
                this.RaisePropertyChanged("unchangedSymbolValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public long unchangedSymbolVolume {
            get {
                return this.unchangedSymbolVolumeField;
            }
            set {
                this.unchangedSymbolVolumeField = value;
                this.RaisePropertyChanged("unchangedSymbolVolume");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unchangedSymbolVolumeSpecified {
            get {
                return this.unchangedSymbolVolumeFieldSpecified;
            }
            set {
                this.unchangedSymbolVolumeFieldSpecified = value;
                this.RaisePropertyChanged("unchangedSymbolVolumeSpecified");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.history.vendor.example/xsd")]
    public partial class SourceAnnouncementHistoryModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dateReceivedField;

        private string messageCatField;
        
        private long messageSeqField;
        
        private bool messageSeqFieldSpecified;
        
        private string newsLangField;
        
        private string originalTimeField;
        
        private string productIdField;
        
        private string sourceIdField;
        
        private string textField;
        
        private string urlLinkField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string dateReceived {
            get {
                return this.dateReceivedField;
            }
            set {
                this.dateReceivedField = value;
                this.RaisePropertyChanged("dateReceived");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string messageCat {
            get {
                return this.messageCatField;
            }
            set {
                this.messageCatField = value;
                this.RaisePropertyChanged("messageCat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long messageSeq {
            get {
                return this.messageSeqField;
            }
            set {
                this.messageSeqField = value;
                this.RaisePropertyChanged("messageSeq");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageSeqSpecified {
            get {
                return this.messageSeqFieldSpecified;
            }
            set {
                this.messageSeqFieldSpecified = value;
                this.RaisePropertyChanged("messageSeqSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string newsLang {
            get {
                return this.newsLangField;
            }
            set {
                this.newsLangField = value;
                this.RaisePropertyChanged("newsLang");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string originalTime {
            get {
                return this.originalTimeField;
            }
            set {
                this.originalTimeField = value;
                this.RaisePropertyChanged("originalTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
                this.RaisePropertyChanged("sourceId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.RaisePropertyChanged("text");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string urlLink {
            get {
                return this.urlLinkField;
            }
            set {
                this.urlLinkField = value;
                this.RaisePropertyChanged("urlLink");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndicesHistoryResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketAnnouncementHistoryResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SymbolsHistoryResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketSummaryHistoryResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceAnnouncementHistoryResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public partial class BaseResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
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
