namespace VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.history.provider.example", ConfigurationName="HistoryService.HistoryServicePortType")]
    public interface HistoryServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getMarketSummaryHistory", ReplyAction="urn:getMarketSummaryHistoryResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistoryResponse getMarketSummaryHistory(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getHistoryTrades", ReplyAction="urn:getHistoryTradesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTradesResponse getHistoryTrades(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTradesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSourceAnnouncementHistory", ReplyAction="urn:getSourceAnnouncementHistoryResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistoryResponse getSourceAnnouncementHistory(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getHistoryNews", ReplyAction="urn:getHistoryNewsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNewsResponse getHistoryNews(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNewsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getHistoryMinx", ReplyAction="urn:getHistoryMinxResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinxResponse getHistoryMinx(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinxRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMarketSummaryHistoryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getMarketSummaryHistory", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistory getMarketSummaryHistory1;
        
        public getMarketSummaryHistoryRequest() {
        }
        
        public getMarketSummaryHistoryRequest(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistory getMarketSummaryHistory) {
            this.getMarketSummaryHistory1 = getMarketSummaryHistory;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMarketSummaryHistoryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getMarketSummaryHistoryResponse", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistoryResponse1 getMarketSummaryHistoryResponse1;
        
        public getMarketSummaryHistoryResponse() {
        }
        
        public getMarketSummaryHistoryResponse(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getMarketSummaryHistoryResponse1 getMarketSummaryHistoryResponse1) {
            this.getMarketSummaryHistoryResponse1 = getMarketSummaryHistoryResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryTradesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryTrades", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTrades getHistoryTrades1;
        
        public getHistoryTradesRequest() {
        }
        
        public getHistoryTradesRequest(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTrades getHistoryTrades) {
            this.getHistoryTrades1 = getHistoryTrades;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryTradesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryTradesResponse", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTradesResponse1 getHistoryTradesResponse1;
        
        public getHistoryTradesResponse() {
        }
        
        public getHistoryTradesResponse(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryTradesResponse1 getHistoryTradesResponse1) {
            this.getHistoryTradesResponse1 = getHistoryTradesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getSourceAnnouncementHistoryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getSourceAnnouncementHistory", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistory getSourceAnnouncementHistory1;
        
        public getSourceAnnouncementHistoryRequest() {
        }
        
        public getSourceAnnouncementHistoryRequest(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistory getSourceAnnouncementHistory) {
            this.getSourceAnnouncementHistory1 = getSourceAnnouncementHistory;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getSourceAnnouncementHistoryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getSourceAnnouncementHistoryResponse", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistoryResponse1 getSourceAnnouncementHistoryResponse1;
        
        public getSourceAnnouncementHistoryResponse() {
        }
        
        public getSourceAnnouncementHistoryResponse(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getSourceAnnouncementHistoryResponse1 getSourceAnnouncementHistoryResponse1) {
            this.getSourceAnnouncementHistoryResponse1 = getSourceAnnouncementHistoryResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryNewsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryNews", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNews getHistoryNews1;
        
        public getHistoryNewsRequest() {
        }
        
        public getHistoryNewsRequest(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNews getHistoryNews) {
            this.getHistoryNews1 = getHistoryNews;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryNewsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryNewsResponse", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNewsResponse1 getHistoryNewsResponse1;
        
        public getHistoryNewsResponse() {
        }
        
        public getHistoryNewsResponse(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryNewsResponse1 getHistoryNewsResponse1) {
            this.getHistoryNewsResponse1 = getHistoryNewsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryMinxRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryMinx", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinx getHistoryMinx1;
        
        public getHistoryMinxRequest() {
        }
        
        public getHistoryMinxRequest(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinx getHistoryMinx) {
            this.getHistoryMinx1 = getHistoryMinx;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHistoryMinxResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHistoryMinxResponse", Namespace="http://webservice.history.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinxResponse1 getHistoryMinxResponse1;
        
        public getHistoryMinxResponse() {
        }
        
        public getHistoryMinxResponse(VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService.getHistoryMinxResponse1 getHistoryMinxResponse1) {
            this.getHistoryMinxResponse1 = getHistoryMinxResponse1;
        }
    }
}
