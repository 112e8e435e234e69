// Generated service-reference types of the PricingService (XmlSerializer format), with the members the client and mappers use.
namespace VeltaLor.FoxX.HistoricalCommunicationModule.PricingService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TodayTradesRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TodayNewsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntradayPricesRequest))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TodayTradesResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TodayNewsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntradayPricesResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public partial class BaseResponse : object, System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.pricing.quotehub.example/xsd")]
    public partial class IntradayPricesModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public decimal? closePrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? highPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string itemID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public decimal? lowPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public decimal? openPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string tradeTime { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long volume { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.pricing.quotehub.example/xsd")]
    public partial class TodayNewsModel {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.pricing.quotehub.example/xsd")]
    public partial class TodayTradesModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public decimal? change_percentage { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long message_seq { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public decimal? net_change { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string net_change_direction { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int number_of_trades { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public decimal? trade_price { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long trade_quantity { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string trade_time { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getTodayTrades {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TodayTradesRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getTodayTradesResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TodayTradesResponse @return { get; set; }
    }

    public partial class getTodayTradesRequest {
        public TodayTradesRequest request {
            get { return getTodayTrades1 == null ? null : getTodayTrades1.request; }
            set { getTodayTrades1 = new getTodayTrades { request = value }; }
        }
    }

    public partial class getTodayTradesResponse {
        public TodayTradesResponse @return {
            get { return getTodayTradesResponse1 == null ? null : getTodayTradesResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getTodayNews {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TodayNewsRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getTodayNewsResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TodayNewsResponse @return { get; set; }
    }

    public partial class getTodayNewsRequest {
        public TodayNewsRequest request {
            get { return getTodayNews1 == null ? null : getTodayNews1.request; }
            set { getTodayNews1 = new getTodayNews { request = value }; }
        }
    }

    public partial class getTodayNewsResponse {
        public TodayNewsResponse @return {
            get { return getTodayNewsResponse1 == null ? null : getTodayNewsResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getIntradayMinx {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IntradayPricesRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getIntradayMinxResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IntradayPricesResponse @return { get; set; }
    }

    public partial class getIntradayMinxRequest {
        public IntradayPricesRequest request {
            get { return getIntradayMinx1 == null ? null : getIntradayMinx1.request; }
            set { getIntradayMinx1 = new getIntradayMinx { request = value }; }
        }
    }

    public partial class getIntradayMinxResponse {
        public IntradayPricesResponse @return {
            get { return getIntradayMinxResponse1 == null ? null : getIntradayMinxResponse1.@return; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getIntradayTrades {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IntradayPricesRequest request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.pricing.provider.example")]
    public partial class getIntradayTradesResponse1 {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public IntradayPricesResponse @return { get; set; }
    }

    public partial class getIntradayTradesRequest {
        public IntradayPricesRequest request {
            get { return getIntradayTrades1 == null ? null : getIntradayTrades1.request; }
            set { getIntradayTrades1 = new getIntradayTrades { request = value }; }
        }
    }

    public partial class getIntradayTradesResponse {
        public IntradayPricesResponse @return {
            get { return getIntradayTradesResponse1 == null ? null : getIntradayTradesResponse1.@return; }
        }
    }
}
