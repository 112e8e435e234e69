// Service-reference types of the user-profile web service (generated data and message contracts).
namespace VeltaLor.FoxX.WatchListPersistenceServiceConnector.UserProfileService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.userprofile.vendor.example", ConfigurationName="UserProfileService.userprofileservicePortType")]
    public interface userprofileservicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteUserWorkSpace", ReplyAction="urn:deleteUserWorkSpaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteUserWorkSpaceResponse deleteUserWorkSpace(deleteUserWorkSpaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getUserWatchLists", ReplyAction="urn:getUserWatchListsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserWatchListsResponse getUserWatchLists(getUserWatchListsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:setUserWorkSpace", ReplyAction="urn:setUserWorkSpaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        setUserWorkSpaceResponse setUserWorkSpace(setUserWorkSpaceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getUserWorkSpace", ReplyAction="urn:getUserWorkSpaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserWorkSpaceResponse getUserWorkSpace(getUserWorkSpaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyWatchList", ReplyAction="urn:modifyWatchListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        modifyWatchListResponse modifyWatchList(modifyWatchListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteWatchList", ReplyAction="urn:deleteWatchListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteWatchListResponse deleteWatchList(deleteWatchListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:addWatchList", ReplyAction="urn:addWatchListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addWatchListResponse addWatchList(addWatchListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:addClientActivityLog", ReplyAction="urn:addClientActivityLogResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addClientActivityLogResponse addClientActivityLog(addClientActivityLogRequest request);
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WatchListRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteWatchListRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserWorkSpaceRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetUserWorkSpaceRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ActivityLogRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class BaseRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID { get; set; }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetUserWorkSpaceRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class UserWorkSpaceRequest : BaseRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class SetUserWorkSpaceRequest : UserWorkSpaceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class ActivityLogRequest : BaseRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class WatchListRequest : BaseRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public WatchList watchList { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class DeleteWatchListRequest : BaseRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string listID { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class WatchList {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int clientID { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clientIDSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string conditions { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string indexID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int marketID { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string productIDs { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string sectorID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string tradingSessionID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string watchListID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string watchListType { get; set; }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WatchListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserWorkspaceResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class BaseResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class WatchListResponse : BaseResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("watchLists", IsNullable=true, Order=0)]
        public WatchList[] watchLists { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.userprofile.vendor.example/xsd")]
    public partial class UserWorkspaceResponse : BaseResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteUserWorkSpace", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class deleteUserWorkSpaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserWorkSpaceRequest request;
        
        public deleteUserWorkSpaceRequest() {
        }
        
        public deleteUserWorkSpaceRequest(UserWorkSpaceRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class deleteUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public deleteUserWorkSpaceResponse() {
        }
        
        public deleteUserWorkSpaceResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWatchLists", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class getUserWatchListsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;
        
        public getUserWatchListsRequest() {
        }
        
        public getUserWatchListsRequest(BaseRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWatchListsResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class getUserWatchListsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WatchListResponse @return;
        
        public getUserWatchListsResponse() {
        }
        
        public getUserWatchListsResponse(WatchListResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUserWorkSpace", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class setUserWorkSpaceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SetUserWorkSpaceRequest request;
        
        public setUserWorkSpaceRequest1() {
        }
        
        public setUserWorkSpaceRequest1(SetUserWorkSpaceRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class setUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public setUserWorkSpaceResponse() {
        }
        
        public setUserWorkSpaceResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWorkSpace", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class getUserWorkSpaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserWorkSpaceRequest request;
        
        public getUserWorkSpaceRequest() {
        }
        
        public getUserWorkSpaceRequest(UserWorkSpaceRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserWorkSpaceResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class getUserWorkSpaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserWorkspaceResponse @return;
        
        public getUserWorkSpaceResponse() {
        }
        
        public getUserWorkSpaceResponse(UserWorkspaceResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyWatchList", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class modifyWatchListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WatchListRequest request;
        
        public modifyWatchListRequest() {
        }
        
        public modifyWatchListRequest(WatchListRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyWatchListResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class modifyWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public modifyWatchListResponse() {
        }
        
        public modifyWatchListResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteWatchList", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class deleteWatchListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeleteWatchListRequest request;
        
        public deleteWatchListRequest1() {
        }
        
        public deleteWatchListRequest1(DeleteWatchListRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteWatchListResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class deleteWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public deleteWatchListResponse() {
        }
        
        public deleteWatchListResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addWatchList", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class addWatchListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WatchListRequest request;
        
        public addWatchListRequest() {
        }
        
        public addWatchListRequest(WatchListRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addWatchListResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class addWatchListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public addWatchListResponse() {
        }
        
        public addWatchListResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientActivityLog", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class addClientActivityLogRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ActivityLogRequest request;
        
        public addClientActivityLogRequest() {
        }
        
        public addClientActivityLogRequest(ActivityLogRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientActivityLogResponse", WrapperNamespace="http://webservice.userprofile.vendor.example", IsWrapped=true)]
    public partial class addClientActivityLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.userprofile.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;
        
        public addClientActivityLogResponse() {
        }
        
        public addClientActivityLogResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }
}
