// Generated service-reference types of the HistoryService (XmlSerializer format), with the members the client and mappers use.
namespace VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketHistoryRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketAnnouncementHistoryRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceAnnouncementHistoryRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public partial class BaseRequest : object, System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.history.historyhost.example/xsd")]
    public partial class IndicesHistoryResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IndicesHistoryModel[] indeciesHistoryModels { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string marketId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.history.historyhost.example/xsd")]
    public partial class SymbolsHistoryResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string marketId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public SymbolsHistoryModel[] symbolsHistoryModels { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.history.historyhost.example/xsd")]
    public partial class MarketAnnouncementHistoryResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketAnnouncementHistoryModel[] announcementHistoryModels { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.history.historyhost.example/xsd")]
    public partial class IndicesHistoryModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string changeDirection { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string datetimeReceived { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public decimal? indexHight { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public decimal? indexLow { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string itemId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public decimal? mrkStatis { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public decimal? netChange { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public decimal? percentChange { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public decimal? todayInit { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public decimal? tradeValue { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public decimal? tradeVolume { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public decimal? yesterdayClose { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.history.historyhost.example/xsd")]
    public partial class MarketAnnouncementHistoryModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string marketId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long messageSeq { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string newsLang { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string originalTime { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string sourceId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string text { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string urlLink { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getMarketSummaryHistory {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketSummaryHistoryRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getMarketSummaryHistoryResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketSummaryHistoryResponse @return { get; set; }
    }

    public partial class getMarketSummaryHistoryRequest {
        public MarketSummaryHistoryRequest request {
            get { return getMarketSummaryHistory1 == null ? null : getMarketSummaryHistory1.request; }
            set { getMarketSummaryHistory1 = new getMarketSummaryHistory { request = value }; }
        }
    }

    public partial class getMarketSummaryHistoryResponse {
        public MarketSummaryHistoryResponse @return {
            get { return getMarketSummaryHistoryResponse1 == null ? null : getMarketSummaryHistoryResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryTrades {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SymbolsHistoryRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryTradesResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SymbolsHistoryResponse @return { get; set; }
    }

    public partial class getHistoryTradesRequest {
        public SymbolsHistoryRequest request {
            get { return getHistoryTrades1 == null ? null : getHistoryTrades1.request; }
            set { getHistoryTrades1 = new getHistoryTrades { request = value }; }
        }
    }

    public partial class getHistoryTradesResponse {
        public SymbolsHistoryResponse @return {
            get { return getHistoryTradesResponse1 == null ? null : getHistoryTradesResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getSourceAnnouncementHistory {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SourceAnnouncementHistoryRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getSourceAnnouncementHistoryResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SourceAnnouncementHistoryResponse @return { get; set; }
    }

    public partial class getSourceAnnouncementHistoryRequest {
        public SourceAnnouncementHistoryRequest request {
            get { return getSourceAnnouncementHistory1 == null ? null : getSourceAnnouncementHistory1.request; }
            set { getSourceAnnouncementHistory1 = new getSourceAnnouncementHistory { request = value }; }
        }
    }

    public partial class getSourceAnnouncementHistoryResponse {
        public SourceAnnouncementHistoryResponse @return {
            get { return getSourceAnnouncementHistoryResponse1 == null ? null : getSourceAnnouncementHistoryResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryNews {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketAnnouncementHistoryRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryNewsResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketAnnouncementHistoryResponse @return { get; set; }
    }

    public partial class getHistoryNewsRequest {
        public MarketAnnouncementHistoryRequest request {
            get { return getHistoryNews1 == null ? null : getHistoryNews1.request; }
            set { getHistoryNews1 = new getHistoryNews { request = value }; }
        }
    }

    public partial class getHistoryNewsResponse {
        public MarketAnnouncementHistoryResponse @return {
            get { return getHistoryNewsResponse1 == null ? null : getHistoryNewsResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryMinx {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IndicesHistoryRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.history.provider.example")]
    public partial class getHistoryMinxResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IndicesHistoryResponse @return { get; set; }
    }

    public partial class getHistoryMinxRequest {
        public IndicesHistoryRequest request {
            get { return getHistoryMinx1 == null ? null : getHistoryMinx1.request; }
            set { getHistoryMinx1 = new getHistoryMinx { request = value }; }
        }
    }

    public partial class getHistoryMinxResponse {
        public IndicesHistoryResponse @return {
            get { return getHistoryMinxResponse1 == null ? null : getHistoryMinxResponse1.@return; }
        }
    }
}
