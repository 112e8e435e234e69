using System.ServiceModel;
using System.CodeDom.Compiler;

namespace VeltaLor.FoxX.LogInCommunicationModule.CertificateServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.security.vendorhost.example", ConfigurationName="CertificateServiceReference.ServerCertificatePortType")]
    public interface ServerCertificatePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getServerCertificate", ReplyAction="urn:getServerCertificateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getServerCertificateResponse getServerCertificate(getServerCertificateRequest request);
    }
}
