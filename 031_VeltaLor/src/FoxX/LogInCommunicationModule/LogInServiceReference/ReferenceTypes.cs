// The authentication service's reference types that the other files of this reference use: its data
// contracts (XmlSerializer form) and the message contracts of authenticationservicePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(LoginResponse))]
    [XmlInclude(typeof(SystemValuesResponse))]
    [XmlInclude(typeof(ValidateSessionThirdPartyResponse))]
    [XmlInclude(typeof(RSAUserInfoResponse))]
    [XmlType(Namespace="http://model.brokerhub.example/xsd")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(LoginRequest))]
    [XmlInclude(typeof(RSAValidationRequest))]
    [XmlInclude(typeof(SMSTokenLoginRequest))]
    [XmlInclude(typeof(InterChannelLoginRequest))]
    [XmlInclude(typeof(CheckRSAUserRequest))]
    [XmlInclude(typeof(ForgetPasswordRequest))]
    [XmlInclude(typeof(loginSetupInformationRequest))]
    [XmlType(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public partial class BaseLoginRequest : System.ComponentModel.INotifyPropertyChanged {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string channelID { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string language { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string loginID { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string symmetricKey { get; set; }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public partial class InterChannelLoginRequest : BaseLoginRequest {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string token { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public partial class CheckRSAUserRequest : BaseLoginRequest {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public partial class loginSetupInformationRequest : BaseLoginRequest {
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public partial class ForgetPasswordRequest : BaseLoginRequest {
        
        [XmlElement(IsNullable=true, Order=0)]
        public ForgetPasswordModel forgetPasswordModel { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class ForgetPasswordModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string channelID { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string loginID { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string symmetricKey { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class AMQConfigurationModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string ip { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string port { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string protocol { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class ActionModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string actionID { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class FunctionCodeModel {
        
        [XmlElement("actions", IsNullable=true, Order=0)]
        public ActionModel[] actions { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string arabicName { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string dll { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string functionCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string latinName { get; set; }
        
        [XmlElement(IsNullable=true, Order=5)]
        public string masterFucntionCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=6)]
        public string sequence { get; set; }
        
        [XmlElement(IsNullable=true, Order=7)]
        public string webPageLink { get; set; }
    }
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class ServiceModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string marketID { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string serviceArabicName { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string serviceID { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string serviceLatineName { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string serviceType { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RSALogin", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class RSALoginRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RSALoginRequest request;
        
        public RSALoginRequest1() {
        }
        
        public RSALoginRequest1(RSALoginRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RSALoginResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class RSALoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginResponse @return;
        
        public RSALoginResponse() {
        }
        
        public RSALoginResponse(LoginResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RSAUserInfo", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class RSAUserInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CheckRSAUserRequest request;
        
        public RSAUserInfoRequest() {
        }
        
        public RSAUserInfoRequest(CheckRSAUserRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RSAUserInfoResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class RSAUserInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RSAUserInfoResponse @return;
        
        public RSAUserInfoResponse1() {
        }
        
        public RSAUserInfoResponse1(RSAUserInfoResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="interChannelLogin", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class interChannelLoginRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterChannelLoginRequest request;
        
        public interChannelLoginRequest1() {
        }
        
        public interChannelLoginRequest1(InterChannelLoginRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="interChannelLoginResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class interChannelLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginResponse @return;
        
        public interChannelLoginResponse() {
        }
        
        public interChannelLoginResponse(LoginResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="smsTokenLogin", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class smsTokenLoginRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SMSTokenLoginRequest request;
        
        public smsTokenLoginRequest1() {
        }
        
        public smsTokenLoginRequest1(SMSTokenLoginRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="smsTokenLoginResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class smsTokenLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginResponse @return;
        
        public smsTokenLoginResponse() {
        }
        
        public smsTokenLoginResponse(LoginResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="login", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class loginRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginRequest request;
        
        public loginRequest1() {
        }
        
        public loginRequest1(LoginRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="loginResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class loginResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginResponse @return;
        
        public loginResponse1() {
        }
        
        public loginResponse1(LoginResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getLoginSetupInformation", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class getLoginSetupInformationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public loginSetupInformationRequest request;
        
        public getLoginSetupInformationRequest() {
        }
        
        public getLoginSetupInformationRequest(loginSetupInformationRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getLoginSetupInformationResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class getLoginSetupInformationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SystemValuesResponse @return;
        
        public getLoginSetupInformationResponse() {
        }
        
        public getLoginSetupInformationResponse(SystemValuesResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OTPLogin", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class OTPLoginRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OTPLoginRequest request;
        
        public OTPLoginRequest1() {
        }
        
        public OTPLoginRequest1(OTPLoginRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OTPLoginResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class OTPLoginResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OTPLoginResponse @return;
        
        public OTPLoginResponse1() {
        }
        
        public OTPLoginResponse1(OTPLoginResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forgetPassword", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class forgetPasswordRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ForgetPasswordRequest request;
        
        public forgetPasswordRequest1() {
        }
        
        public forgetPasswordRequest1(ForgetPasswordRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forgetPasswordResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class forgetPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public forgetPasswordResponse() {
        }
        
        public forgetPasswordResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateRSAToken", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class validateRSATokenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RSAValidationRequest request;
        
        public validateRSATokenRequest() {
        }
        
        public validateRSATokenRequest(RSAValidationRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateRSATokenResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class validateRSATokenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public validateRSATokenResponse() {
        }
        
        public validateRSATokenResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateThirdPartySessionResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class validateThirdPartySessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ValidateSessionThirdPartyResponse @return;
        
        public validateThirdPartySessionResponse() {
        }
        
        public validateThirdPartySessionResponse(ValidateSessionThirdPartyResponse @return) {
            this.@return = @return;
        }
    }
}
