namespace VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.marketstructure.caching.example")]
    public class Exception1 {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SectorModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TradingSessionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketModel))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class InformationModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string idField;
        
        private string arFullNameField;
        
        private string arShortNameField;
        
        private string enFullNameField;
        
        private string enShortNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string arFullName {
            get {
                return this.arFullNameField;
            }
            set {
                this.arFullNameField = value;
                this.RaisePropertyChanged("arFullName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string arShortName {
            get {
                return this.arShortNameField;
            }
            set {
                this.arShortNameField = value;
                this.RaisePropertyChanged("arShortName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string enFullName {
            get {
                return this.enFullNameField;
            }
            set {
                this.enFullNameField = value;
                this.RaisePropertyChanged("enFullName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string enShortName {
            get {
                return this.enShortNameField;
            }
            set {
                this.enShortNameField = value;
                this.RaisePropertyChanged("enShortName");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class SectorModel : InformationModel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class TradingPriceConversionModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int basicRoundField;
        
        private string buyRoundTypeField;
        
        private string currencyIdField;
        
        private System.Nullable<decimal> exchangeRateField;
        
        private int normalRoundField;
        
        private int roundDownField;
        
        private int roundUpField;
        
        private string sellRoundTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int basicRound {
            get {
                return this.basicRoundField;
            }
            set {
                this.basicRoundField = value;
                this.RaisePropertyChanged("basicRound");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string buyRoundType {
            get {
                return this.buyRoundTypeField;
            }
            set {
                this.buyRoundTypeField = value;
                this.RaisePropertyChanged("buyRoundType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string currencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
                this.RaisePropertyChanged("currencyId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> exchangeRate {
            get {
                return this.exchangeRateField;
            }
            set {
                this.exchangeRateField = value;
                this.RaisePropertyChanged("exchangeRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int normalRound {
            get {
                return this.normalRoundField;
            }
            set {
                this.normalRoundField = value;
                this.RaisePropertyChanged("normalRound");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int roundDown {
            get {
                return this.roundDownField;
            }
            set {
                this.roundDownField = value;
                this.RaisePropertyChanged("roundDown");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int roundUp {
            get {
                return this.roundUpField;
            }
            set {
                this.roundUpField = value;
                this.RaisePropertyChanged("roundUp");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string sellRoundType {
            get {
                return this.sellRoundTypeField;
            }
            set {
                this.sellRoundTypeField = value;
                this.RaisePropertyChanged("sellRoundType");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.marketstructure.caching.vendor.example/xsd")]
    public class MarketsStructureModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private MarketModel[] marketModelsField;
        
        private SectorModel[] sectorModelsField;
        
        private MarketModel[] unregisteredMarketModelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("marketModels", IsNullable=true, Order=0)]
        public MarketModel[] marketModels {
            get {
                return this.marketModelsField;
            }
            set {
                this.marketModelsField = value;
                this.RaisePropertyChanged("marketModels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sectorModels", IsNullable=true, Order=1)]
        public SectorModel[] sectorModels {
            get {
                return this.sectorModelsField;
            }
            set {
                this.sectorModelsField = value;
                this.RaisePropertyChanged("sectorModels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("unregisteredMarketModels", IsNullable=true, Order=2)]
        public MarketModel[] unregisteredMarketModels {
            get {
                return this.unregisteredMarketModelsField;
            }
            set {
                this.unregisteredMarketModelsField = value;
                this.RaisePropertyChanged("unregisteredMarketModels");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public class BaseRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string languageField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("language");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
                this.RaisePropertyChanged("sessionID");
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
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarketStructureResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.marketstructure.caching.vendor.example/xsd")]
    public class MarketStructureResponse : BaseResponse {
        
        private MarketsStructureModel marketStructureModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public MarketsStructureModel marketStructureModel {
            get {
                return this.marketStructureModelField;
            }
            set {
                this.marketStructureModelField = value;
                this.RaisePropertyChanged("marketStructureModel");
            }
        }
    }
}
