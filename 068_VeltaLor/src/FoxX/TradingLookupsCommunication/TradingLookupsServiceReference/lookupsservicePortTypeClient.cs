namespace VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference {
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  public class lookupsservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<lookupsservicePortType>, lookupsservicePortType {
    
    public lookupsservicePortTypeClient() {
    }
    
    public lookupsservicePortTypeClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public lookupsservicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public lookupsservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public lookupsservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getExchangeRatesResponse lookupsservicePortType.getExchangeRates(getExchangeRatesRequest request) {
      return base.Channel.getExchangeRates(request);
    }
    
    public ExchangeRatesResponse getExchangeRates(BaseRequest request) {
      getExchangeRatesRequest inValue = new getExchangeRatesRequest();
      inValue.request = request;
      getExchangeRatesResponse retVal = ((lookupsservicePortType)(this)).getExchangeRates(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getCOLookupsResponse lookupsservicePortType.getCOLookups(getCOLookupsRequest request) {
      return base.Channel.getCOLookups(request);
    }
    
    public COLookupsResponse getCOLookups(COLookupsRequest request) {
      getCOLookupsRequest inValue = new getCOLookupsRequest();
      inValue.request = request;
      getCOLookupsResponse retVal = ((lookupsservicePortType)(this)).getCOLookups(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getMarketDatesResponse lookupsservicePortType.getMarketDates(getMarketDatesRequest request) {
      return base.Channel.getMarketDates(request);
    }
    
    public MarketDatesResponse getMarketDates(BaseRequest request) {
      getMarketDatesRequest inValue = new getMarketDatesRequest();
      inValue.request = request;
      getMarketDatesResponse retVal = ((lookupsservicePortType)(this)).getMarketDates(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getSystemBanksResponse lookupsservicePortType.getSystemBanks(getSystemBanksRequest request) {
      return base.Channel.getSystemBanks(request);
    }
    
    public InstitutionalOwnerResponse getSystemBanks(BaseRequest request) {
      getSystemBanksRequest inValue = new getSystemBanksRequest();
      inValue.request = request;
      getSystemBanksResponse retVal = ((lookupsservicePortType)(this)).getSystemBanks(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    retreiveListOfBrokersResponse lookupsservicePortType.retreiveListOfBrokers(retreiveListOfBrokersRequest request) {
      return base.Channel.retreiveListOfBrokers(request);
    }
    
    public BrokersResponse retreiveListOfBrokers(BaseRequest request) {
      retreiveListOfBrokersRequest inValue = new retreiveListOfBrokersRequest();
      inValue.request = request;
      retreiveListOfBrokersResponse retVal = ((lookupsservicePortType)(this)).retreiveListOfBrokers(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getCityLookupsResponse lookupsservicePortType.getCityLookups(getCityLookupsRequest request) {
      return base.Channel.getCityLookups(request);
    }
    
    public CityLookupsResponse getCityLookups(BaseRequest request) {
      getCityLookupsRequest inValue = new getCityLookupsRequest();
      inValue.request = request;
      getCityLookupsResponse retVal = ((lookupsservicePortType)(this)).getCityLookups(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getDomainLookupsResponse lookupsservicePortType.getDomainLookups(getDomainLookupsRequest request) {
      return base.Channel.getDomainLookups(request);
    }
    
    public DomainLookupsResponse getDomainLookups(DomainLookupsRequest request) {
      getDomainLookupsRequest inValue = new getDomainLookupsRequest();
      inValue.request = request;
      getDomainLookupsResponse retVal = ((lookupsservicePortType)(this)).getDomainLookups(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getShariaImplmentationModeResponse lookupsservicePortType.getShariaImplmentationMode(getShariaImplmentationModeRequest request) {
      return base.Channel.getShariaImplmentationMode(request);
    }
    
    public SystemValuesResponse getShariaImplmentationMode(BaseRequest request) {
      getShariaImplmentationModeRequest inValue = new getShariaImplmentationModeRequest();
      inValue.request = request;
      getShariaImplmentationModeResponse retVal = ((lookupsservicePortType)(this)).getShariaImplmentationMode(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getMarketBoardIDsResponse lookupsservicePortType.getMarketBoardIDs(getMarketBoardIDsRequest request) {
      return base.Channel.getMarketBoardIDs(request);
    }
    
    public MarketBoardIDResponse getMarketBoardIDs(BaseRequest request) {
      getMarketBoardIDsRequest inValue = new getMarketBoardIDsRequest();
      inValue.request = request;
      getMarketBoardIDsResponse retVal = ((lookupsservicePortType)(this)).getMarketBoardIDs(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getParameterLookupsResponse lookupsservicePortType.getParameterLookups(getParameterLookupsRequest request) {
      return base.Channel.getParameterLookups(request);
    }
    
    public ParameterLookupsResponse getParameterLookups(ParameterLookupsRequest request) {
      getParameterLookupsRequest inValue = new getParameterLookupsRequest();
      inValue.request = request;
      getParameterLookupsResponse retVal = ((lookupsservicePortType)(this)).getParameterLookups(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getChannelSetupResponse lookupsservicePortType.getChannelSetup(getChannelSetupRequest request) {
      return base.Channel.getChannelSetup(request);
    }
    
    public ChannelSetupResponse getChannelSetup(BaseRequest request) {
      getChannelSetupRequest inValue = new getChannelSetupRequest();
      inValue.request = request;
      getChannelSetupResponse retVal = ((lookupsservicePortType)(this)).getChannelSetup(inValue);
      return retVal.@return;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    getCurrencyLookupsResponse lookupsservicePortType.getCurrencyLookups(getCurrencyLookupsRequest request) {
      return base.Channel.getCurrencyLookups(request);
    }
    
    public CurrencyLookupsResponse getCurrencyLookups(BaseRequest request) {
      getCurrencyLookupsRequest inValue = new getCurrencyLookupsRequest();
      inValue.request = request;
      getCurrencyLookupsResponse retVal = ((lookupsservicePortType)(this)).getCurrencyLookups(inValue);
      return retVal.@return;
    }
  }
}
