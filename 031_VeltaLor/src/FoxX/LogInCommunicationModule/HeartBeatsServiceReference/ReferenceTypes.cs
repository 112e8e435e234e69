// The integration service's reference types that its connector uses: the request data contract
// (XmlSerializer form), the message contracts and the client of integrationservicePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.HeartBeatsServiceReference {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.brokerhub.example/xsd")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateLastActivity", WrapperNamespace="http://webservice.integration.vendorhost.example", IsWrapped=true)]
    public partial class updateLastActivityRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.integration.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;
        
        public updateLastActivityRequest() {
        }
        
        public updateLastActivityRequest(BaseRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateLastActivityResponse", WrapperNamespace="http://webservice.integration.vendorhost.example", IsWrapped=true)]
    public partial class updateLastActivityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.integration.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public updateLastActivityResponse() {
        }
        
        public updateLastActivityResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class integrationservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<integrationservicePortType>, integrationservicePortType {
        
        public integrationservicePortTypeClient() {
        }
        
        public integrationservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public integrationservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLastActivityResponse integrationservicePortType.updateLastActivity(updateLastActivityRequest request) {
            return base.Channel.updateLastActivity(request);
        }
        
        public string updateLastActivity(BaseRequest request) {
            updateLastActivityRequest inValue = new updateLastActivityRequest();
            inValue.request = request;
            updateLastActivityResponse retVal = ((integrationservicePortType)(this)).updateLastActivity(inValue);
            return retVal.@return;
        }
    }
}
