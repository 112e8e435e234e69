namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class authenticationservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<authenticationservicePortType>, authenticationservicePortType {
        
        public authenticationservicePortTypeClient() {
        }
        
        public authenticationservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public authenticationservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public authenticationservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public authenticationservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RSALoginResponse authenticationservicePortType.RSALogin(RSALoginRequest1 request) {
            return base.Channel.RSALogin(request);
        }
        
        public LoginResponse RSALogin(RSALoginRequest request) {
            RSALoginRequest1 inValue = new RSALoginRequest1();
            inValue.request = request;
            RSALoginResponse retVal = ((authenticationservicePortType)(this)).RSALogin(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RSAUserInfoResponse1 authenticationservicePortType.RSAUserInfo(RSAUserInfoRequest request) {
            return base.Channel.RSAUserInfo(request);
        }
        
        public RSAUserInfoResponse RSAUserInfo(CheckRSAUserRequest request) {
            RSAUserInfoRequest inValue = new RSAUserInfoRequest();
            inValue.request = request;
            RSAUserInfoResponse1 retVal = ((authenticationservicePortType)(this)).RSAUserInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateThirdPartySessionResponse authenticationservicePortType.validateThirdPartySession(validateThirdPartySessionRequest request) {
            return base.Channel.validateThirdPartySession(request);
        }
        
        public ValidateSessionThirdPartyResponse validateThirdPartySession(string sessionId, string language, string functionCode) {
            validateThirdPartySessionRequest inValue = new validateThirdPartySessionRequest();
            inValue.sessionId = sessionId;
            inValue.language = language;
            inValue.functionCode = functionCode;
            validateThirdPartySessionResponse retVal = ((authenticationservicePortType)(this)).validateThirdPartySession(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        interChannelLoginResponse authenticationservicePortType.interChannelLogin(interChannelLoginRequest1 request) {
            return base.Channel.interChannelLogin(request);
        }
        
        public LoginResponse interChannelLogin(InterChannelLoginRequest request) {
            interChannelLoginRequest1 inValue = new interChannelLoginRequest1();
            inValue.request = request;
            interChannelLoginResponse retVal = ((authenticationservicePortType)(this)).interChannelLogin(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        smsTokenLoginResponse authenticationservicePortType.smsTokenLogin(smsTokenLoginRequest1 request) {
            return base.Channel.smsTokenLogin(request);
        }
        
        public LoginResponse smsTokenLogin(SMSTokenLoginRequest request) {
            smsTokenLoginRequest1 inValue = new smsTokenLoginRequest1();
            inValue.request = request;
            smsTokenLoginResponse retVal = ((authenticationservicePortType)(this)).smsTokenLogin(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginResponse1 authenticationservicePortType.login(loginRequest1 request) {
            return base.Channel.login(request);
        }
        
        public LoginResponse login(LoginRequest request) {
            loginRequest1 inValue = new loginRequest1();
            inValue.request = request;
            loginResponse1 retVal = ((authenticationservicePortType)(this)).login(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLoginSetupInformationResponse authenticationservicePortType.getLoginSetupInformation(getLoginSetupInformationRequest request) {
            return base.Channel.getLoginSetupInformation(request);
        }
        
        public SystemValuesResponse getLoginSetupInformation(loginSetupInformationRequest request) {
            getLoginSetupInformationRequest inValue = new getLoginSetupInformationRequest();
            inValue.request = request;
            getLoginSetupInformationResponse retVal = ((authenticationservicePortType)(this)).getLoginSetupInformation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OTPLoginResponse1 authenticationservicePortType.OTPLogin(OTPLoginRequest1 request) {
            return base.Channel.OTPLogin(request);
        }
        
        public OTPLoginResponse OTPLogin(OTPLoginRequest request) {
            OTPLoginRequest1 inValue = new OTPLoginRequest1();
            inValue.request = request;
            OTPLoginResponse1 retVal = ((authenticationservicePortType)(this)).OTPLogin(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        forgetPasswordResponse authenticationservicePortType.forgetPassword(forgetPasswordRequest1 request) {
            return base.Channel.forgetPassword(request);
        }
        
        public BaseResponse forgetPassword(ForgetPasswordRequest request) {
            forgetPasswordRequest1 inValue = new forgetPasswordRequest1();
            inValue.request = request;
            forgetPasswordResponse retVal = ((authenticationservicePortType)(this)).forgetPassword(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateRSATokenResponse authenticationservicePortType.validateRSAToken(validateRSATokenRequest request) {
            return base.Channel.validateRSAToken(request);
        }
        
        public BaseResponse validateRSAToken(RSAValidationRequest request) {
            validateRSATokenRequest inValue = new validateRSATokenRequest();
            inValue.request = request;
            validateRSATokenResponse retVal = ((authenticationservicePortType)(this)).validateRSAToken(inValue);
            return retVal.@return;
        }
    }
}

namespace VeltaLor.FoxX.LogInCommunicationModule.BroadCastServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.broadcast.knet.com/xsd")]
    public class SendBroadcastSeenRequest : BaseRequest {
        
        private string messageIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
                this.RaisePropertyChanged("messageId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.broadcast.knet.com/xsd")]
    public class BroadCastMessagesResponse : BaseResponse {
        
        private BroadCastMessageModel[] broadCastMessageModelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("broadCastMessageModels", IsNullable=true, Order=0)]
        public BroadCastMessageModel[] broadCastMessageModels {
            get {
                return this.broadCastMessageModelsField;
            }
            set {
                this.broadCastMessageModelsField = value;
                this.RaisePropertyChanged("broadCastMessageModels");
            }
        }
    }
}

namespace VeltaLor.FoxX.LogInCommunicationModule.BroadCastServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class broadCastServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<broadCastServicePortType>, broadCastServicePortType {
        
        public broadCastServicePortTypeClient() {
        }
        
        public broadCastServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public broadCastServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public broadCastServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public broadCastServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendBroadcastSeenResponse broadCastServicePortType.sendBroadcastSeen(sendBroadcastSeenRequest1 request) {
            return base.Channel.sendBroadcastSeen(request);
        }
        
        public BaseResponse sendBroadcastSeen(SendBroadcastSeenRequest request) {
            sendBroadcastSeenRequest1 inValue = new sendBroadcastSeenRequest1();
            inValue.request = request;
            sendBroadcastSeenResponse retVal = ((broadCastServicePortType)(this)).sendBroadcastSeen(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBroadCastMessagesResponse broadCastServicePortType.getBroadCastMessages(getBroadCastMessagesRequest request) {
            return base.Channel.getBroadCastMessages(request);
        }
        
        public BroadCastMessagesResponse getBroadCastMessages(BaseRequest request) {
            getBroadCastMessagesRequest inValue = new getBroadCastMessagesRequest();
            inValue.request = request;
            getBroadCastMessagesResponse retVal = ((broadCastServicePortType)(this)).getBroadCastMessages(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBroadcastDocumetResponse broadCastServicePortType.getBroadcastDocumet(getBroadcastDocumetRequest request) {
            return base.Channel.getBroadcastDocumet(request);
        }
        
        public void getBroadcastDocumet() {
            getBroadcastDocumetRequest inValue = new getBroadcastDocumetRequest();
            getBroadcastDocumetResponse retVal = ((broadCastServicePortType)(this)).getBroadcastDocumet(inValue);
        }
    }
}
