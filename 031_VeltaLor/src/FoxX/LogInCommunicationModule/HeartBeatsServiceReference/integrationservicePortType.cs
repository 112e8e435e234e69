using System.ServiceModel;
using System.CodeDom.Compiler;

namespace VeltaLor.FoxX.LogInCommunicationModule.HeartBeatsServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.integration.vendorhost.example", ConfigurationName="HeartBeatsServiceReference.integrationservicePortType")]
    public interface integrationservicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateLastActivity", ReplyAction="urn:updateLastActivityResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        updateLastActivityResponse updateLastActivity(updateLastActivityRequest request);
    }
}
