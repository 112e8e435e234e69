// The service reference's generated types (message contracts, XmlSerializer data types and the
// fault detail) that lookupsservicePortType and its client name, with the members their callers use.
namespace VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class BaseRequest {
        public string language { get; set; }
        public string sessionID { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COLookupsRequest : BaseRequest {
        public string[] expressions { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class DomainLookupsRequest : BaseRequest {
        public string[] domains { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ParameterLookupsRequest : BaseRequest {
        public System.Nullable<int>[] parameters { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class BaseResponse {
        public string replyCode { get; set; }
        public string replyMessage { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ExchangeRatesResponse : BaseResponse {
        public ExchangeRateModel[] exchangeRates { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ExchangeRateModel {
        public string fromCurrencyID { get; set; }
        public string toCurrencyID { get; set; }
        public System.Nullable<decimal> exchangeRate { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COLookupsResponse : BaseResponse {
        public COExpressionModel[] coExpressionModel { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COExpressionModel {
        public string coexpressionName { get; set; }
        public COExpressionTypeModel[] coExpressionTypeModel { get; set; }
        public COExpressionVariablesModel[] coExpressionVariablesModel { get; set; }
        public COExpressionOperatorsModel[] coExpressionOperatorsModel { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COExpressionTypeModel {
        public string arabicName { get; set; }
        public string latinName { get; set; }
        public string value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COExpressionVariablesModel {
        public string arabicName { get; set; }
        public string englishName { get; set; }
        public string variableID { get; set; }
        public string dataType { get; set; }
        public string expressionType { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class COExpressionOperatorsModel {
        public string operatorArabicDesc { get; set; }
        public string operatorEnglishDesc { get; set; }
        public string operatorId { get; set; }
        public string expressionType { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class MarketDatesResponse : BaseResponse {
        public MarketDatesModel[] marketDates { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class MarketDatesModel {
        public int marketID { get; set; }
        public System.Nullable<System.DateTime> goodTillDate { get; set; }
        public System.Nullable<System.DateTime> goodTillDay { get; set; }
        public System.Nullable<System.DateTime> goodTillMonth { get; set; }
        public System.Nullable<System.DateTime> goodTillWeek { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class InstitutionalOwnerResponse : BaseResponse {
        public InstitutionalOwnerModel[] institOwnersList { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class InstitutionalOwnerModel {
        public string institOwnerId { get; set; }
        public string institOwnerArabicName { get; set; }
        public string institOwnerEnglishName { get; set; }
        public string bankOwnerIndex { get; set; }
        public string status { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class BrokersResponse : BaseResponse {
        public BrokerModel[] brokers { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class BrokerModel {
        public string brokerId { get; set; }
        public string brokerArabicName { get; set; }
        public string brokerEnglishName { get; set; }
        public bool institutionBroker { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CityLookupsResponse : BaseResponse {
        public CityModel[] cityModels { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CityModel {
        public System.Nullable<int> cityID { get; set; }
        public string latinName { get; set; }
        public string arabicName { get; set; }
        public string countryID { get; set; }
        public string regionID { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class DomainLookupsResponse : BaseResponse {
        public CGDomainModel[] cgDomainModels { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CGDomainModel {
        public string domainName { get; set; }
        public CGDomainRowModel[] domainResult { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CGDomainRowModel {
        public string lowValue { get; set; }
        public string highValue { get; set; }
        public string englishDescription { get; set; }
        public string arabicDescription { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class SystemValuesResponse : BaseResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class MarketBoardIDResponse : BaseResponse {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ParameterLookupsResponse : BaseResponse {
        public MarketParameters[] marketParametersData { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class MarketParameters {
        public System.Nullable<int> marketID { get; set; }
        public ParameterModel[] markerRelatedParameters { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ParameterModel {
        public System.Nullable<int> parameterID { get; set; }
        public ParameterValue[] parameterValues { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ParameterValue {
        public string key { get; set; }
        public string value1 { get; set; }
        public string value2 { get; set; }
        public string value3 { get; set; }
        public string serialNumber { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class ChannelSetupResponse : BaseResponse {
        public string defaultLanguage { get; set; }
        public string defaultMarket { get; set; }
        public bool requirePassword { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CurrencyLookupsResponse : BaseResponse {
        public CurrencyModel[] currencyModels { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.lookups.caching.example")]
    public partial class CurrencyModel {
        public string currencyID { get; set; }
        public string arabicName { get; set; }
        public string arabicAbbreviation { get; set; }
        public string latinName { get; set; }
        public string latinAbbreviation { get; set; }
        public string currencySymbol { get; set; }
        public int decimalPrecision { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Exception", Namespace="http://webservice.lookups.caching.example")]
    public partial class Exception1 {
        public object Exception { get; set; }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRates", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getExchangeRatesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRatesResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getExchangeRatesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public ExchangeRatesResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCOLookups", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCOLookupsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public COLookupsRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCOLookupsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCOLookupsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public COLookupsResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketDates", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getMarketDatesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketDatesResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getMarketDatesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public MarketDatesResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getSystemBanks", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getSystemBanksRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getSystemBanksResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getSystemBanksResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public InstitutionalOwnerResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="retreiveListOfBrokers", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class retreiveListOfBrokersRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="retreiveListOfBrokersResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class retreiveListOfBrokersResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BrokersResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCityLookups", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCityLookupsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCityLookupsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCityLookupsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public CityLookupsResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getDomainLookups", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getDomainLookupsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public DomainLookupsRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getDomainLookupsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getDomainLookupsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public DomainLookupsResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getShariaImplmentationMode", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getShariaImplmentationModeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getShariaImplmentationModeResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getShariaImplmentationModeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SystemValuesResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketBoardIDs", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getMarketBoardIDsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketBoardIDsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getMarketBoardIDsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public MarketBoardIDResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getParameterLookups", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getParameterLookupsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public ParameterLookupsRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getParameterLookupsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getParameterLookupsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public ParameterLookupsResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getChannelSetup", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getChannelSetupRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getChannelSetupResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getChannelSetupResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public ChannelSetupResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrencyLookups", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCurrencyLookupsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BaseRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrencyLookupsResponse", WrapperNamespace="http://webservice.lookups.caching.example", IsWrapped=true)]
    public partial class getCurrencyLookupsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public CurrencyLookupsResponse @return;
    }
}
