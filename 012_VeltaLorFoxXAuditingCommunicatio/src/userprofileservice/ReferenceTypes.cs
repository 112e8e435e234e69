// The user profile service's reference types that its client and the auditing connector use: the data
// contracts (XmlSerializer form), the SQLException fault and the message contracts of userprofileservicePortType.
namespace VeltaLor.FoxX.AuditingCommunication.userprofileservice {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.base.knet.com/xsd")]
    public partial class BaseRequest {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string language { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string sessionID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.base.knet.com/xsd")]
    public partial class BaseResponse {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string replyCode { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string replyMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class ActivityLogRequest : BaseRequest {
        
        [XmlElement(IsNullable=true, Order=0)]
        public string activityIndicator { get; set; }
        
        [XmlElement(IsNullable=true, Order=1)]
        public string api { get; set; }
        
        [XmlElement(IsNullable=true, Order=2)]
        public string apiParameter1 { get; set; }
        
        [XmlElement(IsNullable=true, Order=3)]
        public string businessFunctionName { get; set; }
        
        [XmlElement(IsNullable=true, Order=4)]
        public string operationIndicator { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class SetUserWorkSpaceRequest : BaseRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class UserWorkSpaceRequest : BaseRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class WatchListRequest : BaseRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class DeleteWatchListRequest : BaseRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class UserWorkspaceResponse : BaseResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://model.userprofile.knet.com/xsd")]
    public partial class WatchListResponse : BaseResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://webservice.userprofile.knet.com/xsd")]
    public partial class SQLException : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUserWorkSpace", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class setUserWorkSpaceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public SetUserWorkSpaceRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class setUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWatchLists", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class getUserWatchListsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWatchListsResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class getUserWatchListsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public WatchListResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyWatchList", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class modifyWatchListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public WatchListRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyWatchListResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class modifyWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWorkSpace", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class getUserWorkSpaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public UserWorkSpaceRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class getUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public UserWorkspaceResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteWatchList", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class deleteWatchListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public DeleteWatchListRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteWatchListResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class deleteWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addWatchList", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class addWatchListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public WatchListRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addWatchListResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class addWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientActivityLog", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class addClientActivityLogRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public ActivityLogRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientActivityLogResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class addClientActivityLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteUserWorkSpace", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class deleteUserWorkSpaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public UserWorkSpaceRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.knet.com", IsWrapped=true)]
    public partial class deleteUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.knet.com", Order=0)]
        [XmlElement(IsNullable=true)]
        public BaseResponse @return;
    }
}
