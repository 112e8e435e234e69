namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.knet.com/xsd")]
    public partial class VwapVolumeResponse : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse {
        
        private long vwapVolumeField;
        
        private bool vwapVolumeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long vwapVolume {
            get {
                return this.vwapVolumeField;
            }
            set {
                this.vwapVolumeField = value;
                this.RaisePropertyChanged("vwapVolume");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vwapVolumeSpecified {
            get {
                return this.vwapVolumeFieldSpecified;
            }
            set {
                this.vwapVolumeFieldSpecified = value;
                this.RaisePropertyChanged("vwapVolumeSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.knet.com/xsd")]
    public partial class OrderGenerationResponse : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse {
        
        private string processIdField;
        
        private string warningCodeField;
        
        private WarningModel[] warningIDsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string processId {
            get {
                return this.processIdField;
            }
            set {
                this.processIdField = value;
                this.RaisePropertyChanged("processId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string warningCode {
            get {
                return this.warningCodeField;
            }
            set {
                this.warningCodeField = value;
                this.RaisePropertyChanged("warningCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warningIDs", IsNullable=true, Order=2)]
        public WarningModel[] warningIDs {
            get {
                return this.warningIDsField;
            }
            set {
                this.warningIDsField = value;
                this.RaisePropertyChanged("warningIDs");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.knet.com/xsd")]
    public partial class TicketResponse : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.BaseResponse {
        
        private string ticketNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubTicketDetailsModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubTicketOrderGenerationModel))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class TicketDetailsModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clientIdField;
        
        private string portfolioIdField;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string portfolioId {
            get {
                return this.portfolioIdField;
            }
            set {
                this.portfolioIdField = value;
                this.RaisePropertyChanged("portfolioId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class SubTicketDetailsModel : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel {
        
        private System.Nullable<decimal> percentageField;
        
        private bool percentageFieldSpecified;
        
        private string subTicketNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
                this.RaisePropertyChanged("percentage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentageSpecified {
            get {
                return this.percentageFieldSpecified;
            }
            set {
                this.percentageFieldSpecified = value;
                this.RaisePropertyChanged("percentageSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string subTicketNumber {
            get {
                return this.subTicketNumberField;
            }
            set {
                this.subTicketNumberField = value;
                this.RaisePropertyChanged("subTicketNumber");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class SubTicketOrderGenerationModel : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.TicketDetailsModel {
        
        private string ticketNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyTicketModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Ticket))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class PlaceTicketModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;
        
        private string assigneeBrokerField;
        
        private string clientArabicNameField;
        
        private int clientIdField;
        
        private bool clientIdFieldSpecified;
        
        private string clientLatinNameField;
        
        private string clientRefField;
        
        private bool exceedTicketQuatityField;
        
        private bool exceedTicketQuatityFieldSpecified;
        
        private long excutedQuantityPerMarketField;
        
        private bool excutedQuantityPerMarketFieldSpecified;
        
        private string expirationDateField;
        
        private bool guaranteeField;
        
        private bool guaranteeFieldSpecified;
        
        private int institOwnerField;
        
        private bool institOwnerFieldSpecified;
        
        private int marketIdField;
        
        private bool marketIdFieldSpecified;
        
        private string masterTicketNumberField;
        
        private string orderSideField;
        
        private int orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private string priceTypeField;
        
        private string productIdField;
        
        private bool proratedTicketField;
        
        private bool proratedTicketFieldSpecified;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        private System.Nullable<decimal> quantityPercentField;
        
        private bool quantityPercentFieldSpecified;
        
        private SubTicketDetailsModel[] subTicketDetailsModelsField;
        
        private string ticketInstructionsField;
        
        private string vwapEndTimeField;
        
        private string vwapStartTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
                this.RaisePropertyChanged("accountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified {
            get {
                return this.accountNumberFieldSpecified;
            }
            set {
                this.accountNumberFieldSpecified = value;
                this.RaisePropertyChanged("accountNumberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string assigneeBroker {
            get {
                return this.assigneeBrokerField;
            }
            set {
                this.assigneeBrokerField = value;
                this.RaisePropertyChanged("assigneeBroker");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientArabicName {
            get {
                return this.clientArabicNameField;
            }
            set {
                this.clientArabicNameField = value;
                this.RaisePropertyChanged("clientArabicName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clientIdSpecified {
            get {
                return this.clientIdFieldSpecified;
            }
            set {
                this.clientIdFieldSpecified = value;
                this.RaisePropertyChanged("clientIdSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string clientLatinName {
            get {
                return this.clientLatinNameField;
            }
            set {
                this.clientLatinNameField = value;
                this.RaisePropertyChanged("clientLatinName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string clientRef {
            get {
                return this.clientRefField;
            }
            set {
                this.clientRefField = value;
                this.RaisePropertyChanged("clientRef");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool exceedTicketQuatity {
            get {
                return this.exceedTicketQuatityField;
            }
            set {
                this.exceedTicketQuatityField = value;
                this.RaisePropertyChanged("exceedTicketQuatity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exceedTicketQuatitySpecified {
            get {
                return this.exceedTicketQuatityFieldSpecified;
            }
            set {
                this.exceedTicketQuatityFieldSpecified = value;
                this.RaisePropertyChanged("exceedTicketQuatitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long excutedQuantityPerMarket {
            get {
                return this.excutedQuantityPerMarketField;
            }
            set {
                this.excutedQuantityPerMarketField = value;
                this.RaisePropertyChanged("excutedQuantityPerMarket");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool excutedQuantityPerMarketSpecified {
            get {
                return this.excutedQuantityPerMarketFieldSpecified;
            }
            set {
                this.excutedQuantityPerMarketFieldSpecified = value;
                this.RaisePropertyChanged("excutedQuantityPerMarketSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
                this.RaisePropertyChanged("expirationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool guarantee {
            get {
                return this.guaranteeField;
            }
            set {
                this.guaranteeField = value;
                this.RaisePropertyChanged("guarantee");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guaranteeSpecified {
            get {
                return this.guaranteeFieldSpecified;
            }
            set {
                this.guaranteeFieldSpecified = value;
                this.RaisePropertyChanged("guaranteeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int institOwner {
            get {
                return this.institOwnerField;
            }
            set {
                this.institOwnerField = value;
                this.RaisePropertyChanged("institOwner");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool institOwnerSpecified {
            get {
                return this.institOwnerFieldSpecified;
            }
            set {
                this.institOwnerFieldSpecified = value;
                this.RaisePropertyChanged("institOwnerSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
                this.RaisePropertyChanged("marketId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIdSpecified {
            get {
                return this.marketIdFieldSpecified;
            }
            set {
                this.marketIdFieldSpecified = value;
                this.RaisePropertyChanged("marketIdSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string masterTicketNumber {
            get {
                return this.masterTicketNumberField;
            }
            set {
                this.masterTicketNumberField = value;
                this.RaisePropertyChanged("masterTicketNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string orderSide {
            get {
                return this.orderSideField;
            }
            set {
                this.orderSideField = value;
                this.RaisePropertyChanged("orderSide");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTypeSpecified {
            get {
                return this.orderTypeFieldSpecified;
            }
            set {
                this.orderTypeFieldSpecified = value;
                this.RaisePropertyChanged("orderTypeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<decimal> price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string priceType {
            get {
                return this.priceTypeField;
            }
            set {
                this.priceTypeField = value;
                this.RaisePropertyChanged("priceType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool proratedTicket {
            get {
                return this.proratedTicketField;
            }
            set {
                this.proratedTicketField = value;
                this.RaisePropertyChanged("proratedTicket");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proratedTicketSpecified {
            get {
                return this.proratedTicketFieldSpecified;
            }
            set {
                this.proratedTicketFieldSpecified = value;
                this.RaisePropertyChanged("proratedTicketSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public System.Nullable<decimal> quantityPercent {
            get {
                return this.quantityPercentField;
            }
            set {
                this.quantityPercentField = value;
                this.RaisePropertyChanged("quantityPercent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantityPercentSpecified {
            get {
                return this.quantityPercentFieldSpecified;
            }
            set {
                this.quantityPercentFieldSpecified = value;
                this.RaisePropertyChanged("quantityPercentSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subTicketDetailsModels", IsNullable=true, Order=21)]
        public SubTicketDetailsModel[] subTicketDetailsModels {
            get {
                return this.subTicketDetailsModelsField;
            }
            set {
                this.subTicketDetailsModelsField = value;
                this.RaisePropertyChanged("subTicketDetailsModels");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string ticketInstructions {
            get {
                return this.ticketInstructionsField;
            }
            set {
                this.ticketInstructionsField = value;
                this.RaisePropertyChanged("ticketInstructions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string vwapEndTime {
            get {
                return this.vwapEndTimeField;
            }
            set {
                this.vwapEndTimeField = value;
                this.RaisePropertyChanged("vwapEndTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public string vwapStartTime {
            get {
                return this.vwapStartTimeField;
            }
            set {
                this.vwapStartTimeField = value;
                this.RaisePropertyChanged("vwapStartTime");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Ticket))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class ModifyTicketModel : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.PlaceTicketModel {
        
        private string ticketNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ticketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                this.RaisePropertyChanged("ticketNumber");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.institutionalTrading.knet.com/xsd")]
    public partial class Ticket : VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.ModifyTicketModel {
        
        private string accountArabicNarativeField;
        
        private string accountNarativeField;
        
        private System.Nullable<System.DateTime> creationDateField;
        
        private bool creationDateFieldSpecified;
        
        private string creatorBrokerField;
        
        private long filledQuantityField;
        
        private bool filledQuantityFieldSpecified;
        
        private bool hasOrdersField;
        
        private bool hasOrdersFieldSpecified;
        
        private bool hasSubTicketsField;
        
        private bool hasSubTicketsFieldSpecified;
        
        private long leavesQuantityField;
        
        private bool leavesQuantityFieldSpecified;
        
        private long notRoutedQuantityField;
        
        private bool notRoutedQuantityFieldSpecified;
        
        private long notWorkingQuantityField;
        
        private bool notWorkingQuantityFieldSpecified;
        
        private string portfolioStatusField;
        
        private string quantityPriceTypeField;
        
        private long routedQuantityField;
        
        private bool routedQuantityFieldSpecified;
        
        private string ticketStatusField;
        
        private System.Nullable<decimal> totalAveragePriceField;
        
        private bool totalAveragePriceFieldSpecified;
        
        private long totalExecutedQuantityField;
        
        private bool totalExecutedQuantityFieldSpecified;
        
        private long totalPlacedQuantityField;
        
        private bool totalPlacedQuantityFieldSpecified;
        
        private System.Nullable<decimal> total_executed_valueField;
        
        private bool total_executed_valueFieldSpecified;
        
        private long unassignedQuantityField;
        
        private bool unassignedQuantityFieldSpecified;
        
        private long workingQuantityField;
        
        private bool workingQuantityFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountArabicNarative {
            get {
                return this.accountArabicNarativeField;
            }
            set {
                this.accountArabicNarativeField = value;
                this.RaisePropertyChanged("accountArabicNarative");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string accountNarative {
            get {
                return this.accountNarativeField;
            }
            set {
                this.accountNarativeField = value;
                this.RaisePropertyChanged("accountNarative");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> creationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
                this.RaisePropertyChanged("creationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            set {
                this.creationDateFieldSpecified = value;
                this.RaisePropertyChanged("creationDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string creatorBroker {
            get {
                return this.creatorBrokerField;
            }
            set {
                this.creatorBrokerField = value;
                this.RaisePropertyChanged("creatorBroker");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long filledQuantity {
            get {
                return this.filledQuantityField;
            }
            set {
                this.filledQuantityField = value;
                this.RaisePropertyChanged("filledQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filledQuantitySpecified {
            get {
                return this.filledQuantityFieldSpecified;
            }
            set {
                this.filledQuantityFieldSpecified = value;
                this.RaisePropertyChanged("filledQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool hasOrders {
            get {
                return this.hasOrdersField;
            }
            set {
                this.hasOrdersField = value;
                this.RaisePropertyChanged("hasOrders");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasOrdersSpecified {
            get {
                return this.hasOrdersFieldSpecified;
            }
            set {
                this.hasOrdersFieldSpecified = value;
                this.RaisePropertyChanged("hasOrdersSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool hasSubTickets {
            get {
                return this.hasSubTicketsField;
            }
            set {
                this.hasSubTicketsField = value;
                this.RaisePropertyChanged("hasSubTickets");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSubTicketsSpecified {
            get {
                return this.hasSubTicketsFieldSpecified;
            }
            set {
                this.hasSubTicketsFieldSpecified = value;
                this.RaisePropertyChanged("hasSubTicketsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long leavesQuantity {
            get {
                return this.leavesQuantityField;
            }
            set {
                this.leavesQuantityField = value;
                this.RaisePropertyChanged("leavesQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool leavesQuantitySpecified {
            get {
                return this.leavesQuantityFieldSpecified;
            }
            set {
                this.leavesQuantityFieldSpecified = value;
                this.RaisePropertyChanged("leavesQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long notRoutedQuantity {
            get {
                return this.notRoutedQuantityField;
            }
            set {
                this.notRoutedQuantityField = value;
                this.RaisePropertyChanged("notRoutedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notRoutedQuantitySpecified {
            get {
                return this.notRoutedQuantityFieldSpecified;
            }
            set {
                this.notRoutedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("notRoutedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long notWorkingQuantity {
            get {
                return this.notWorkingQuantityField;
            }
            set {
                this.notWorkingQuantityField = value;
                this.RaisePropertyChanged("notWorkingQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notWorkingQuantitySpecified {
            get {
                return this.notWorkingQuantityFieldSpecified;
            }
            set {
                this.notWorkingQuantityFieldSpecified = value;
                this.RaisePropertyChanged("notWorkingQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string portfolioStatus {
            get {
                return this.portfolioStatusField;
            }
            set {
                this.portfolioStatusField = value;
                this.RaisePropertyChanged("portfolioStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string quantityPriceType {
            get {
                return this.quantityPriceTypeField;
            }
            set {
                this.quantityPriceTypeField = value;
                this.RaisePropertyChanged("quantityPriceType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public long routedQuantity {
            get {
                return this.routedQuantityField;
            }
            set {
                this.routedQuantityField = value;
                this.RaisePropertyChanged("routedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool routedQuantitySpecified {
            get {
                return this.routedQuantityFieldSpecified;
            }
            set {
                this.routedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("routedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string ticketStatus {
            get {
                return this.ticketStatusField;
            }
            set {
                this.ticketStatusField = value;
                this.RaisePropertyChanged("ticketStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<decimal> totalAveragePrice {
            get {
                return this.totalAveragePriceField;
            }
            set {
                this.totalAveragePriceField = value;
                this.RaisePropertyChanged("totalAveragePrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalAveragePriceSpecified {
            get {
                return this.totalAveragePriceFieldSpecified;
            }
            set {
                this.totalAveragePriceFieldSpecified = value;
                this.RaisePropertyChanged("totalAveragePriceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public long totalExecutedQuantity {
            get {
                return this.totalExecutedQuantityField;
            }
            set {
                this.totalExecutedQuantityField = value;
                this.RaisePropertyChanged("totalExecutedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalExecutedQuantitySpecified {
            get {
                return this.totalExecutedQuantityFieldSpecified;
            }
            set {
                this.totalExecutedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("totalExecutedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public long totalPlacedQuantity {
            get {
                return this.totalPlacedQuantityField;
            }
            set {
                this.totalPlacedQuantityField = value;
                this.RaisePropertyChanged("totalPlacedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalPlacedQuantitySpecified {
            get {
                return this.totalPlacedQuantityFieldSpecified;
            }
            set {
                this.totalPlacedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("totalPlacedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public System.Nullable<decimal> total_executed_value {
            get {
                return this.total_executed_valueField;
            }
            set {
                this.total_executed_valueField = value;
                this.RaisePropertyChanged("total_executed_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_executed_valueSpecified {
            get {
                return this.total_executed_valueFieldSpecified;
            }
            set {
                this.total_executed_valueFieldSpecified = value;
                this.RaisePropertyChanged("total_executed_valueSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public long unassignedQuantity {
            get {
                return this.unassignedQuantityField;
            }
            set {
                this.unassignedQuantityField = value;
                this.RaisePropertyChanged("unassignedQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unassignedQuantitySpecified {
            get {
                return this.unassignedQuantityFieldSpecified;
            }
            set {
                this.unassignedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("unassignedQuantitySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public long workingQuantity {
            get {
                return this.workingQuantityField;
            }
            set {
                this.workingQuantityField = value;
                this.RaisePropertyChanged("workingQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workingQuantitySpecified {
            get {
                return this.workingQuantityFieldSpecified;
            }
            set {
                this.workingQuantityFieldSpecified = value;
                this.RaisePropertyChanged("workingQuantitySpecified");
            }
        }
    }
}
