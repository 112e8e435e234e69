namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://webservice.client.vendor.example")]
    public partial class Exception1 : object, INotifyPropertyChanged {
        private object ExceptionField;

        [XmlElement("Exception", IsNullable=true, Order=0)]
        public object Exception {
            get { return this.ExceptionField; }
            set { this.ExceptionField = value; this.RaisePropertyChanged("Exception"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://webservice.client.vendor.example")]
    public partial class SQLException1 : object, INotifyPropertyChanged {
        private object SQLExceptionField;

        [XmlElement("SQLException", IsNullable=true, Order=0)]
        public object SQLException {
            get { return this.SQLExceptionField; }
            set { this.SQLExceptionField = value; this.RaisePropertyChanged("SQLException"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class AccountBalanceRequest : BaseRequest {
        private string currencyField;
        private string accountIDField;

        [XmlElement("currency", IsNullable=true, Order=0)]
        public string currency {
            get { return this.currencyField; }
            set { this.currencyField = value; this.RaisePropertyChanged("currency"); }
        }

        [XmlElement("accountID", IsNullable=true, Order=1)]
        public string accountID {
            get { return this.accountIDField; }
            set { this.accountIDField = value; this.RaisePropertyChanged("accountID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientCityRequest : BaseRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientDocumentRequest : BaseRequest {
        private string clientIDField;
        private string documentIDField;
        private string documentSerialField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("documentID", IsNullable=true, Order=1)]
        public string documentID {
            get { return this.documentIDField; }
            set { this.documentIDField = value; this.RaisePropertyChanged("documentID"); }
        }

        [XmlElement("documentSerial", IsNullable=true, Order=2)]
        public string documentSerial {
            get { return this.documentSerialField; }
            set { this.documentSerialField = value; this.RaisePropertyChanged("documentSerial"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientInformationRequest : BaseRequest {
        private string clientIDField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientRegionRequest : BaseRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientRequest : BaseRequest {
        private string instituionIdField;
        private string[] clientIDsField;

        [XmlElement("instituionId", IsNullable=true, Order=0)]
        public string instituionId {
            get { return this.instituionIdField; }
            set { this.instituionIdField = value; this.RaisePropertyChanged("instituionId"); }
        }

        [XmlElement("clientIDs", IsNullable=true, Order=1)]
        public string[] clientIDs {
            get { return this.clientIDsField; }
            set { this.clientIDsField = value; this.RaisePropertyChanged("clientIDs"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientSearchRequest : BaseRequest {
        private ClientSearchRequestModel clientSearchRequestModelField;

        [XmlElement("clientSearchRequestModel", IsNullable=true, Order=0)]
        public ClientSearchRequestModel clientSearchRequestModel {
            get { return this.clientSearchRequestModelField; }
            set { this.clientSearchRequestModelField = value; this.RaisePropertyChanged("clientSearchRequestModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class CoreCashAccountRequest : BaseRequest {
        private string clientIDField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class DocumentRequest : BaseRequest {
        private string clientIDField;
        private string documentIdField;
        private string documentSerialField;
        private string doucmentDescriptionField;
        private string documentFileField;
        private string documentTypeField;
        private string expiryDateField;
        private int expiryNotifyPeriodField;
        private bool editableField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("documentId", IsNullable=true, Order=1)]
        public string documentId {
            get { return this.documentIdField; }
            set { this.documentIdField = value; this.RaisePropertyChanged("documentId"); }
        }

        [XmlElement("documentSerial", IsNullable=true, Order=2)]
        public string documentSerial {
            get { return this.documentSerialField; }
            set { this.documentSerialField = value; this.RaisePropertyChanged("documentSerial"); }
        }

        [XmlElement("doucmentDescription", IsNullable=true, Order=3)]
        public string doucmentDescription {
            get { return this.doucmentDescriptionField; }
            set { this.doucmentDescriptionField = value; this.RaisePropertyChanged("doucmentDescription"); }
        }

        [XmlElement("documentFile", IsNullable=true, Order=4)]
        public string documentFile {
            get { return this.documentFileField; }
            set { this.documentFileField = value; this.RaisePropertyChanged("documentFile"); }
        }

        [XmlElement("documentType", IsNullable=true, Order=5)]
        public string documentType {
            get { return this.documentTypeField; }
            set { this.documentTypeField = value; this.RaisePropertyChanged("documentType"); }
        }

        [XmlElement("expiryDate", IsNullable=true, Order=6)]
        public string expiryDate {
            get { return this.expiryDateField; }
            set { this.expiryDateField = value; this.RaisePropertyChanged("expiryDate"); }
        }

        [XmlElement("expiryNotifyPeriod", Order=7)]
        public int expiryNotifyPeriod {
            get { return this.expiryNotifyPeriodField; }
            set { this.expiryNotifyPeriodField = value; this.RaisePropertyChanged("expiryNotifyPeriod"); }
        }

        [XmlElement("editable", Order=8)]
        public bool editable {
            get { return this.editableField; }
            set { this.editableField = value; this.RaisePropertyChanged("editable"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class GetInstitutionalOwnerClientsRequest : BaseRequest {
        private string instituionIdField;

        [XmlElement("instituionId", IsNullable=true, Order=0)]
        public string instituionId {
            get { return this.instituionIdField; }
            set { this.instituionIdField = value; this.RaisePropertyChanged("instituionId"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class SubmitFeedBackRequest : BaseRequest {
        private string clientIDField;
        private string templateIdField;
        private string feedbackTextField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("templateId", IsNullable=true, Order=1)]
        public string templateId {
            get { return this.templateIdField; }
            set { this.templateIdField = value; this.RaisePropertyChanged("templateId"); }
        }

        [XmlElement("feedbackText", IsNullable=true, Order=2)]
        public string feedbackText {
            get { return this.feedbackTextField; }
            set { this.feedbackTextField = value; this.RaisePropertyChanged("feedbackText"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class TransferTransactionRequest : BaseRequest {
        private string clientIDField;
        private string firstAccountField;
        private string secondAccountField;
        private string latinNarrativeField;
        private string arabicNarrativeField;
        private decimal transferAmountField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("firstAccount", IsNullable=true, Order=1)]
        public string firstAccount {
            get { return this.firstAccountField; }
            set { this.firstAccountField = value; this.RaisePropertyChanged("firstAccount"); }
        }

        [XmlElement("secondAccount", IsNullable=true, Order=2)]
        public string secondAccount {
            get { return this.secondAccountField; }
            set { this.secondAccountField = value; this.RaisePropertyChanged("secondAccount"); }
        }

        [XmlElement("latinNarrative", IsNullable=true, Order=3)]
        public string latinNarrative {
            get { return this.latinNarrativeField; }
            set { this.latinNarrativeField = value; this.RaisePropertyChanged("latinNarrative"); }
        }

        [XmlElement("arabicNarrative", IsNullable=true, Order=4)]
        public string arabicNarrative {
            get { return this.arabicNarrativeField; }
            set { this.arabicNarrativeField = value; this.RaisePropertyChanged("arabicNarrative"); }
        }

        [XmlElement("transferAmount", Order=5)]
        public decimal transferAmount {
            get { return this.transferAmountField; }
            set { this.transferAmountField = value; this.RaisePropertyChanged("transferAmount"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class UpdateClientInformationRequest : BaseRequest {
        private UpdateClientInformationModel updateClientInformationModelField;

        [XmlElement("updateClientInformationModel", IsNullable=true, Order=0)]
        public UpdateClientInformationModel updateClientInformationModel {
            get { return this.updateClientInformationModelField; }
            set { this.updateClientInformationModelField = value; this.RaisePropertyChanged("updateClientInformationModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.client.service.example/xsd")]
    public partial class ClientSearchRequestModel : ClientDetailsModel {
        private string bankAccountNumberField;
        private string clientNameField;
        private string marketAccountNumberField;
        private string investorIdField;

        [XmlElement("bankAccountNumber", IsNullable=true, Order=0)]
        public string bankAccountNumber {
            get { return this.bankAccountNumberField; }
            set { this.bankAccountNumberField = value; this.RaisePropertyChanged("bankAccountNumber"); }
        }

        [XmlElement("clientName", IsNullable=true, Order=1)]
        public string clientName {
            get { return this.clientNameField; }
            set { this.clientNameField = value; this.RaisePropertyChanged("clientName"); }
        }

        [XmlElement("marketAccountNumber", IsNullable=true, Order=2)]
        public string marketAccountNumber {
            get { return this.marketAccountNumberField; }
            set { this.marketAccountNumberField = value; this.RaisePropertyChanged("marketAccountNumber"); }
        }

        [XmlElement("investorId", IsNullable=true, Order=3)]
        public string investorId {
            get { return this.investorIdField; }
            set { this.investorIdField = value; this.RaisePropertyChanged("investorId"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientCityResponse : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientCountryResponse : BaseResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientDetailsResponse : BaseResponse {
        private Client[] clientsDetailsField;

        [XmlElement("clientsDetails", IsNullable=true, Order=0)]
        public Client[] clientsDetails {
            get { return this.clientsDetailsField; }
            set { this.clientsDetailsField = value; this.RaisePropertyChanged("clientsDetails"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientDocumentResponse : BaseResponse {
        private string documetField;
        private string fileTypeField;

        [XmlElement("documet", IsNullable=true, Order=0)]
        public string documet {
            get { return this.documetField; }
            set { this.documetField = value; this.RaisePropertyChanged("documet"); }
        }

        [XmlElement("fileType", IsNullable=true, Order=1)]
        public string fileType {
            get { return this.fileTypeField; }
            set { this.fileTypeField = value; this.RaisePropertyChanged("fileType"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class FeedbackTemplatesResponse : BaseResponse {
        private TemplatesModel[] templateModelsField;

        [XmlElement("templateModels", IsNullable=true, Order=0)]
        public TemplatesModel[] templateModels {
            get { return this.templateModelsField; }
            set { this.templateModelsField = value; this.RaisePropertyChanged("templateModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class AccountBalanceModel : object, INotifyPropertyChanged {
        private string linkStatusField;
        private decimal accountLimitField;
        private decimal accountBalanceField;

        [XmlElement("linkStatus", IsNullable=true, Order=0)]
        public string linkStatus {
            get { return this.linkStatusField; }
            set { this.linkStatusField = value; this.RaisePropertyChanged("linkStatus"); }
        }

        [XmlElement("accountLimit", Order=1)]
        public decimal accountLimit {
            get { return this.accountLimitField; }
            set { this.accountLimitField = value; this.RaisePropertyChanged("accountLimit"); }
        }

        [XmlElement("accountBalance", Order=2)]
        public decimal accountBalance {
            get { return this.accountBalanceField; }
            set { this.accountBalanceField = value; this.RaisePropertyChanged("accountBalance"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientRegionModel : object, INotifyPropertyChanged {

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class ClientSearchModel : object, INotifyPropertyChanged {
        private string clientIDField;
        private string latinNameField;
        private string arabicNameField;

        [XmlElement("clientID", IsNullable=true, Order=0)]
        public string clientID {
            get { return this.clientIDField; }
            set { this.clientIDField = value; this.RaisePropertyChanged("clientID"); }
        }

        [XmlElement("latinName", IsNullable=true, Order=1)]
        public string latinName {
            get { return this.latinNameField; }
            set { this.latinNameField = value; this.RaisePropertyChanged("latinName"); }
        }

        [XmlElement("arabicName", IsNullable=true, Order=2)]
        public string arabicName {
            get { return this.arabicNameField; }
            set { this.arabicNameField = value; this.RaisePropertyChanged("arabicName"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.client.backoffice.example/xsd")]
    public partial class CoreCashAccountModel : object, INotifyPropertyChanged {
        private string coreAccountField;
        private string cashAccountField;
        private string cashArabicNameField;
        private string cashLatinNameField;
        private string settlementCurrencyField;
        private string coreArabicNameField;
        private string coreLatinNameField;
        private string priorityField;
        private string primaryAccField;

        [XmlElement("coreAccount", IsNullable=true, Order=0)]
        public string coreAccount {
            get { return this.coreAccountField; }
            set { this.coreAccountField = value; this.RaisePropertyChanged("coreAccount"); }
        }

        [XmlElement("cashAccount", IsNullable=true, Order=1)]
        public string cashAccount {
            get { return this.cashAccountField; }
            set { this.cashAccountField = value; this.RaisePropertyChanged("cashAccount"); }
        }

        [XmlElement("cashArabicName", IsNullable=true, Order=2)]
        public string cashArabicName {
            get { return this.cashArabicNameField; }
            set { this.cashArabicNameField = value; this.RaisePropertyChanged("cashArabicName"); }
        }

        [XmlElement("cashLatinName", IsNullable=true, Order=3)]
        public string cashLatinName {
            get { return this.cashLatinNameField; }
            set { this.cashLatinNameField = value; this.RaisePropertyChanged("cashLatinName"); }
        }

        [XmlElement("settlementCurrency", IsNullable=true, Order=4)]
        public string settlementCurrency {
            get { return this.settlementCurrencyField; }
            set { this.settlementCurrencyField = value; this.RaisePropertyChanged("settlementCurrency"); }
        }

        [XmlElement("coreArabicName", IsNullable=true, Order=5)]
        public string coreArabicName {
            get { return this.coreArabicNameField; }
            set { this.coreArabicNameField = value; this.RaisePropertyChanged("coreArabicName"); }
        }

        [XmlElement("coreLatinName", IsNullable=true, Order=6)]
        public string coreLatinName {
            get { return this.coreLatinNameField; }
            set { this.coreLatinNameField = value; this.RaisePropertyChanged("coreLatinName"); }
        }

        [XmlElement("priority", IsNullable=true, Order=7)]
        public string priority {
            get { return this.priorityField; }
            set { this.priorityField = value; this.RaisePropertyChanged("priority"); }
        }

        [XmlElement("primaryAcc", IsNullable=true, Order=8)]
        public string primaryAcc {
            get { return this.primaryAccField; }
            set { this.primaryAccField = value; this.RaisePropertyChanged("primaryAcc"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
