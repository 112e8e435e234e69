#pragma warning disable 1591
// Data and message contracts of the search-future-option service reference, as the service reference generator writes them.

namespace VeltaLor.FoxX.OrderEntryModule.SearchServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class BaseRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string languageField;
        
        private string userIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language {
            get { return this.languageField; }
            set { this.languageField = value; this.RaisePropertyChanged("language"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string userId {
            get { return this.userIdField; }
            set { this.userIdField = value; this.RaisePropertyChanged("userId"); }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchFutureOptionModel))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class ReuterRequest : BaseRequest {
        
        private string assetStatusField;
        
        private string identifierField;
        
        private string identifierTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string assetStatus {
            get { return this.assetStatusField; }
            set { this.assetStatusField = value; this.RaisePropertyChanged("assetStatus"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string identifier {
            get { return this.identifierField; }
            set { this.identifierField = value; this.RaisePropertyChanged("identifier"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string identifierType {
            get { return this.identifierTypeField; }
            set { this.identifierTypeField = value; this.RaisePropertyChanged("identifierType"); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class DateComparisonModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string comparisonOperatorField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string comparisonOperator {
            get { return this.comparisonOperatorField; }
            set { this.comparisonOperatorField = value; this.RaisePropertyChanged("comparisonOperator"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("value"); }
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class NumericComparisonModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string comparisonOperatorField;
        
        private decimal valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string comparisonOperator {
            get { return this.comparisonOperatorField; }
            set { this.comparisonOperatorField = value; this.RaisePropertyChanged("comparisonOperator"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("value"); }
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class SaveFutureOptionModel : BaseRequest {
        
        private SaveFutureModel[] modelsField;
        
        private string sessionIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("models", IsNullable=true, Order=0)]
        public SaveFutureModel[] models {
            get { return this.modelsField; }
            set { this.modelsField = value; this.RaisePropertyChanged("models"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID {
            get { return this.sessionIDField; }
            set { this.sessionIDField = value; this.RaisePropertyChanged("sessionID"); }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class SaveFutureModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string commodityCodeField;
        private string currencyCodeField;
        private string descriptionField;
        private string endDateField;
        private string exerciseTypeField;
        private string marketField;
        private string optionTypeField;
        private string productField;
        private string productTypeField;
        private string statusField;
        private System.Nullable<decimal> strikePriceField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string commodityCode { get { return this.commodityCodeField; } set { this.commodityCodeField = value; this.RaisePropertyChanged("commodityCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string currencyCode { get { return this.currencyCodeField; } set { this.currencyCodeField = value; this.RaisePropertyChanged("currencyCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string description { get { return this.descriptionField; } set { this.descriptionField = value; this.RaisePropertyChanged("description"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string endDate { get { return this.endDateField; } set { this.endDateField = value; this.RaisePropertyChanged("endDate"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string exerciseType { get { return this.exerciseTypeField; } set { this.exerciseTypeField = value; this.RaisePropertyChanged("exerciseType"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string market { get { return this.marketField; } set { this.marketField = value; this.RaisePropertyChanged("market"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string optionType { get { return this.optionTypeField; } set { this.optionTypeField = value; this.RaisePropertyChanged("optionType"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string product { get { return this.productField; } set { this.productField = value; this.RaisePropertyChanged("product"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string productType { get { return this.productTypeField; } set { this.productTypeField = value; this.RaisePropertyChanged("productType"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string status { get { return this.statusField; } set { this.statusField = value; this.RaisePropertyChanged("status"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> strikePrice { get { return this.strikePriceField; } set { this.strikePriceField = value; this.RaisePropertyChanged("strikePrice"); } }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class Value : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currencyCodeField;
        private string descriptionField;
        private string expirationDateField;
        private string identifierField;
        private string identifierTypeField;
        private string putCallCodeField;
        private string sourceField;
        private string statusField;
        private System.Nullable<decimal> strikePriceField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string currencyCode { get { return this.currencyCodeField; } set { this.currencyCodeField = value; this.RaisePropertyChanged("currencyCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string description { get { return this.descriptionField; } set { this.descriptionField = value; this.RaisePropertyChanged("description"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string expirationDate { get { return this.expirationDateField; } set { this.expirationDateField = value; this.RaisePropertyChanged("expirationDate"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string identifier { get { return this.identifierField; } set { this.identifierField = value; this.RaisePropertyChanged("identifier"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string identifierType { get { return this.identifierTypeField; } set { this.identifierTypeField = value; this.RaisePropertyChanged("identifierType"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string putCallCode { get { return this.putCallCodeField; } set { this.putCallCodeField = value; this.RaisePropertyChanged("putCallCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string source { get { return this.sourceField; } set { this.sourceField = value; this.RaisePropertyChanged("source"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string status { get { return this.statusField; } set { this.statusField = value; this.RaisePropertyChanged("status"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> strikePrice { get { return this.strikePriceField; } set { this.strikePriceField = value; this.RaisePropertyChanged("strikePrice"); } }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.response.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class ResponseMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string replyCodeField;
        private string replyMessageField;
        private Value[] resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode { get { return this.replyCodeField; } set { this.replyCodeField = value; this.RaisePropertyChanged("replyCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage { get { return this.replyMessageField; } set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); } }
        
        [System.Xml.Serialization.XmlElementAttribute("result", IsNullable=true, Order=2)]
        public Value[] result { get { return this.resultField; } set { this.resultField = value; this.RaisePropertyChanged("result"); } }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.response.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public partial class SaveFutureOptionRsponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string replyCodeField;
        private string replyMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode { get { return this.replyCodeField; } set { this.replyCodeField = value; this.RaisePropertyChanged("replyCode"); } }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage { get { return this.replyMessageField; } set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); } }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Exception", Namespace="http://webservice.searchfutrureoption.example")]
    public partial class Exception1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object exceptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public object Exception { get { return this.exceptionField; } set { this.exceptionField = value; this.RaisePropertyChanged("Exception"); } }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="search", WrapperNamespace="http://webservice.searchfutrureoption.example", IsWrapped=true)]
    public partial class searchRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.searchfutrureoption.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SearchFutureOptionModel request;
        
        public searchRequest() {
        }
        
        public searchRequest(SearchFutureOptionModel request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchResponse", WrapperNamespace="http://webservice.searchfutrureoption.example", IsWrapped=true)]
    public partial class searchResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.searchfutrureoption.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseMessage @return;
        
        public searchResponse() {
        }
        
        public searchResponse(ResponseMessage @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="save", WrapperNamespace="http://webservice.searchfutrureoption.example", IsWrapped=true)]
    public partial class saveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.searchfutrureoption.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SaveFutureOptionModel request;
        
        public saveRequest() {
        }
        
        public saveRequest(SaveFutureOptionModel request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveResponse", WrapperNamespace="http://webservice.searchfutrureoption.example", IsWrapped=true)]
    public partial class saveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.searchfutrureoption.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SaveFutureOptionRsponse @return;
        
        public saveResponse() {
        }
        
        public saveResponse(SaveFutureOptionRsponse @return) {
            this.@return = @return;
        }
    }
}

#pragma warning restore 1591
