namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseTicketOperationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrokerTicketOperationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelSuspendTicketRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AttachDeAttachRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApproveTicketOrdersRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderGenerationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketPriceRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VwapVloumeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModifyTicketRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AvailableTicketsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSubTicketRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.base.vendor.example/xsd")]
    public partial class BaseRequest : object, System.ComponentModel.INotifyPropertyChanged {
        private string languageField;
        private string sessionIDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language {
            get { return this.languageField; }
            set { this.languageField = value; this.RaisePropertyChanged("language"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID {
            get { return this.sessionIDField; }
            set { this.sessionIDField = value; this.RaisePropertyChanged("sessionID"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrokerTicketOperationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelSuspendTicketRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AttachDeAttachRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApproveTicketOrdersRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderGenerationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TicketPriceRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VwapVloumeRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class BaseTicketOperationRequest : BaseRequest {
        private string ticketNumberField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ticketNumber {
            get { return this.ticketNumberField; }
            set { this.ticketNumberField = value; this.RaisePropertyChanged("ticketNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class BrokerTicketOperationRequest : BaseTicketOperationRequest {
        private string brokerIDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string brokerID {
            get { return this.brokerIDField; }
            set { this.brokerIDField = value; this.RaisePropertyChanged("brokerID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class CancelSuspendTicketRequest : BaseTicketOperationRequest {
        private string passwordField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class AttachDeAttachRequest : BaseTicketOperationRequest {
        private string attachTypeField;
        private string orderIdsField;
        private string warningCodeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string attachType {
            get { return this.attachTypeField; }
            set { this.attachTypeField = value; this.RaisePropertyChanged("attachType"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string orderIds {
            get { return this.orderIdsField; }
            set { this.orderIdsField = value; this.RaisePropertyChanged("orderIds"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string warningCode {
            get { return this.warningCodeField; }
            set { this.warningCodeField = value; this.RaisePropertyChanged("warningCode"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class ApproveTicketOrdersRequest : BaseTicketOperationRequest {
        private string orderIdsField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string orderIds {
            get { return this.orderIdsField; }
            set { this.orderIdsField = value; this.RaisePropertyChanged("orderIds"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class OrderGenerationRequest : BaseTicketOperationRequest {
        private string accountNoField;
        private bool autoAcceptOrdersField;
        private bool autoAcceptOrdersFieldSpecified;
        private string clientIdField;
        private long disclosedVolumeField;
        private bool disclosedVolumeFieldSpecified;
        private string fillTermField;
        private string loginPasswordField;
        private long minQuantityField;
        private bool minQuantityFieldSpecified;
        private long noOfOrdersField;
        private bool noOfOrdersFieldSpecified;
        private decimal orderPriceField;
        private bool orderPriceFieldSpecified;
        private long orderQuantityField;
        private bool orderQuantityFieldSpecified;
        private string orderTypeField;
        private SubTicketOrderGenerationModel[] suTicketOrderGenerationModelsField;
        private string warningCodeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountNo {
            get { return this.accountNoField; }
            set { this.accountNoField = value; this.RaisePropertyChanged("accountNo"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool autoAcceptOrders {
            get { return this.autoAcceptOrdersField; }
            set { this.autoAcceptOrdersField = value; this.RaisePropertyChanged("autoAcceptOrders"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoAcceptOrdersSpecified {
            get { return this.autoAcceptOrdersFieldSpecified; }
            set { this.autoAcceptOrdersFieldSpecified = value; this.RaisePropertyChanged("autoAcceptOrdersSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long disclosedVolume {
            get { return this.disclosedVolumeField; }
            set { this.disclosedVolumeField = value; this.RaisePropertyChanged("disclosedVolume"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disclosedVolumeSpecified {
            get { return this.disclosedVolumeFieldSpecified; }
            set { this.disclosedVolumeFieldSpecified = value; this.RaisePropertyChanged("disclosedVolumeSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string fillTerm {
            get { return this.fillTermField; }
            set { this.fillTermField = value; this.RaisePropertyChanged("fillTerm"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string loginPassword {
            get { return this.loginPasswordField; }
            set { this.loginPasswordField = value; this.RaisePropertyChanged("loginPassword"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long minQuantity {
            get { return this.minQuantityField; }
            set { this.minQuantityField = value; this.RaisePropertyChanged("minQuantity"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQuantitySpecified {
            get { return this.minQuantityFieldSpecified; }
            set { this.minQuantityFieldSpecified = value; this.RaisePropertyChanged("minQuantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long noOfOrders {
            get { return this.noOfOrdersField; }
            set { this.noOfOrdersField = value; this.RaisePropertyChanged("noOfOrders"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noOfOrdersSpecified {
            get { return this.noOfOrdersFieldSpecified; }
            set { this.noOfOrdersFieldSpecified = value; this.RaisePropertyChanged("noOfOrdersSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal orderPrice {
            get { return this.orderPriceField; }
            set { this.orderPriceField = value; this.RaisePropertyChanged("orderPrice"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderPriceSpecified {
            get { return this.orderPriceFieldSpecified; }
            set { this.orderPriceFieldSpecified = value; this.RaisePropertyChanged("orderPriceSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long orderQuantity {
            get { return this.orderQuantityField; }
            set { this.orderQuantityField = value; this.RaisePropertyChanged("orderQuantity"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderQuantitySpecified {
            get { return this.orderQuantityFieldSpecified; }
            set { this.orderQuantityFieldSpecified = value; this.RaisePropertyChanged("orderQuantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [System.Xml.Serialization.XmlElementAttribute("suTicketOrderGenerationModels", IsNullable=true, Order=11)]
        public SubTicketOrderGenerationModel[] suTicketOrderGenerationModels {
            get { return this.suTicketOrderGenerationModelsField; }
            set { this.suTicketOrderGenerationModelsField = value; this.RaisePropertyChanged("suTicketOrderGenerationModels"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string warningCode {
            get { return this.warningCodeField; }
            set { this.warningCodeField = value; this.RaisePropertyChanged("warningCode"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class TicketPriceRequest : BaseTicketOperationRequest {
        private int marketIDField;
        private bool marketIDFieldSpecified;
        private string productIDField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified {
            get { return this.marketIDFieldSpecified; }
            set { this.marketIDFieldSpecified = value; this.RaisePropertyChanged("marketIDSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string productID {
            get { return this.productIDField; }
            set { this.productIDField = value; this.RaisePropertyChanged("productID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class VwapVloumeRequest : BaseTicketOperationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class TicketRequest : BaseRequest {
        private PlaceTicketModel placeTicketModelField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public PlaceTicketModel placeTicketModel {
            get { return this.placeTicketModelField; }
            set { this.placeTicketModelField = value; this.RaisePropertyChanged("placeTicketModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class ModifyTicketRequest : BaseRequest {
        private ModifyTicketModel modifyTicketModelField;
        private string warningCodeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ModifyTicketModel modifyTicketModel {
            get { return this.modifyTicketModelField; }
            set { this.modifyTicketModelField = value; this.RaisePropertyChanged("modifyTicketModel"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string warningCode {
            get { return this.warningCodeField; }
            set { this.warningCodeField = value; this.RaisePropertyChanged("warningCode"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class AvailableTicketsRequest : BaseRequest {
        private long accountNumberField;
        private bool accountNumberFieldSpecified;
        private string assigneeBrokerField;
        private string clientIdField;
        private string createdByField;
        private string fromDateField;
        private int marketIdField;
        private bool marketIdFieldSpecified;
        private string orderSideField;
        private string orderTypeField;
        private bool outstandingFlagField;
        private bool outstandingFlagFieldSpecified;
        private string productIdField;
        private string statusField;
        private string ticketNumberField;
        private string toDateField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; this.RaisePropertyChanged("accountNumber"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified {
            get { return this.accountNumberFieldSpecified; }
            set { this.accountNumberFieldSpecified = value; this.RaisePropertyChanged("accountNumberSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string assigneeBroker {
            get { return this.assigneeBrokerField; }
            set { this.assigneeBrokerField = value; this.RaisePropertyChanged("assigneeBroker"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientId {
            get { return this.clientIdField; }
            set { this.clientIdField = value; this.RaisePropertyChanged("clientId"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string createdBy {
            get { return this.createdByField; }
            set { this.createdByField = value; this.RaisePropertyChanged("createdBy"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string fromDate {
            get { return this.fromDateField; }
            set { this.fromDateField = value; this.RaisePropertyChanged("fromDate"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int marketId {
            get { return this.marketIdField; }
            set { this.marketIdField = value; this.RaisePropertyChanged("marketId"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIdSpecified {
            get { return this.marketIdFieldSpecified; }
            set { this.marketIdFieldSpecified = value; this.RaisePropertyChanged("marketIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string orderSide {
            get { return this.orderSideField; }
            set { this.orderSideField = value; this.RaisePropertyChanged("orderSide"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string orderType {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; this.RaisePropertyChanged("orderType"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool outstandingFlag {
            get { return this.outstandingFlagField; }
            set { this.outstandingFlagField = value; this.RaisePropertyChanged("outstandingFlag"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outstandingFlagSpecified {
            get { return this.outstandingFlagFieldSpecified; }
            set { this.outstandingFlagFieldSpecified = value; this.RaisePropertyChanged("outstandingFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string productId {
            get { return this.productIdField; }
            set { this.productIdField = value; this.RaisePropertyChanged("productId"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string ticketNumber {
            get { return this.ticketNumberField; }
            set { this.ticketNumberField = value; this.RaisePropertyChanged("ticketNumber"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string toDate {
            get { return this.toDateField; }
            set { this.toDateField = value; this.RaisePropertyChanged("toDate"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.institutionalTrading.vendor.example/xsd")]
    public partial class GetSubTicketRequest : BaseRequest {
        private string masterTickertNumberField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string masterTickertNumber {
            get { return this.masterTickertNumberField; }
            set { this.masterTickertNumberField = value; this.RaisePropertyChanged("masterTickertNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.vendor.example/xsd")]
    public partial class TicketOperationResponse : BaseResponse {
        private string warningCodeField;
        private WarningModel[] warningListField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string warningCode {
            get { return this.warningCodeField; }
            set { this.warningCodeField = value; this.RaisePropertyChanged("warningCode"); }
        }

        [System.Xml.Serialization.XmlElementAttribute("warningList", IsNullable=true, Order=1)]
        public WarningModel[] warningList {
            get { return this.warningListField; }
            set { this.warningListField = value; this.RaisePropertyChanged("warningList"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.institutionalTrading.vendor.example/xsd")]
    public partial class OrderMonitorResponse : BaseResponse {
        private OrderMonitorModel[] orderMonitorModelsField;

        [System.Xml.Serialization.XmlElementAttribute("orderMonitorModels", IsNullable=true, Order=0)]
        public OrderMonitorModel[] orderMonitorModels {
            get { return this.orderMonitorModelsField; }
            set { this.orderMonitorModelsField = value; this.RaisePropertyChanged("orderMonitorModels"); }
        }
    }
}
