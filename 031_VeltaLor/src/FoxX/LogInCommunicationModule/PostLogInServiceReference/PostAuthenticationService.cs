namespace VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public class ChangePasswordRequest : BaseRequest {
        
        private ChangePasswordModel changePasswordModelField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ChangePasswordModel changePasswordModel {
            get {
                return this.changePasswordModelField;
            }
            set {
                this.changePasswordModelField = value;
                this.RaisePropertyChanged("changePasswordModel");
            }
        }
    }
}

namespace VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class postauthenticationservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType>, VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType {
        public postauthenticationservicePortTypeClient() {
        }
        
        public postauthenticationservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public postauthenticationservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public postauthenticationservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public postauthenticationservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.logoutResponse VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType.logout(VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.logoutRequest request) {
            return base.Channel.logout(request);
        }
        
        public BaseResponse logout(BaseRequest request) {
            VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.logoutRequest inValue = new VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.logoutRequest();
            inValue.request = request;
            VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.logoutResponse retVal = ((VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType)(this)).logout(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.changePasswordResponse VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType.changePassword(VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.changePasswordRequest1 request) {
            return base.Channel.changePassword(request);
        }
        
        public BaseResponse changePassword(VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.ChangePasswordRequest request) {
            VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.changePasswordRequest1 inValue = new VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.changePasswordRequest1();
            inValue.request = request;
            VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.changePasswordResponse retVal = ((VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.postauthenticationservicePortType)(this)).changePassword(inValue);
            return retVal.@return;
        }
    }
}
