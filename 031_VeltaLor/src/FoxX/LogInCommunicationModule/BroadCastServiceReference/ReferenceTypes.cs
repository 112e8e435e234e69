// The broadcast service's reference types that the other files of this reference use: its data
// contracts (XmlSerializer form) and the message contracts of broadCastServicePortType.
namespace VeltaLor.FoxX.LogInCommunicationModule.BroadCastServiceReference {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlInclude(typeof(SendBroadcastSeenRequest))]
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
    [XmlInclude(typeof(BroadCastMessagesResponse))]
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
    [XmlType(Namespace="http://model.broadcast.brokerhub.example/xsd")]
    public partial class BroadCastMessageModel {
        
        [XmlElement(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> expirationDate { get; set; }
        
        [XmlElement(Order=1)]
        public bool hasAttachement { get; set; }
        
        [XmlElement(Order=2)]
        public bool individual { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string messageId { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string messageTextArabic { get; set; }
        
        [XmlElement(IsNullable=true, Order=5)]
        public string messageTextEnglish { get; set; }
        
        [XmlElement(IsNullable=true, Order=6)]
        public string url { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendBroadcastSeen", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class sendBroadcastSeenRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.broadcast.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SendBroadcastSeenRequest request;
        
        public sendBroadcastSeenRequest1() {
        }
        
        public sendBroadcastSeenRequest1(SendBroadcastSeenRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendBroadcastSeenResponse", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class sendBroadcastSeenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.broadcast.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public sendBroadcastSeenResponse() {
        }
        
        public sendBroadcastSeenResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBroadCastMessages", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class getBroadCastMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.broadcast.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;
        
        public getBroadCastMessagesRequest() {
        }
        
        public getBroadCastMessagesRequest(BaseRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBroadCastMessagesResponse", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class getBroadCastMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.broadcast.vendorhost.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BroadCastMessagesResponse @return;
        
        public getBroadCastMessagesResponse() {
        }
        
        public getBroadCastMessagesResponse(BroadCastMessagesResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBroadcastDocumet", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class getBroadcastDocumetRequest {
        
        public getBroadcastDocumetRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBroadcastDocumetResponse", WrapperNamespace="http://webservice.broadcast.vendorhost.example", IsWrapped=true)]
    public partial class getBroadcastDocumetResponse {
        
        public getBroadcastDocumetResponse() {
        }
    }
}
