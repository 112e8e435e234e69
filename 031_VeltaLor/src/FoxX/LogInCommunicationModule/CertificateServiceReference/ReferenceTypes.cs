// The server certificate service's reference types that its connector uses: the message contracts
// and the client of ServerCertificatePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.CertificateServiceReference {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerCertificate", WrapperNamespace="http://webservices.security.vendorhost.example", IsWrapped=true)]
    public partial class getServerCertificateRequest {
        
        public getServerCertificateRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerCertificateResponse", WrapperNamespace="http://webservices.security.vendorhost.example", IsWrapped=true)]
    public partial class getServerCertificateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.security.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public getServerCertificateResponse() {
        }
        
        public getServerCertificateResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServerCertificatePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<ServerCertificatePortType>, ServerCertificatePortType {
        
        public ServerCertificatePortTypeClient() {
        }
        
        public ServerCertificatePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServerCertificatePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getServerCertificateResponse ServerCertificatePortType.getServerCertificate(getServerCertificateRequest request) {
            return base.Channel.getServerCertificate(request);
        }
        
        public string getServerCertificate() {
            getServerCertificateRequest inValue = new getServerCertificateRequest();
            getServerCertificateResponse retVal = ((ServerCertificatePortType)(this)).getServerCertificate(inValue);
            return retVal.@return;
        }
    }
}
