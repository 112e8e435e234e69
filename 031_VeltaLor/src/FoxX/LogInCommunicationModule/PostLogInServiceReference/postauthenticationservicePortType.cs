using System.ServiceModel;
using System.CodeDom.Compiler;
namespace VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.authentication.vendorhost.example", ConfigurationName="PostLogInServiceReference.postauthenticationservicePortType")]
    public interface postauthenticationservicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:logout", ReplyAction="urn:logoutResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        logoutResponse logout(logoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:changePassword", ReplyAction="urn:changePasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        changePasswordResponse changePassword(changePasswordRequest1 request);
    }
}
