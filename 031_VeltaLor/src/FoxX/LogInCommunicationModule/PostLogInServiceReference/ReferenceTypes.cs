// The post-authentication service's reference types that the other files of this reference use: its
// data contracts (XmlSerializer form) and the message contracts of postauthenticationservicePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(ChangePasswordRequest))]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    
    [System.SerializableAttribute()]
    [XmlType(Namespace="http://model.authentication.brokerhub.example/xsd")]
    public partial class ChangePasswordModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string newPassword { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string oldPassword { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="logout", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class logoutRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;
        
        public logoutRequest() {
        }
        
        public logoutRequest(BaseRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="logoutResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class logoutResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public logoutResponse() {
        }
        
        public logoutResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changePassword", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class changePasswordRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ChangePasswordRequest request;
        
        public changePasswordRequest1() {
        }
        
        public changePasswordRequest1(ChangePasswordRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changePasswordResponse", WrapperNamespace="http://webservice.authentication.vendorhost.example", IsWrapped=true)]
    public partial class changePasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.authentication.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public changePasswordResponse() {
        }
        
        public changePasswordResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
}
