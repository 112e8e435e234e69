using System.ServiceModel;
using System.CodeDom.Compiler;
namespace VeltaLor.FoxX.LogInCommunicationModule.BroadCastServiceReference
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.broadcast.vendorhost.example", ConfigurationName="BroadCastServiceReference.broadCastServicePortType")]
    public interface broadCastServicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendBroadcastSeen", ReplyAction="urn:sendBroadcastSeenResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        sendBroadcastSeenResponse sendBroadcastSeen(sendBroadcastSeenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBroadCastMessages", ReplyAction="urn:getBroadCastMessagesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getBroadCastMessagesResponse getBroadCastMessages(getBroadCastMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBroadcastDocumet", ReplyAction="urn:getBroadcastDocumetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getBroadcastDocumetResponse getBroadcastDocumet(getBroadcastDocumetRequest request);
    }
}
