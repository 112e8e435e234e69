namespace VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.history.historyhost.example/xsd")]
    public class MarketSummaryHistoryResponse : BaseResponse {
        
        private MarketSummaryHistoryModel[] detailsModelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("detailsModels", IsNullable=true, Order=0)]
        public MarketSummaryHistoryModel[] detailsModels {
            get {
                return this.detailsModelsField;
            }
            set {
                this.detailsModelsField = value;
                this.RaisePropertyChanged("detailsModels");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.history.historyhost.example/xsd")]
    public class SourceAnnouncementHistoryResponse : BaseResponse {
        
        private SourceAnnouncementHistoryModel[] announcementHistoryModelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("announcementHistoryModels", IsNullable=true, Order=0)]
        public SourceAnnouncementHistoryModel[] announcementHistoryModels {
            get {
                return this.announcementHistoryModelsField;
            }
            set {
                this.announcementHistoryModelsField = value;
                this.RaisePropertyChanged("announcementHistoryModels");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.historyhost.example/xsd")]
    public class MarketAnnouncementHistoryRequest : BaseRequest {
        
        private string fetchedRowCountField;
        
        private string fromDateField;
        
        private string itemIdField;
        
        private string langField;
        
        private string marketIdField;
        
        private string messageSequenceField;
        
        private string searchTextField;
        
        private string sourceIdField;
        
        private string toDateField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
                this.RaisePropertyChanged("fromDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
                this.RaisePropertyChanged("lang");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string messageSequence {
            get {
                return this.messageSequenceField;
            }
            set {
                this.messageSequenceField = value;
                this.RaisePropertyChanged("messageSequence");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string searchText {
            get {
                return this.searchTextField;
            }
            set {
                this.searchTextField = value;
                this.RaisePropertyChanged("searchText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
                this.RaisePropertyChanged("sourceId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string toDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
                this.RaisePropertyChanged("toDate");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.historyhost.example/xsd")]
    public class SourceAnnouncementHistoryRequest : BaseRequest {
        
        private string fromDateField;
        
        private string marketIdField;
        
        private string sourceIdField;
        
        private string toDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
                this.RaisePropertyChanged("fromDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
                this.RaisePropertyChanged("sourceId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string toDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
                this.RaisePropertyChanged("toDate");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.historyhost.example/xsd")]
    public class IndicesHistoryRequest : MarketHistoryRequest {
        
        private string marketIdField;
        
        private string messageSequenceField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string messageSequence {
            get {
                return this.messageSequenceField;
            }
            set {
                this.messageSequenceField = value;
                this.RaisePropertyChanged("messageSequence");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.historyhost.example/xsd")]
    public class SymbolsHistoryRequest : MarketHistoryRequest {
        
        private string marketIdField;
        
        private string messageSequenceField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string messageSequence {
            get {
                return this.messageSequenceField;
            }
            set {
                this.messageSequenceField = value;
                this.RaisePropertyChanged("messageSequence");
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HistoryServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<HistoryServicePortType>, HistoryServicePortType {

        public HistoryServicePortTypeClient() {
        }
        
        public HistoryServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HistoryServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HistoryServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HistoryServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getMarketSummaryHistoryResponse HistoryServicePortType.getMarketSummaryHistory(getMarketSummaryHistoryRequest request) {
            return base.Channel.getMarketSummaryHistory(request);
        }
        
        public MarketSummaryHistoryResponse getMarketSummaryHistory(MarketSummaryHistoryRequest request) {
            getMarketSummaryHistoryRequest inValue = new getMarketSummaryHistoryRequest();
            inValue.request = request;
            getMarketSummaryHistoryResponse retVal = ((HistoryServicePortType)(this)).getMarketSummaryHistory(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getHistoryTradesResponse HistoryServicePortType.getHistoryTrades(getHistoryTradesRequest request) {
            return base.Channel.getHistoryTrades(request);
        }
        
        public SymbolsHistoryResponse getHistoryTrades(SymbolsHistoryRequest request) {
            getHistoryTradesRequest inValue = new getHistoryTradesRequest();
            inValue.request = request;
            getHistoryTradesResponse retVal = ((HistoryServicePortType)(this)).getHistoryTrades(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getSourceAnnouncementHistoryResponse HistoryServicePortType.getSourceAnnouncementHistory(getSourceAnnouncementHistoryRequest request) {
            return base.Channel.getSourceAnnouncementHistory(request);
        }
        
        public SourceAnnouncementHistoryResponse getSourceAnnouncementHistory(SourceAnnouncementHistoryRequest request) {
            getSourceAnnouncementHistoryRequest inValue = new getSourceAnnouncementHistoryRequest();
            inValue.request = request;
            getSourceAnnouncementHistoryResponse retVal = ((HistoryServicePortType)(this)).getSourceAnnouncementHistory(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getHistoryNewsResponse HistoryServicePortType.getHistoryNews(getHistoryNewsRequest request) {
            return base.Channel.getHistoryNews(request);
        }
        
        public MarketAnnouncementHistoryResponse getHistoryNews(MarketAnnouncementHistoryRequest request) {
            getHistoryNewsRequest inValue = new getHistoryNewsRequest();
            inValue.request = request;
            getHistoryNewsResponse retVal = ((HistoryServicePortType)(this)).getHistoryNews(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getHistoryMinxResponse HistoryServicePortType.getHistoryMinx(getHistoryMinxRequest request) {
            return base.Channel.getHistoryMinx(request);
        }
        
        public IndicesHistoryResponse getHistoryMinx(IndicesHistoryRequest request) {
            getHistoryMinxRequest inValue = new getHistoryMinxRequest();
            inValue.request = request;
            getHistoryMinxResponse retVal = ((HistoryServicePortType)(this)).getHistoryMinx(inValue);
            return retVal.@return;
        }
    }
}
