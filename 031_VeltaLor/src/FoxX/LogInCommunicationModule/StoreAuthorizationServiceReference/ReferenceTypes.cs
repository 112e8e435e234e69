// The store authorization service's reference types that the other files of this reference use: its
// data contracts (XmlSerializer form) and the message contracts of storeauthorizationsevicePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(MarketStructureRequest))]
    [XmlInclude(typeof(NewsMessageRequest))]
    [XmlInclude(typeof(BaseStoreAccountRequest))]
    [XmlInclude(typeof(StoreBaseRequest))]
    [XmlInclude(typeof(StoreBaseValidationRequest))]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class BaseRequest : System.ComponentModel.INotifyPropertyChanged {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string language { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string sessionID { get; set; }
        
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(StoreRegisteredServicesResponse))]
    [XmlInclude(typeof(NewsMessageResponse))]
    [XmlInclude(typeof(SubscribeServiceResponse))]
    [XmlInclude(typeof(StoreMarketStructureResponse))]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class BaseResponse : System.ComponentModel.INotifyPropertyChanged {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string replyCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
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
    [XmlInclude(typeof(SQLException))]
    [XmlType(Namespace="http://webservice.store.vendorhost.example")]
    public partial class Exception {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://webservice.store.vendorhost.example")]
    public partial class SQLException : Exception {
    }
    
    [System.SerializableAttribute()]
    [XmlInclude(typeof(ProductModel))]
    [XmlInclude(typeof(MarketModel))]
    [XmlType(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class InformationModel : System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class IndexModel {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class TradingSessionModel {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class TradingPriceConversionModel {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.marketstructure.caching.syledor.com/xsd")]
    public partial class StoreMarketStructureModel {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class KeyValueConfigurationModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string key { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string value { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class ConfigurationModel {
        
        [XmlElement("keyValue", IsNullable=true, Order=0)]
        public KeyValueConfigurationModel[] keyValue { get; set; }
        
        [XmlElement("serviceConfiguraiton", IsNullable=true, Order=1)]
        public ConfigurationModel[] serviceConfiguraiton { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class FunctionCodeModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string arabicName { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string dll { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string functionCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string latinName { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string masterFucntionCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=5)]
        public string sequence { get; set; }
        
        [XmlElement(IsNullable=true, Order=6)]
        public string webPageLink { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.store.syledor.com/xsd")]
    public partial class StoreRegisteredServicesModel {
        
        [XmlElement(Order=0)]
        public bool bundelOnly { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public ConfigurationModel configurationModel { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string expirationDate { get; set; }
        
        [XmlElement("functionCodes", IsNullable=true, Order=3)]
        public FunctionCodeModel[] functionCodes { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string serviceArabicName { get; set; }
        
        [XmlElement(IsNullable=true, Order=5)]
        public string serviceID { get; set; }
        
        [XmlElement(IsNullable=true, Order=6)]
        public string serviceLatineName { get; set; }
        
        [XmlElement(IsNullable=true, Order=7)]
        public string serviceUserLogin { get; set; }
        
        [XmlElement(IsNullable=true, Order=8)]
        public string serviceUserPassword { get; set; }
        
        [XmlElement(IsNullable=true, Order=9)]
        public string startDate { get; set; }
        
        [XmlElement(IsNullable=true, Order=10)]
        public string status { get; set; }
        
        [XmlElement(Order=11)]
        public bool trial { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeStoreService", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class unsubscribeStoreServiceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StoreBaseValidationRequest request;
        
        public unsubscribeStoreServiceRequest() {
        }
        
        public unsubscribeStoreServiceRequest(StoreBaseValidationRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeStoreServiceResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class unsubscribeStoreServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public unsubscribeStoreServiceResponse() {
        }
        
        public unsubscribeStoreServiceResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewsMessage", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getNewsMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public NewsMessageRequest request;
        
        public getNewsMessageRequest() {
        }
        
        public getNewsMessageRequest(NewsMessageRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewsMessageResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getNewsMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public NewsMessageResponse @return;
        
        public getNewsMessageResponse() {
        }
        
        public getNewsMessageResponse(NewsMessageResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketStructure", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getMarketStructureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MarketStructureRequest request;
        
        public getMarketStructureRequest() {
        }
        
        public getMarketStructureRequest(MarketStructureRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketStructureResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getMarketStructureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StoreMarketStructureResponse @return;
        
        public getMarketStructureResponse() {
        }
        
        public getMarketStructureResponse(StoreMarketStructureResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createNewStoreAccount", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class createNewStoreAccountRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CreateNewStoreAccountRequest request;
        
        public createNewStoreAccountRequest1() {
        }
        
        public createNewStoreAccountRequest1(CreateNewStoreAccountRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createNewStoreAccountResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class createNewStoreAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public createNewStoreAccountResponse() {
        }
        
        public createNewStoreAccountResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeInStoreService", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class subscribeInStoreServiceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscribeServiceRequest request;
        
        public subscribeInStoreServiceRequest() {
        }
        
        public subscribeInStoreServiceRequest(SubscribeServiceRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeInStoreServiceResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class subscribeInStoreServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubscribeServiceResponse @return;
        
        public subscribeInStoreServiceResponse() {
        }
        
        public subscribeInStoreServiceResponse(SubscribeServiceResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyStoreAccount", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class modifyStoreAccountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseStoreAccountRequest request;
        
        public modifyStoreAccountRequest() {
        }
        
        public modifyStoreAccountRequest(BaseStoreAccountRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyStoreAccountResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class modifyStoreAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public modifyStoreAccountResponse() {
        }
        
        public modifyStoreAccountResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserStoreRegisteredServices", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getUserStoreRegisteredServicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StoreBaseRequest request;
        
        public getUserStoreRegisteredServicesRequest() {
        }
        
        public getUserStoreRegisteredServicesRequest(StoreBaseRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserStoreRegisteredServicesResponse", WrapperNamespace="http://webservice.store.vendorhost.example", IsWrapped=true)]
    public partial class getUserStoreRegisteredServicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.store.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StoreRegisteredServicesResponse @return;
        
        public getUserStoreRegisteredServicesResponse() {
        }
        
        public getUserStoreRegisteredServicesResponse(StoreRegisteredServicesResponse @return) {
            this.@return = @return;
        }
    }
}
