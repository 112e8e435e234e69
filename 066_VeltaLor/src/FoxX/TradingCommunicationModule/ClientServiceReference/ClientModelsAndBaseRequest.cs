using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class ClientChannelModel : INotifyPropertyChanged {
        private string agentIDField;
        private string agentIDTypeField;
        private string agentNameField;
        private bool channelApprovalNeededField;
        private bool channelApprovalNeededFieldSpecified;
        private string channelArabicNameField;
        private string channelIDField;
        private string channelLatinNameField;
        private string clientLoginIDField;
        private string commentsField;
        private DateTime? expirationDateField;
        private bool expirationDateFieldSpecified;
        private decimal? maxOrderAmountField;
        private bool maxOrderAmountFieldSpecified;
        private string phoneField;
        private string serviceMailField;
        private string serviceMobileField;
        private string statusField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string agentID {
            get { return agentIDField; }
            set { agentIDField = value; RaisePropertyChanged("agentID"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string agentIDType {
            get { return agentIDTypeField; }
            set { agentIDTypeField = value; RaisePropertyChanged("agentIDType"); }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string agentName {
            get { return agentNameField; }
            set { agentNameField = value; RaisePropertyChanged("agentName"); }
        }

        [XmlElement(Order = 3)]
        public bool channelApprovalNeeded {
            get { return channelApprovalNeededField; }
            set { channelApprovalNeededField = value; RaisePropertyChanged("channelApprovalNeeded"); }
        }

        [XmlIgnore]
        public bool channelApprovalNeededSpecified {
            get { return channelApprovalNeededFieldSpecified; }
            set { channelApprovalNeededFieldSpecified = value; RaisePropertyChanged("channelApprovalNeededSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string channelArabicName {
            get { return channelArabicNameField; }
            set { channelArabicNameField = value; RaisePropertyChanged("channelArabicName"); }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string channelID {
            get { return channelIDField; }
            set { channelIDField = value; RaisePropertyChanged("channelID"); }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string channelLatinName {
            get { return channelLatinNameField; }
            set { channelLatinNameField = value; RaisePropertyChanged("channelLatinName"); }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public string clientLoginID {
            get { return clientLoginIDField; }
            set { clientLoginIDField = value; RaisePropertyChanged("clientLoginID"); }
        }

        [XmlElement(IsNullable = true, Order = 8)]
        public string comments {
            get { return commentsField; }
            set { commentsField = value; RaisePropertyChanged("comments"); }
        }

        [XmlElement(DataType = "date", IsNullable = true, Order = 9)]
        public DateTime? expirationDate {
            get { return expirationDateField; }
            set { expirationDateField = value; RaisePropertyChanged("expirationDate"); }
        }

        [XmlIgnore]
        public bool expirationDateSpecified {
            get { return expirationDateFieldSpecified; }
            set { expirationDateFieldSpecified = value; RaisePropertyChanged("expirationDateSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 10)]
        public decimal? maxOrderAmount {
            get { return maxOrderAmountField; }
            set { maxOrderAmountField = value; RaisePropertyChanged("maxOrderAmount"); }
        }

        [XmlIgnore]
        public bool maxOrderAmountSpecified {
            get { return maxOrderAmountFieldSpecified; }
            set { maxOrderAmountFieldSpecified = value; RaisePropertyChanged("maxOrderAmountSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 11)]
        public string phone {
            get { return phoneField; }
            set { phoneField = value; RaisePropertyChanged("phone"); }
        }

        [XmlElement(IsNullable = true, Order = 12)]
        public string serviceMail {
            get { return serviceMailField; }
            set { serviceMailField = value; RaisePropertyChanged("serviceMail"); }
        }

        [XmlElement(IsNullable = true, Order = 13)]
        public string serviceMobile {
            get { return serviceMobileField; }
            set { serviceMobileField = value; RaisePropertyChanged("serviceMobile"); }
        }

        [XmlElement(IsNullable = true, Order = 14)]
        public string status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class ClientPortfolioModel : INotifyPropertyChanged {
        private string accountNarrativeField;
        private long accountNumberField;
        private bool accountNumberFieldSpecified;
        private string[] cashAccountsField;
        private string custodyTypeField;
        private MarketAccountModel[] marketAccountsField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string accountNarrative {
            get { return accountNarrativeField; }
            set { accountNarrativeField = value; RaisePropertyChanged("accountNarrative"); }
        }

        [XmlElement(Order = 1)]
        public long accountNumber {
            get { return accountNumberField; }
            set { accountNumberField = value; RaisePropertyChanged("accountNumber"); }
        }

        [XmlIgnore]
        public bool accountNumberSpecified {
            get { return accountNumberFieldSpecified; }
            set { accountNumberFieldSpecified = value; RaisePropertyChanged("accountNumberSpecified"); }
        }

        [XmlElement("cashAccounts", IsNullable = true, Order = 2)]
        public string[] cashAccounts {
            get { return cashAccountsField; }
            set { cashAccountsField = value; RaisePropertyChanged("cashAccounts"); }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string custodyType {
            get { return custodyTypeField; }
            set { custodyTypeField = value; RaisePropertyChanged("custodyType"); }
        }

        [XmlElement("marketAccounts", IsNullable = true, Order = 4)]
        public MarketAccountModel[] marketAccounts {
            get { return marketAccountsField; }
            set { marketAccountsField = value; RaisePropertyChanged("marketAccounts"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class MarketAccountModel : INotifyPropertyChanged {
        private string marketAccountNumberField;
        private int marketIDField;
        private bool marketIDFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public string marketAccountNumber {
            get { return marketAccountNumberField; }
            set { marketAccountNumberField = value; RaisePropertyChanged("marketAccountNumber"); }
        }

        [XmlElement(Order = 1)]
        public int marketID {
            get { return marketIDField; }
            set { marketIDField = value; RaisePropertyChanged("marketID"); }
        }

        [XmlIgnore]
        public bool marketIDSpecified {
            get { return marketIDFieldSpecified; }
            set { marketIDFieldSpecified = value; RaisePropertyChanged("marketIDSpecified"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class DocumentModel : INotifyPropertyChanged {
        private string documentDescriptionField;
        private string documentIDField;
        private string documentSerialField;
        private string documentStatusField;
        private string documentTypeField;
        private DateTime? expirationDateField;
        private bool expirationDateFieldSpecified;
        private string expiryNotifyPeriodField;
        private DateTime? uploadDateField;
        private bool uploadDateFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public string documentDescription {
            get { return documentDescriptionField; }
            set { documentDescriptionField = value; RaisePropertyChanged("documentDescription"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string documentID {
            get { return documentIDField; }
            set { documentIDField = value; RaisePropertyChanged("documentID"); }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string documentSerial {
            get { return documentSerialField; }
            set { documentSerialField = value; RaisePropertyChanged("documentSerial"); }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string documentStatus {
            get { return documentStatusField; }
            set { documentStatusField = value; RaisePropertyChanged("documentStatus"); }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string documentType {
            get { return documentTypeField; }
            set { documentTypeField = value; RaisePropertyChanged("documentType"); }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public DateTime? expirationDate {
            get { return expirationDateField; }
            set { expirationDateField = value; RaisePropertyChanged("expirationDate"); }
        }

        [XmlIgnore]
        public bool expirationDateSpecified {
            get { return expirationDateFieldSpecified; }
            set { expirationDateFieldSpecified = value; RaisePropertyChanged("expirationDateSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string expiryNotifyPeriod {
            get { return expiryNotifyPeriodField; }
            set { expiryNotifyPeriodField = value; RaisePropertyChanged("expiryNotifyPeriod"); }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public DateTime? uploadDate {
            get { return uploadDateField; }
            set { uploadDateField = value; RaisePropertyChanged("uploadDate"); }
        }

        [XmlIgnore]
        public bool uploadDateSpecified {
            get { return uploadDateFieldSpecified; }
            set { uploadDateFieldSpecified = value; RaisePropertyChanged("uploadDateSpecified"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [XmlInclude(typeof(ClientInformationModel))]
    [XmlInclude(typeof(ClientSearchRequestModel))]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class ClientDetailsModel : INotifyPropertyChanged {
        private string iDNumberField;
        private string iDTypeField;
        private string addressField;
        private CityModel cityField;
        private string clientIDField;
        private string emailField;
        private string mobileField;
        private string phoneField;
        private string postOfficeBoxField;
        private string postalCodeField;
        private string statusField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string IDNumber {
            get { return iDNumberField; }
            set { iDNumberField = value; RaisePropertyChanged("IDNumber"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string IDType {
            get { return iDTypeField; }
            set { iDTypeField = value; RaisePropertyChanged("IDType"); }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string address {
            get { return addressField; }
            set { addressField = value; RaisePropertyChanged("address"); }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public CityModel city {
            get { return cityField; }
            set { cityField = value; RaisePropertyChanged("city"); }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string clientID {
            get { return clientIDField; }
            set { clientIDField = value; RaisePropertyChanged("clientID"); }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string email {
            get { return emailField; }
            set { emailField = value; RaisePropertyChanged("email"); }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string mobile {
            get { return mobileField; }
            set { mobileField = value; RaisePropertyChanged("mobile"); }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public string phone {
            get { return phoneField; }
            set { phoneField = value; RaisePropertyChanged("phone"); }
        }

        [XmlElement(IsNullable = true, Order = 8)]
        public string postOfficeBox {
            get { return postOfficeBoxField; }
            set { postOfficeBoxField = value; RaisePropertyChanged("postOfficeBox"); }
        }

        [XmlElement(IsNullable = true, Order = 9)]
        public string postalCode {
            get { return postalCodeField; }
            set { postalCodeField = value; RaisePropertyChanged("postalCode"); }
        }

        [XmlElement(IsNullable = true, Order = 10)]
        public string status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.client.service.example/xsd")]
    public class CityModel : INotifyPropertyChanged {
        private int cityIDField;
        private bool cityIDFieldSpecified;
        private string countryIDField;
        private string regionIDField;

        [XmlElement(Order = 0)]
        public int cityID {
            get { return cityIDField; }
            set { cityIDField = value; RaisePropertyChanged("cityID"); }
        }

        [XmlIgnore]
        public bool cityIDSpecified {
            get { return cityIDFieldSpecified; }
            set { cityIDFieldSpecified = value; RaisePropertyChanged("cityIDSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string countryID {
            get { return countryIDField; }
            set { countryIDField = value; RaisePropertyChanged("countryID"); }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string regionID {
            get { return regionIDField; }
            set { regionIDField = value; RaisePropertyChanged("regionID"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.authentication.service.example/xsd")]
    public class UpdateClientInformationModel : INotifyPropertyChanged {
        private string cityIDField;
        private string country_idField;
        private string emailField;
        private string mobileField;
        private string poBoxField;
        private string region_idField;
        private string rsaTokenField;
        private bool? updateAllChannelsField;
        private bool updateAllChannelsFieldSpecified;
        private bool? updateBasicInforamtionField;
        private bool updateBasicInforamtionFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public string cityID {
            get { return cityIDField; }
            set { cityIDField = value; RaisePropertyChanged("cityID"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string country_id {
            get { return country_idField; }
            set { country_idField = value; RaisePropertyChanged("country_id"); }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string email {
            get { return emailField; }
            set { emailField = value; RaisePropertyChanged("email"); }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string mobile {
            get { return mobileField; }
            set { mobileField = value; RaisePropertyChanged("mobile"); }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string poBox {
            get { return poBoxField; }
            set { poBoxField = value; RaisePropertyChanged("poBox"); }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string region_id {
            get { return region_idField; }
            set { region_idField = value; RaisePropertyChanged("region_id"); }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string rsaToken {
            get { return rsaTokenField; }
            set { rsaTokenField = value; RaisePropertyChanged("rsaToken"); }
        }

        [XmlElement(IsNullable = true, Order = 7)]
        public bool? updateAllChannels {
            get { return updateAllChannelsField; }
            set { updateAllChannelsField = value; RaisePropertyChanged("updateAllChannels"); }
        }

        [XmlIgnore]
        public bool updateAllChannelsSpecified {
            get { return updateAllChannelsFieldSpecified; }
            set { updateAllChannelsFieldSpecified = value; RaisePropertyChanged("updateAllChannelsSpecified"); }
        }

        [XmlElement(IsNullable = true, Order = 8)]
        public bool? updateBasicInforamtion {
            get { return updateBasicInforamtionField; }
            set { updateBasicInforamtionField = value; RaisePropertyChanged("updateBasicInforamtion"); }
        }

        [XmlIgnore]
        public bool updateBasicInforamtionSpecified {
            get { return updateBasicInforamtionFieldSpecified; }
            set { updateBasicInforamtionFieldSpecified = value; RaisePropertyChanged("updateBasicInforamtionSpecified"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    [XmlInclude(typeof(ClientRegionRequest))]
    [XmlInclude(typeof(CoreCashAccountRequest))]
    [XmlInclude(typeof(GetInstitutionalOwnerClientsRequest))]
    [XmlInclude(typeof(TransferTransactionRequest))]
    [XmlInclude(typeof(AccountBalanceRequest))]
    [XmlInclude(typeof(ClientInformationRequest))]
    [XmlInclude(typeof(ClientSearchRequest))]
    [XmlInclude(typeof(ClientCityRequest))]
    [XmlInclude(typeof(DocumentRequest))]
    [XmlInclude(typeof(ClientDocumentRequest))]
    [XmlInclude(typeof(SubmitFeedBackRequest))]
    [XmlInclude(typeof(UpdateClientInformationRequest))]
    [XmlInclude(typeof(ClientRequest))]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://model.base.service.example/xsd")]
    public class BaseRequest : INotifyPropertyChanged {
        private string languageField;
        private string sessionIDField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string language {
            get { return languageField; }
            set { languageField = value; RaisePropertyChanged("language"); }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string sessionID {
            get { return sessionIDField; }
            set { sessionIDField = value; RaisePropertyChanged("sessionID"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
