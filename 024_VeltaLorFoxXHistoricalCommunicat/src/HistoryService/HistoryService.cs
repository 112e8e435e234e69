namespace VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndicesHistoryRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SymbolsHistoryRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketSummaryHistoryRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.example/xsd")]
    public class MarketHistoryRequest : BaseRequest {
        
        private string fromDateField;
        
        private string itemIdField;
        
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
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
                this.RaisePropertyChanged("itemId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.history.example/xsd")]
    public class MarketSummaryHistoryRequest : MarketHistoryRequest {
        
        private string marketIdField;
        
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
    }
}
