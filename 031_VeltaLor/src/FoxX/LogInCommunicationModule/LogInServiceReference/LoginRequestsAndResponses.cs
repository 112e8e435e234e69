namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OTPLoginResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.authentication.knet.com/xsd")]
    public class LoginResponse : BaseResponse {
        
        private AMQConfigurationModel[] amqConfigurationModelField;
        
        private string arabicFullNameField;
        
        private int bankIDField;
        
        private bool bankIDFieldSpecified;
        
        private string clientIdField;
        
        private string conditionalFlagField;
        
        private int failedAttemptsField;
        
        private bool failedAttemptsFieldSpecified;
        
        private FunctionCodeModel[] functionsCodeField;
        
        private int heartBeatIntervalField;
        
        private bool heartBeatIntervalFieldSpecified;
        
        private System.Nullable<bool> isSupervisorField;
        
        private bool isSupervisorFieldSpecified;
        
        private System.Nullable<System.DateTime> lastLoginField;
        
        private bool lastLoginFieldSpecified;
        
        private string lastLoginTimeWithTimeZoneField;
        
        private System.Nullable<System.DateTime> lastLogoutField;
        
        private bool lastLogoutFieldSpecified;
        
        private string lastLogoutTimeWithTimeZoneField;
        
        private string latinFullNameField;
        
        private string logIndicatorsField;
        
        private string loginTypeField;
        
        private string queryLevelField;
        
        private ServiceModel[] registeredServiceModelsField;
        
        private int roleIDField;
        
        private bool roleIDFieldSpecified;
        
        private string sessionIDField;
        
        private bool showClientSearchField;
        
        private bool showClientSearchFieldSpecified;
        
        private bool tilaField;
        
        private bool tilaFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("amqConfigurationModel", IsNullable=true, Order=0)]
        public AMQConfigurationModel[] amqConfigurationModel {
            get {
                return this.amqConfigurationModelField;
            }
            set {
                this.amqConfigurationModelField = value;
                this.RaisePropertyChanged("amqConfigurationModel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string arabicFullName {
            get {
                return this.arabicFullNameField;
            }
            set {
                this.arabicFullNameField = value;
                this.RaisePropertyChanged("arabicFullName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int bankID {
            get {
                return this.bankIDField;
            }
            set {
                this.bankIDField = value;
                this.RaisePropertyChanged("bankID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bankIDSpecified {
            get {
                return this.bankIDFieldSpecified;
            }
            set {
                this.bankIDFieldSpecified = value;
                this.RaisePropertyChanged("bankIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string conditionalFlag {
            get {
                return this.conditionalFlagField;
            }
            set {
                this.conditionalFlagField = value;
                this.RaisePropertyChanged("conditionalFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int failedAttempts {
            get {
                return this.failedAttemptsField;
            }
            set {
                this.failedAttemptsField = value;
                this.RaisePropertyChanged("failedAttempts");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool failedAttemptsSpecified {
            get {
                return this.failedAttemptsFieldSpecified;
            }
            set {
                this.failedAttemptsFieldSpecified = value;
                this.RaisePropertyChanged("failedAttemptsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("functionsCode", IsNullable=true, Order=6)]
        public FunctionCodeModel[] functionsCode {
            get {
                return this.functionsCodeField;
            }
            set {
                this.functionsCodeField = value;
                this.RaisePropertyChanged("functionsCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int heartBeatInterval {
            get {
                return this.heartBeatIntervalField;
            }
            set {
                this.heartBeatIntervalField = value;
                this.RaisePropertyChanged("heartBeatInterval");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heartBeatIntervalSpecified {
            get {
                return this.heartBeatIntervalFieldSpecified;
            }
            set {
                this.heartBeatIntervalFieldSpecified = value;
                this.RaisePropertyChanged("heartBeatIntervalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<bool> isSupervisor {
            get {
                return this.isSupervisorField;
            }
            set {
                this.isSupervisorField = value;
                this.RaisePropertyChanged("isSupervisor");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSupervisorSpecified {
            get {
                return this.isSupervisorFieldSpecified;
            }
            set {
                this.isSupervisorFieldSpecified = value;
                this.RaisePropertyChanged("isSupervisorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> lastLogin {
            get {
                return this.lastLoginField;
            }
            set {
                this.lastLoginField = value;
                this.RaisePropertyChanged("lastLogin");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastLoginSpecified {
            get {
                return this.lastLoginFieldSpecified;
            }
            set {
                this.lastLoginFieldSpecified = value;
                this.RaisePropertyChanged("lastLoginSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string lastLoginTimeWithTimeZone {
            get {
                return this.lastLoginTimeWithTimeZoneField;
            }
            set {
                this.lastLoginTimeWithTimeZoneField = value;
                this.RaisePropertyChanged("lastLoginTimeWithTimeZone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<System.DateTime> lastLogout {
            get {
                return this.lastLogoutField;
            }
            set {
                this.lastLogoutField = value;
                this.RaisePropertyChanged("lastLogout");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastLogoutSpecified {
            get {
                return this.lastLogoutFieldSpecified;
            }
            set {
                this.lastLogoutFieldSpecified = value;
                this.RaisePropertyChanged("lastLogoutSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string lastLogoutTimeWithTimeZone {
            get {
                return this.lastLogoutTimeWithTimeZoneField;
            }
            set {
                this.lastLogoutTimeWithTimeZoneField = value;
                this.RaisePropertyChanged("lastLogoutTimeWithTimeZone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string latinFullName {
            get {
                return this.latinFullNameField;
            }
            set {
                this.latinFullNameField = value;
                this.RaisePropertyChanged("latinFullName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string logIndicators {
            get {
                return this.logIndicatorsField;
            }
            set {
                this.logIndicatorsField = value;
                this.RaisePropertyChanged("logIndicators");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string loginType {
            get {
                return this.loginTypeField;
            }
            set {
                this.loginTypeField = value;
                this.RaisePropertyChanged("loginType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string queryLevel {
            get {
                return this.queryLevelField;
            }
            set {
                this.queryLevelField = value;
                this.RaisePropertyChanged("queryLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("registeredServiceModels", IsNullable=true, Order=17)]
        public ServiceModel[] registeredServiceModels {
            get {
                return this.registeredServiceModelsField;
            }
            set {
                this.registeredServiceModelsField = value;
                this.RaisePropertyChanged("registeredServiceModels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int roleID {
            get {
                return this.roleIDField;
            }
            set {
                this.roleIDField = value;
                this.RaisePropertyChanged("roleID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roleIDSpecified {
            get {
                return this.roleIDFieldSpecified;
            }
            set {
                this.roleIDFieldSpecified = value;
                this.RaisePropertyChanged("roleIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
                this.RaisePropertyChanged("sessionID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool showClientSearch {
            get {
                return this.showClientSearchField;
            }
            set {
                this.showClientSearchField = value;
                this.RaisePropertyChanged("showClientSearch");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showClientSearchSpecified {
            get {
                return this.showClientSearchFieldSpecified;
            }
            set {
                this.showClientSearchFieldSpecified = value;
                this.RaisePropertyChanged("showClientSearchSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool tila {
            get {
                return this.tilaField;
            }
            set {
                this.tilaField = value;
                this.RaisePropertyChanged("tila");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tilaSpecified {
            get {
                return this.tilaFieldSpecified;
            }
            set {
                this.tilaFieldSpecified = value;
                this.RaisePropertyChanged("tilaSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.authentication.knet.com/xsd")]
    public class OTPLoginResponse : LoginResponse {
        
        private int expirationDurationField;
        
        private bool expirationDurationFieldSpecified;
        
        private string randomNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int expirationDuration {
            get {
                return this.expirationDurationField;
            }
            set {
                this.expirationDurationField = value;
                this.RaisePropertyChanged("expirationDuration");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expirationDurationSpecified {
            get {
                return this.expirationDurationFieldSpecified;
            }
            set {
                this.expirationDurationFieldSpecified = value;
                this.RaisePropertyChanged("expirationDurationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string randomNumber {
            get {
                return this.randomNumberField;
            }
            set {
                this.randomNumberField = value;
                this.RaisePropertyChanged("randomNumber");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.knet.com/xsd")]
    public class RSAValidationRequest : BaseLoginRequest {
        
        private bool nextTokenField;
        
        private bool nextTokenFieldSpecified;
        
        private string tokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool nextToken {
            get {
                return this.nextTokenField;
            }
            set {
                this.nextTokenField = value;
                this.RaisePropertyChanged("nextToken");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nextTokenSpecified {
            get {
                return this.nextTokenFieldSpecified;
            }
            set {
                this.nextTokenFieldSpecified = value;
                this.RaisePropertyChanged("nextTokenSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("token");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.knet.com/xsd")]
    public class SMSTokenLoginRequest : BaseLoginRequest {
        
        private string tokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("token");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.knet.com/xsd")]
    public class OTPLoginRequest : LoginRequest {
        
        private string tokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("token");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateThirdPartySession", WrapperNamespace="http://webservice.authentication.knet.com", IsWrapped=true)]
    public class validateThirdPartySessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.knet.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.knet.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.knet.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string functionCode;
        
        public validateThirdPartySessionRequest() {
        }
        
        public validateThirdPartySessionRequest(string sessionId, string language, string functionCode) {
            this.sessionId = sessionId;
            this.language = language;
            this.functionCode = functionCode;
        }
    }
}
