namespace VeltaLor.FoxX.AuditingCommunication.userprofileservice
{
    
    
    /// <summary>
    ///     Client Interface to Userprofileservice
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()] [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class userprofileservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<userprofileservicePortType>, userprofileservicePortType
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

        public userprofileservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public userprofileservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        /// <summary>
        ///     WS-Call to setUserWorkSpace
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to getUserWatchLists
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to modifyWatchList
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to getUserWorkSpace
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to deleteWatchList
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to addWatchList
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to addClientActivityLog
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
        
        /// <summary>
        ///     WS-Call to deleteUserWorkSpace
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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
