namespace VeltaLor.FoxX.AuditingCommunication.userprofileservice
{
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Interface to Userprofileservice
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.userprofile.knet.com", ConfigurationName="userprofileservice.userprofileservicePortType")]
    public interface userprofileservicePortType
    {

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:setUserWorkSpace", ReplyAction="urn:setUserWorkSpaceResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        setUserWorkSpaceResponse setUserWorkSpace(setUserWorkSpaceRequest1 request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getUserWatchLists", ReplyAction="urn:getUserWatchListsResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserWatchListsResponse getUserWatchLists(getUserWatchListsRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:modifyWatchList", ReplyAction="urn:modifyWatchListResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        modifyWatchListResponse modifyWatchList(modifyWatchListRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getUserWorkSpace", ReplyAction="urn:getUserWorkSpaceResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserWorkSpaceResponse getUserWorkSpace(getUserWorkSpaceRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteWatchList", ReplyAction="urn:deleteWatchListResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteWatchListResponse deleteWatchList(deleteWatchListRequest1 request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:addWatchList", ReplyAction="urn:addWatchListResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addWatchListResponse addWatchList(addWatchListRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.FaultContractAttribute(typeof(SQLException), Action="urn:addClientActivityLogSQLException", Name="SQLException")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:addClientActivityLog", ReplyAction="urn:addClientActivityLogResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addClientActivityLogResponse addClientActivityLog(addClientActivityLogRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Exception))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteUserWorkSpace", ReplyAction="urn:deleteUserWorkSpaceResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteUserWorkSpaceResponse deleteUserWorkSpace(deleteUserWorkSpaceRequest request);
    }
}
