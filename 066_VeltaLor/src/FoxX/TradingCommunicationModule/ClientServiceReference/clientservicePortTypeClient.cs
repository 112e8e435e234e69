namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class clientservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<clientservicePortType>, clientservicePortType {
        
        public clientservicePortTypeClient() {
        }
        
        public clientservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public clientservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public clientservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public clientservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRegionsResponse clientservicePortType.getRegions(getRegionsRequest request) {
            return base.Channel.getRegions(request);
        }
        
        public ClientRegionResponse getRegions(ClientRegionRequest request) {
            getRegionsRequest inValue = new getRegionsRequest();
            inValue.request = request;
            getRegionsResponse retVal = ((clientservicePortType)(this)).getRegions(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchClientsResponse clientservicePortType.searchClients(searchClientsRequest request) {
            return base.Channel.searchClients(request);
        }
        
        public ClientSearchResponse searchClients(ClientSearchRequest request) {
            searchClientsRequest inValue = new searchClientsRequest();
            inValue.request = request;
            searchClientsResponse retVal = ((clientservicePortType)(this)).searchClients(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getclientDocumetResponse clientservicePortType.getclientDocumet(getclientDocumetRequest request) {
            return base.Channel.getclientDocumet(request);
        }
        
        public ClientDocumentResponse getclientDocumet(ClientDocumentRequest request) {
            getclientDocumetRequest inValue = new getclientDocumetRequest();
            inValue.request = request;
            getclientDocumetResponse retVal = ((clientservicePortType)(this)).getclientDocumet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        transferTransactionResponse clientservicePortType.transferTransaction(transferTransactionRequest1 request) {
            return base.Channel.transferTransaction(request);
        }
        
        public BaseResponse transferTransaction(TransferTransactionRequest request) {
            transferTransactionRequest1 inValue = new transferTransactionRequest1();
            inValue.request = request;
            transferTransactionResponse retVal = ((clientservicePortType)(this)).transferTransaction(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAccountBalanceResponse clientservicePortType.getAccountBalance(getAccountBalanceRequest request) {
            return base.Channel.getAccountBalance(request);
        }
        
        public AccountBalanceResponse getAccountBalance(AccountBalanceRequest request) {
            getAccountBalanceRequest inValue = new getAccountBalanceRequest();
            inValue.request = request;
            getAccountBalanceResponse retVal = ((clientservicePortType)(this)).getAccountBalance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getFeedbackTemplatesResponse clientservicePortType.getFeedbackTemplates(getFeedbackTemplatesRequest request) {
            return base.Channel.getFeedbackTemplates(request);
        }
        
        public FeedbackTemplatesResponse getFeedbackTemplates(BaseRequest request) {
            getFeedbackTemplatesRequest inValue = new getFeedbackTemplatesRequest();
            inValue.request = request;
            getFeedbackTemplatesResponse retVal = ((clientservicePortType)(this)).getFeedbackTemplates(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientInformationResponse clientservicePortType.getClientInformation(getClientInformationRequest request) {
            return base.Channel.getClientInformation(request);
        }
        
        public ClientInformationResponse getClientInformation(ClientInformationRequest request) {
            getClientInformationRequest inValue = new getClientInformationRequest();
            inValue.request = request;
            getClientInformationResponse retVal = ((clientservicePortType)(this)).getClientInformation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateClientInformationResponse clientservicePortType.updateClientInformation(updateClientInformationRequest1 request) {
            return base.Channel.updateClientInformation(request);
        }
        
        public BaseResponse updateClientInformation(UpdateClientInformationRequest request) {
            updateClientInformationRequest1 inValue = new updateClientInformationRequest1();
            inValue.request = request;
            updateClientInformationResponse retVal = ((clientservicePortType)(this)).updateClientInformation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCountriesResponse clientservicePortType.getCountries(getCountriesRequest request) {
            return base.Channel.getCountries(request);
        }
        
        public ClientCountryResponse getCountries(BaseRequest request) {
            getCountriesRequest inValue = new getCountriesRequest();
            inValue.request = request;
            getCountriesResponse retVal = ((clientservicePortType)(this)).getCountries(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientsDetailsResponse clientservicePortType.getClientsDetails(getClientsDetailsRequest request) {
            return base.Channel.getClientsDetails(request);
        }
        
        public ClientDetailsResponse getClientsDetails(ClientRequest request) {
            getClientsDetailsRequest inValue = new getClientsDetailsRequest();
            inValue.request = request;
            getClientsDetailsResponse retVal = ((clientservicePortType)(this)).getClientsDetails(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLinkedCachAccountResponse clientservicePortType.getLinkedCachAccount(getLinkedCachAccountRequest request) {
            return base.Channel.getLinkedCachAccount(request);
        }
        
        public CoreCashAccountResponse getLinkedCachAccount(CoreCashAccountRequest request) {
            getLinkedCachAccountRequest inValue = new getLinkedCachAccountRequest();
            inValue.request = request;
            getLinkedCachAccountResponse retVal = ((clientservicePortType)(this)).getLinkedCachAccount(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        submitFeedBackResponse clientservicePortType.submitFeedBack(submitFeedBackRequest1 request) {
            return base.Channel.submitFeedBack(request);
        }
        
        public BaseResponse submitFeedBack(SubmitFeedBackRequest request) {
            submitFeedBackRequest1 inValue = new submitFeedBackRequest1();
            inValue.request = request;
            submitFeedBackResponse retVal = ((clientservicePortType)(this)).submitFeedBack(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientIDsResponse clientservicePortType.getClientIDs(getClientIDsRequest request) {
            return base.Channel.getClientIDs(request);
        }
        
        public ClientSearchResponse getClientIDs(GetInstitutionalOwnerClientsRequest request) {
            getClientIDsRequest inValue = new getClientIDsRequest();
            inValue.request = request;
            getClientIDsResponse retVal = ((clientservicePortType)(this)).getClientIDs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCitiesResponse clientservicePortType.getCities(getCitiesRequest request) {
            return base.Channel.getCities(request);
        }
        
        public ClientCityResponse getCities(ClientCityRequest request) {
            getCitiesRequest inValue = new getCitiesRequest();
            inValue.request = request;
            getCitiesResponse retVal = ((clientservicePortType)(this)).getCities(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addClientDocumetResponse clientservicePortType.addClientDocumet(addClientDocumetRequest request) {
            return base.Channel.addClientDocumet(request);
        }
        
        public BaseResponse addClientDocumet(DocumentRequest request) {
            addClientDocumetRequest inValue = new addClientDocumetRequest();
            inValue.request = request;
            addClientDocumetResponse retVal = ((clientservicePortType)(this)).addClientDocumet(inValue);
            return retVal.@return;
        }
    }
}
