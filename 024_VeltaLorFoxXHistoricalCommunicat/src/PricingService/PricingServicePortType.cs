namespace VeltaLor.FoxX.HistoricalCommunicationModule.PricingService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.pricing.provider.example", ConfigurationName="PricingService.PricingServicePortType")]
    public interface PricingServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTodayTrades", ReplyAction="urn:getTodayTradesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTradesResponse getTodayTrades(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTradesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTodayNews", ReplyAction="urn:getTodayNewsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNewsResponse getTodayNews(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNewsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getIntradayMinx", ReplyAction="urn:getIntradayMinxResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinxResponse getIntradayMinx(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinxRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getIntradayTrades", ReplyAction="urn:getIntradayTradesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.BaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTradesResponse getIntradayTrades(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTradesRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTodayTradesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getTodayTrades", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTrades getTodayTrades1;
        
        public getTodayTradesRequest() {
        }
        
        public getTodayTradesRequest(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTrades getTodayTrades) {
            this.getTodayTrades1 = getTodayTrades;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTodayTradesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getTodayTradesResponse", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTradesResponse1 getTodayTradesResponse1;
        
        public getTodayTradesResponse() {
        }
        
        public getTodayTradesResponse(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayTradesResponse1 getTodayTradesResponse1) {
            this.getTodayTradesResponse1 = getTodayTradesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTodayNewsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getTodayNews", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNews getTodayNews1;
        
        public getTodayNewsRequest() {
        }
        
        public getTodayNewsRequest(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNews getTodayNews) {
            this.getTodayNews1 = getTodayNews;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTodayNewsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getTodayNewsResponse", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNewsResponse1 getTodayNewsResponse1;
        
        public getTodayNewsResponse() {
        }
        
        public getTodayNewsResponse(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getTodayNewsResponse1 getTodayNewsResponse1) {
            this.getTodayNewsResponse1 = getTodayNewsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getIntradayMinxRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getIntradayMinx", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinx getIntradayMinx1;
        
        public getIntradayMinxRequest() {
        }
        
        public getIntradayMinxRequest(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinx getIntradayMinx) {
            this.getIntradayMinx1 = getIntradayMinx;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getIntradayMinxResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getIntradayMinxResponse", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinxResponse1 getIntradayMinxResponse1;
        
        public getIntradayMinxResponse() {
        }
        
        public getIntradayMinxResponse(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayMinxResponse1 getIntradayMinxResponse1) {
            this.getIntradayMinxResponse1 = getIntradayMinxResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getIntradayTradesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getIntradayTrades", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTrades getIntradayTrades1;
        
        public getIntradayTradesRequest() {
        }
        
        public getIntradayTradesRequest(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTrades getIntradayTrades) {
            this.getIntradayTrades1 = getIntradayTrades;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getIntradayTradesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getIntradayTradesResponse", Namespace="http://webservice.pricing.provider.example", Order=0)]
        public VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTradesResponse1 getIntradayTradesResponse1;
        
        public getIntradayTradesResponse() {
        }
        
        public getIntradayTradesResponse(VeltaLor.FoxX.HistoricalCommunicationModule.PricingService.getIntradayTradesResponse1 getIntradayTradesResponse1) {
            this.getIntradayTradesResponse1 = getIntradayTradesResponse1;
        }
    }
}
