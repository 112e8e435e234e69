namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getShares", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getSharesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SharesRequest request;

        public getSharesRequest() {
        }

        public getSharesRequest(SharesRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSharesResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getSharesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SharesResponse @return;

        public getSharesResponse() {
        }

        public getSharesResponse(SharesResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPosition", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPositionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SimplePortfolioPositionRequest request;

        public getPositionRequest() {
        }

        public getPositionRequest(SimplePortfolioPositionRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPositionResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPositionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SimplePortfolioPositionResponse @return;

        public getPositionResponse() {
        }

        public getPositionResponse(SimplePortfolioPositionResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortfoliosProducts", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPortfoliosProductsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfoliosProductRequest request;

        public getPortfoliosProductsRequest() {
        }

        public getPortfoliosProductsRequest(PortfoliosProductRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortfoliosProductsResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPortfoliosProductsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfoliosProductResponse @return;

        public getPortfoliosProductsResponse() {
        }

        public getPortfoliosProductsResponse(PortfoliosProductResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="lequidate", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class lequidateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LiqudationRequest request;

        public lequidateRequest() {
        }

        public lequidateRequest(LiqudationRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="lequidateResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class lequidateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfolioLiquidationResponse @return;

        public lequidateResponse() {
        }

        public lequidateResponse(PortfolioLiquidationResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientPorfolioPositioning", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getClientPorfolioPositioningRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfolioPositioningRequest request;

        public getClientPorfolioPositioningRequest() {
        }

        public getClientPorfolioPositioningRequest(PortfolioPositioningRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientPorfolioPositioningResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getClientPorfolioPositioningResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfolioPositioningResponse @return;

        public getClientPorfolioPositioningResponse() {
        }

        public getClientPorfolioPositioningResponse(PortfolioPositioningResponse @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortfolioBalance", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPortfolioBalanceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfolioBalanceRequest request;

        public getPortfolioBalanceRequest() {
        }

        public getPortfolioBalanceRequest(PortfolioBalanceRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortfolioBalanceResponse", WrapperNamespace="http://webservice.account.tradingcore.example", IsWrapped=true)]
    public partial class getPortfolioBalanceResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.account.tradingcore.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PortfolioBalanceResponse @return;

        public getPortfolioBalanceResponse() {
        }

        public getPortfolioBalanceResponse(PortfolioBalanceResponse @return) {
            this.@return = @return;
        }
    }

}
