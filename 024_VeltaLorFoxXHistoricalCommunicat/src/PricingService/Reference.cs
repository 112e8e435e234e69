namespace VeltaLor.FoxX.HistoricalCommunicationModule.PricingService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.pricing.quotehub.example/xsd")]
    public class TodayTradesRequest : BaseRequest {
        
        private bool delayField;
        
        private bool delayFieldSpecified;
        
        private string fetchedRowCountField;
        
        private string itemIdField;
        
        private string marketIdField;
        
        private string messageSeqField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
                this.RaisePropertyChanged("delay");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delaySpecified {
            get {
                return this.delayFieldSpecified;
            }
            set {
                this.delayFieldSpecified = value;
                this.RaisePropertyChanged("delaySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string fetchedRowCount {
            get {
                return this.fetchedRowCountField;
            }
            set {
                this.fetchedRowCountField = value;
                this.RaisePropertyChanged("fetchedRowCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
                this.RaisePropertyChanged("itemId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string messageSeq {
            get {
                return this.messageSeqField;
            }
            set {
                this.messageSeqField = value;
                this.RaisePropertyChanged("messageSeq");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.pricing.quotehub.example/xsd")]
    public class TodayNewsResponse : BaseResponse {
        
        private string marketIdField;
        
        private string productIdField;
        
        private TodayNewsModel[] todayNewsModelsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("todayNewsModels", IsNullable=true, Order=2)]
        public TodayNewsModel[] todayNewsModels {
            get {
                return this.todayNewsModelsField;
            }
            set {
                this.todayNewsModelsField = value;
                this.RaisePropertyChanged("todayNewsModels");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.pricing.quotehub.example/xsd")]
    public class TodayTradesResponse : BaseResponse {
        
        private string marketIdField;
        
        private string productIdField;
        
        private TodayTradesModel[] todayTradesModelsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("todayTradesModels", IsNullable=true, Order=2)]
        public TodayTradesModel[] todayTradesModels {
            get {
                return this.todayTradesModelsField;
            }
            set {
                this.todayTradesModelsField = value;
                this.RaisePropertyChanged("todayTradesModels");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.pricing.quotehub.example/xsd")]
    public class IntradayPricesResponse : BaseResponse {
        
        private string indexIdField;
        
        private IntradayPricesModel[] intradayPricesModelField;
        
        private string marketIdField;
        
        private string productIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string indexId {
            get {
                return this.indexIdField;
            }
            set {
                this.indexIdField = value;
                this.RaisePropertyChanged("indexId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("intradayPricesModel", IsNullable=true, Order=1)]
        public IntradayPricesModel[] intradayPricesModel {
            get {
                return this.intradayPricesModelField;
            }
            set {
                this.intradayPricesModelField = value;
                this.RaisePropertyChanged("intradayPricesModel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.pricing.quotehub.example/xsd")]
    public class TodayNewsRequest : BaseRequest {
        
        private string fetchedRowCountField;
        
        private string itemIdField;
        
        private string langField;
        
        private string marketIdField;
        
        private string messageCategoriesField;
        
        private string messageSeqSortTypeField;
        
        private string messageSequenceField;
        
        private string searchTextField;
        
        private string sourceIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string fetchedRowCount {
            get {
                return this.fetchedRowCountField;
            }
            set {
                this.fetchedRowCountField = value;
                this.RaisePropertyChanged("fetchedRowCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
                this.RaisePropertyChanged("itemId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
                this.RaisePropertyChanged("lang");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string messageCategories {
            get {
                return this.messageCategoriesField;
            }
            set {
                this.messageCategoriesField = value;
                this.RaisePropertyChanged("messageCategories");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string messageSeqSortType {
            get {
                return this.messageSeqSortTypeField;
            }
            set {
                this.messageSeqSortTypeField = value;
                this.RaisePropertyChanged("messageSeqSortType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string searchText {
            get {
                return this.searchTextField;
            }
            set {
                this.searchTextField = value;
                this.RaisePropertyChanged("searchText");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
                this.RaisePropertyChanged("sourceId");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.pricing.quotehub.example/xsd")]
    public class IntradayPricesRequest : BaseRequest {
        
        private bool delayField;
        
        private bool delayFieldSpecified;
        
        private string fromtradetimeField;
        
        private string itemIdField;
        
        private string marketIdField;
        
        private string noOfDaysField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
                this.RaisePropertyChanged("delay");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delaySpecified {
            get {
                return this.delayFieldSpecified;
            }
            set {
                this.delayFieldSpecified = value;
                this.RaisePropertyChanged("delaySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string fromtradetime {
            get {
                return this.fromtradetimeField;
            }
            set {
                this.fromtradetimeField = value;
                this.RaisePropertyChanged("fromtradetime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
                this.RaisePropertyChanged("itemId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string noOfDays {
            get {
                return this.noOfDaysField;
            }
            set {
                this.noOfDaysField = value;
                this.RaisePropertyChanged("noOfDays");
            }
        }
    }
}
