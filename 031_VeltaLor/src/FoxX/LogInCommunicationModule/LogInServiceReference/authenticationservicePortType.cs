using System.ServiceModel;
using System.CodeDom.Compiler;
namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.authentication.vendorhost.example", ConfigurationName="LogInServiceReference.authenticationservicePortType")]
    public interface authenticationservicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:RSALogin", ReplyAction="urn:RSALoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        RSALoginResponse RSALogin(RSALoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:RSAUserInfo", ReplyAction="urn:RSAUserInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        RSAUserInfoResponse1 RSAUserInfo(RSAUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:validateThirdPartySession", ReplyAction="urn:validateThirdPartySessionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        validateThirdPartySessionResponse validateThirdPartySession(validateThirdPartySessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interChannelLogin", ReplyAction="urn:interChannelLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        interChannelLoginResponse interChannelLogin(interChannelLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:smsTokenLogin", ReplyAction="urn:smsTokenLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        smsTokenLoginResponse smsTokenLogin(smsTokenLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:login", ReplyAction="urn:loginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        loginResponse1 login(loginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getLoginSetupInformation", ReplyAction="urn:getLoginSetupInformationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getLoginSetupInformationResponse getLoginSetupInformation(getLoginSetupInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:OTPLogin", ReplyAction="urn:OTPLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        OTPLoginResponse1 OTPLogin(OTPLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:forgetPassword", ReplyAction="urn:forgetPasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        forgetPasswordResponse forgetPassword(forgetPasswordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:validateRSAToken", ReplyAction="urn:validateRSATokenResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(BaseLoginRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        validateRSATokenResponse validateRSAToken(validateRSATokenRequest request);
    }
}
