#pragma warning disable 1591

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientSearchResponse : BaseResponse {
        
        private ClientSearchModel[] clientSearchModelsField;
        
        private bool hasMoreResultsField;
        
        private bool hasMoreResultsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("clientSearchModels", IsNullable=true, Order=0)]
        public ClientSearchModel[] clientSearchModels {
            get {
                return this.clientSearchModelsField;
            }
            set {
                this.clientSearchModelsField = value;
                RaisePropertyChanged("clientSearchModels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool hasMoreResults {
            get {
                return this.hasMoreResultsField;
            }
            set {
                this.hasMoreResultsField = value;
                RaisePropertyChanged("hasMoreResults");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasMoreResultsSpecified {
            get {
                return this.hasMoreResultsFieldSpecified;
            }
            set {
                this.hasMoreResultsFieldSpecified = value;
                RaisePropertyChanged("hasMoreResultsSpecified");
            }
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientRegionResponse : BaseResponse {
        
        private ClientRegionModel[] clientRegionModelField;
        
        [System.Xml.Serialization.XmlElementAttribute("clientRegionModel", IsNullable=true, Order=0)]
        public ClientRegionModel[] clientRegionModel {
            get {
                return this.clientRegionModelField;
            }
            set {
                this.clientRegionModelField = value;
                RaisePropertyChanged("clientRegionModel");
            }
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CoreCashAccountResponse : BaseResponse {
        
        private CoreCashAccountModel[] cashAccountModelField;
        
        [System.Xml.Serialization.XmlElementAttribute("cashAccountModel", IsNullable=true, Order=0)]
        public CoreCashAccountModel[] cashAccountModel {
            get {
                return this.cashAccountModelField;
            }
            set {
                this.cashAccountModelField = value;
                RaisePropertyChanged("cashAccountModel");
            }
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AccountBalanceResponse : BaseResponse {
        
        private AccountBalanceModel accountbalanceModedField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public AccountBalanceModel accountbalanceModed {
            get {
                return this.accountbalanceModedField;
            }
            set {
                this.accountbalanceModedField = value;
                RaisePropertyChanged("accountbalanceModed");
            }
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientInformationResponse : BaseResponse {
        
        private ClientInformationModel clientInformationModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ClientInformationModel clientInformationModel {
            get {
                return this.clientInformationModelField;
            }
            set {
                this.clientInformationModelField = value;
                RaisePropertyChanged("clientInformationModel");
            }
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.client.backoffice.example/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientInformationModel : ClientDetailsModel {
        
        private string arabicNameField;
        
        private System.Nullable<System.DateTime> brithDateField;
        
        private bool brithDateFieldSpecified;
        
        private string cityArabicNameField;
        
        private string cityEnglishNameField;
        
        private ClientChannelModel[] clientChannelsField;
        
        private ClientPortfolioModel[] clientPortfoliosField;
        
        private string countryArabicNameField;
        
        private string countryEnglishNameField;
        
        private DocumentModel[] documentModelsField;
        
        private string faxNumberField;
        
        private string latinNameField;
        
        private string regionArabicNameField;
        
        private string regionEnglishNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string arabicName {
            get {
                return this.arabicNameField;
            }
            set {
                this.arabicNameField = value;
                RaisePropertyChanged("arabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> brithDate {
            get {
                return this.brithDateField;
            }
            set {
                this.brithDateField = value;
                RaisePropertyChanged("brithDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool brithDateSpecified {
            get {
                return this.brithDateFieldSpecified;
            }
            set {
                this.brithDateFieldSpecified = value;
                RaisePropertyChanged("brithDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string cityArabicName {
            get {
                return this.cityArabicNameField;
            }
            set {
                this.cityArabicNameField = value;
                RaisePropertyChanged("cityArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string cityEnglishName {
            get {
                return this.cityEnglishNameField;
            }
            set {
                this.cityEnglishNameField = value;
                RaisePropertyChanged("cityEnglishName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clientChannels", IsNullable=true, Order=4)]
        public ClientChannelModel[] clientChannels {
            get {
                return this.clientChannelsField;
            }
            set {
                this.clientChannelsField = value;
                RaisePropertyChanged("clientChannels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clientPortfolios", IsNullable=true, Order=5)]
        public ClientPortfolioModel[] clientPortfolios {
            get {
                return this.clientPortfoliosField;
            }
            set {
                this.clientPortfoliosField = value;
                RaisePropertyChanged("clientPortfolios");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string countryArabicName {
            get {
                return this.countryArabicNameField;
            }
            set {
                this.countryArabicNameField = value;
                RaisePropertyChanged("countryArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string countryEnglishName {
            get {
                return this.countryEnglishNameField;
            }
            set {
                this.countryEnglishNameField = value;
                RaisePropertyChanged("countryEnglishName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("documentModels", IsNullable=true, Order=8)]
        public DocumentModel[] documentModels {
            get {
                return this.documentModelsField;
            }
            set {
                this.documentModelsField = value;
                RaisePropertyChanged("documentModels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string faxNumber {
            get {
                return this.faxNumberField;
            }
            set {
                this.faxNumberField = value;
                RaisePropertyChanged("faxNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string latinName {
            get {
                return this.latinNameField;
            }
            set {
                this.latinNameField = value;
                RaisePropertyChanged("latinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string regionArabicName {
            get {
                return this.regionArabicNameField;
            }
            set {
                this.regionArabicNameField = value;
                RaisePropertyChanged("regionArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string regionEnglishName {
            get {
                return this.regionEnglishNameField;
            }
            set {
                this.regionEnglishNameField = value;
                RaisePropertyChanged("regionEnglishName");
            }
        }
    }
}

#pragma warning restore 1591
