namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegions", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getRegionsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientRegionRequest request;

        public getRegionsRequest() {
        }

        public getRegionsRequest(ClientRegionRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegionsResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getRegionsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientRegionResponse @return;

        public getRegionsResponse() {
        }

        public getRegionsResponse(ClientRegionResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchClients", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class searchClientsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientSearchRequest request;

        public searchClientsRequest() {
        }

        public searchClientsRequest(ClientSearchRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchClientsResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class searchClientsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientSearchResponse @return;

        public searchClientsResponse() {
        }

        public searchClientsResponse(ClientSearchResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getclientDocumet", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getclientDocumetRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientDocumentRequest request;

        public getclientDocumetRequest() {
        }

        public getclientDocumetRequest(ClientDocumentRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getclientDocumetResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getclientDocumetResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientDocumentResponse @return;

        public getclientDocumetResponse() {
        }

        public getclientDocumetResponse(ClientDocumentResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferTransaction", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class transferTransactionRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TransferTransactionRequest request;

        public transferTransactionRequest1() {
        }

        public transferTransactionRequest1(TransferTransactionRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="transferTransactionResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class transferTransactionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;

        public transferTransactionResponse() {
        }

        public transferTransactionResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountBalance", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getAccountBalanceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AccountBalanceRequest request;

        public getAccountBalanceRequest() {
        }

        public getAccountBalanceRequest(AccountBalanceRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountBalanceResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getAccountBalanceResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AccountBalanceResponse @return;

        public getAccountBalanceResponse() {
        }

        public getAccountBalanceResponse(AccountBalanceResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getFeedbackTemplates", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getFeedbackTemplatesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;

        public getFeedbackTemplatesRequest() {
        }

        public getFeedbackTemplatesRequest(BaseRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getFeedbackTemplatesResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getFeedbackTemplatesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FeedbackTemplatesResponse @return;

        public getFeedbackTemplatesResponse() {
        }

        public getFeedbackTemplatesResponse(FeedbackTemplatesResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientInformation", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientInformationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientInformationRequest request;

        public getClientInformationRequest() {
        }

        public getClientInformationRequest(ClientInformationRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientInformationResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientInformationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientInformationResponse @return;

        public getClientInformationResponse() {
        }

        public getClientInformationResponse(ClientInformationResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateClientInformation", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class updateClientInformationRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UpdateClientInformationRequest request;

        public updateClientInformationRequest1() {
        }

        public updateClientInformationRequest1(UpdateClientInformationRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateClientInformationResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class updateClientInformationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;

        public updateClientInformationResponse() {
        }

        public updateClientInformationResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCountries", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getCountriesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;

        public getCountriesRequest() {
        }

        public getCountriesRequest(BaseRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCountriesResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getCountriesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientCountryResponse @return;

        public getCountriesResponse() {
        }

        public getCountriesResponse(ClientCountryResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientsDetails", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientsDetailsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientRequest request;

        public getClientsDetailsRequest() {
        }

        public getClientsDetailsRequest(ClientRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientsDetailsResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientsDetailsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientDetailsResponse @return;

        public getClientsDetailsResponse() {
        }

        public getClientsDetailsResponse(ClientDetailsResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getLinkedCachAccount", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getLinkedCachAccountRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CoreCashAccountRequest request;

        public getLinkedCachAccountRequest() {
        }

        public getLinkedCachAccountRequest(CoreCashAccountRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getLinkedCachAccountResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getLinkedCachAccountResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CoreCashAccountResponse @return;

        public getLinkedCachAccountResponse() {
        }

        public getLinkedCachAccountResponse(CoreCashAccountResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitFeedBack", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class submitFeedBackRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitFeedBackRequest request;

        public submitFeedBackRequest1() {
        }

        public submitFeedBackRequest1(SubmitFeedBackRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitFeedBackResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class submitFeedBackResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;

        public submitFeedBackResponse() {
        }

        public submitFeedBackResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientIDs", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientIDsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetInstitutionalOwnerClientsRequest request;

        public getClientIDsRequest() {
        }

        public getClientIDsRequest(GetInstitutionalOwnerClientsRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientIDsResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getClientIDsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientSearchResponse @return;

        public getClientIDsResponse() {
        }

        public getClientIDsResponse(ClientSearchResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCities", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getCitiesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientCityRequest request;

        public getCitiesRequest() {
        }

        public getCitiesRequest(ClientCityRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCitiesResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class getCitiesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientCityResponse @return;

        public getCitiesResponse() {
        }

        public getCitiesResponse(ClientCityResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientDocumet", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class addClientDocumetRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentRequest request;

        public addClientDocumetRequest() {
        }

        public addClientDocumetRequest(DocumentRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addClientDocumetResponse", WrapperNamespace="http://webservice.client.vendor.example", IsWrapped=true)]
    public partial class addClientDocumetResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.client.vendor.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseResponse @return;

        public addClientDocumetResponse() {
        }

        public addClientDocumetResponse(BaseResponse @return) {
            this.@return = @return;
        }
    }

}
