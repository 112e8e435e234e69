namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class portfolioservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<portfolioservicePortType>, portfolioservicePortType {
        
        public portfolioservicePortTypeClient() {
        }
        
        public portfolioservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public portfolioservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public portfolioservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public portfolioservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSharesResponse portfolioservicePortType.getShares(getSharesRequest request) {
            return base.Channel.getShares(request);
        }
        
        public SharesResponse getShares(SharesRequest request) {
            getSharesRequest inValue = new getSharesRequest();
            inValue.request = request;
            getSharesResponse retVal = ((portfolioservicePortType)(this)).getShares(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPositionResponse portfolioservicePortType.getPosition(getPositionRequest request) {
            return base.Channel.getPosition(request);
        }
        
        public SimplePortfolioPositionResponse getPosition(SimplePortfolioPositionRequest request) {
            getPositionRequest inValue = new getPositionRequest();
            inValue.request = request;
            getPositionResponse retVal = ((portfolioservicePortType)(this)).getPosition(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPortfoliosProductsResponse portfolioservicePortType.getPortfoliosProducts(getPortfoliosProductsRequest request) {
            return base.Channel.getPortfoliosProducts(request);
        }
        
        public PortfoliosProductResponse getPortfoliosProducts(PortfoliosProductRequest request) {
            getPortfoliosProductsRequest inValue = new getPortfoliosProductsRequest();
            inValue.request = request;
            getPortfoliosProductsResponse retVal = ((portfolioservicePortType)(this)).getPortfoliosProducts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        lequidateResponse portfolioservicePortType.lequidate(lequidateRequest request) {
            return base.Channel.lequidate(request);
        }
        
        public PortfolioLiquidationResponse lequidate(LiqudationRequest request) {
            lequidateRequest inValue = new lequidateRequest();
            inValue.request = request;
            lequidateResponse retVal = ((portfolioservicePortType)(this)).lequidate(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientPorfolioPositioningResponse portfolioservicePortType.getClientPorfolioPositioning(getClientPorfolioPositioningRequest request) {
            return base.Channel.getClientPorfolioPositioning(request);
        }
        
        public PortfolioPositioningResponse getClientPorfolioPositioning(PortfolioPositioningRequest request) {
            getClientPorfolioPositioningRequest inValue = new getClientPorfolioPositioningRequest();
            inValue.request = request;
            getClientPorfolioPositioningResponse retVal = ((portfolioservicePortType)(this)).getClientPorfolioPositioning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPortfolioBalanceResponse portfolioservicePortType.getPortfolioBalance(getPortfolioBalanceRequest request) {
            return base.Channel.getPortfolioBalance(request);
        }
        
        public PortfolioBalanceResponse getPortfolioBalance(PortfolioBalanceRequest request) {
            getPortfolioBalanceRequest inValue = new getPortfolioBalanceRequest();
            inValue.request = request;
            getPortfolioBalanceResponse retVal = ((portfolioservicePortType)(this)).getPortfolioBalance(inValue);
            return retVal.@return;
        }
    }
}
