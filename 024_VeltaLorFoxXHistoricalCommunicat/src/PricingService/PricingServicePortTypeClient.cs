namespace VeltaLor.FoxX.HistoricalCommunicationModule.PricingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PricingServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<PricingServicePortType>, PricingServicePortType {
        public PricingServicePortTypeClient() {
        }

        public PricingServicePortTypeClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public PricingServicePortTypeClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public PricingServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public PricingServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTodayTradesResponse PricingServicePortType.getTodayTrades(getTodayTradesRequest request) {
            return base.Channel.getTodayTrades(request);
        }

        public TodayTradesResponse getTodayTrades(TodayTradesRequest request) {
            getTodayTradesRequest inValue = new getTodayTradesRequest();
            inValue.request = request;
            getTodayTradesResponse retVal = ((PricingServicePortType)(this)).getTodayTrades(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTodayNewsResponse PricingServicePortType.getTodayNews(getTodayNewsRequest request) {
            return base.Channel.getTodayNews(request);
        }

        public TodayNewsResponse getTodayNews(TodayNewsRequest request) {
            getTodayNewsRequest inValue = new getTodayNewsRequest();
            inValue.request = request;
            getTodayNewsResponse retVal = ((PricingServicePortType)(this)).getTodayNews(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getIntradayMinxResponse PricingServicePortType.getIntradayMinx(getIntradayMinxRequest request) {
            return base.Channel.getIntradayMinx(request);
        }

        public IntradayPricesResponse getIntradayMinx(IntradayPricesRequest request) {
            getIntradayMinxRequest inValue = new getIntradayMinxRequest();
            inValue.request = request;
            getIntradayMinxResponse retVal = ((PricingServicePortType)(this)).getIntradayMinx(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getIntradayTradesResponse PricingServicePortType.getIntradayTrades(getIntradayTradesRequest request) {
            return base.Channel.getIntradayTrades(request);
        }
        
        public IntradayPricesResponse getIntradayTrades(IntradayPricesRequest request) {
            getIntradayTradesRequest inValue = new getIntradayTradesRequest();
            inValue.request = request;
            getIntradayTradesResponse retVal = ((PricingServicePortType)(this)).getIntradayTrades(inValue);
            return retVal.@return;
        }
    }
}
