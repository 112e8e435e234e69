namespace VeltaLor.FoxX.WatchListPersistenceServiceConnector.UserProfileService
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using VeltaLor.Infrastructure.Security;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    public class userprofileservicePortTypeClient : ClientBaseExt<userprofileservicePortType>, userprofileservicePortType
    {
        public userprofileservicePortTypeClient()
        {
        }
    
        public userprofileservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
    
        public userprofileservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
    
        public userprofileservicePortTypeClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
    
        public userprofileservicePortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        setUserWorkSpaceResponse userprofileservicePortType.setUserWorkSpace(setUserWorkSpaceRequest1 request)
        {
            return base.Channel.setUserWorkSpace(request);
        }
        
        public BaseResponse setUserWorkSpace(SetUserWorkSpaceRequest request)
        {
            setUserWorkSpaceRequest1 inValue = new setUserWorkSpaceRequest1();
            inValue.request = request;
            setUserWorkSpaceResponse retVal = ((userprofileservicePortType)(this)).setUserWorkSpace(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getUserWatchListsResponse userprofileservicePortType.getUserWatchLists(getUserWatchListsRequest request)
        {
            return base.Channel.getUserWatchLists(request);
        }
        
        public WatchListResponse getUserWatchLists(BaseRequest request)
        {
            getUserWatchListsRequest inValue = new getUserWatchListsRequest();
            inValue.request = request;
            getUserWatchListsResponse retVal = ((userprofileservicePortType)(this)).getUserWatchLists(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        modifyWatchListResponse userprofileservicePortType.modifyWatchList(modifyWatchListRequest request)
        {
            return base.Channel.modifyWatchList(request);
        }
        
        public BaseResponse modifyWatchList(WatchListRequest request)
        {
            modifyWatchListRequest inValue = new modifyWatchListRequest();
            inValue.request = request;
            modifyWatchListResponse retVal = ((userprofileservicePortType)(this)).modifyWatchList(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getUserWorkSpaceResponse userprofileservicePortType.getUserWorkSpace(getUserWorkSpaceRequest request)
        {
            return base.Channel.getUserWorkSpace(request);
        }
        
        public UserWorkspaceResponse getUserWorkSpace(UserWorkSpaceRequest request)
        {
            getUserWorkSpaceRequest inValue = new getUserWorkSpaceRequest();
            inValue.request = request;
            getUserWorkSpaceResponse retVal = ((userprofileservicePortType)(this)).getUserWorkSpace(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        deleteWatchListResponse userprofileservicePortType.deleteWatchList(deleteWatchListRequest1 request)
        {
            return base.Channel.deleteWatchList(request);
        }
        
        public BaseResponse deleteWatchList(DeleteWatchListRequest request)
        {
            deleteWatchListRequest1 inValue = new deleteWatchListRequest1();
            inValue.request = request;
            deleteWatchListResponse retVal = ((userprofileservicePortType)(this)).deleteWatchList(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        addWatchListResponse userprofileservicePortType.addWatchList(addWatchListRequest request)
        {
            return base.Channel.addWatchList(request);
        }
        
        public BaseResponse addWatchList(WatchListRequest request)
        {
            addWatchListRequest inValue = new addWatchListRequest();
            inValue.request = request;
            addWatchListResponse retVal = ((userprofileservicePortType)(this)).addWatchList(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        addClientActivityLogResponse userprofileservicePortType.addClientActivityLog(addClientActivityLogRequest request)
        {
            return base.Channel.addClientActivityLog(request);
        }
        
        public BaseResponse addClientActivityLog(ActivityLogRequest request)
        {
            addClientActivityLogRequest inValue = new addClientActivityLogRequest();
            inValue.request = request;
            addClientActivityLogResponse retVal = ((userprofileservicePortType)(this)).addClientActivityLog(inValue);
            return retVal.@return;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        deleteUserWorkSpaceResponse userprofileservicePortType.deleteUserWorkSpace(deleteUserWorkSpaceRequest request)
        {
            return base.Channel.deleteUserWorkSpace(request);
        }
        
        public BaseResponse deleteUserWorkSpace(UserWorkSpaceRequest request)
        {
            deleteUserWorkSpaceRequest inValue = new deleteUserWorkSpaceRequest();
            inValue.request = request;
            deleteUserWorkSpaceResponse retVal = ((userprofileservicePortType)(this)).deleteUserWorkSpace(inValue);
            return retVal.@return;
        }
    }
}
