namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://webservice.conditionalOrder.vendor.example")]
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
    [XmlType(Namespace="http://model.base.knet.com/xsd")]
    [XmlInclude(typeof(OrderResponse))]
    [XmlInclude(typeof(ConditionalOrderResponse))]
    [XmlInclude(typeof(ActivateSuspendCOResponse))]
    [XmlInclude(typeof(DeleteConditionalOrderResponse))]
    [XmlInclude(typeof(GetBasketOrderConditionsResponse))]
    [XmlInclude(typeof(GetCOOrdersResponse))]
    [XmlInclude(typeof(SendNowConditionalOrdersResponse))]
    public partial class BaseResponse : object, INotifyPropertyChanged {
        private string replyCodeField;
        private string replyMessageField;

        [XmlElement("replyCode", IsNullable=true, Order=0)]
        public string replyCode {
            get { return this.replyCodeField; }
            set { this.replyCodeField = value; this.RaisePropertyChanged("replyCode"); }
        }

        [XmlElement("replyMessage", IsNullable=true, Order=1)]
        public string replyMessage {
            get { return this.replyMessageField; }
            set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); }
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
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ActivateSuspendCORequest : BaseRequest {
        private string actionField;
        private string conditionalBasketOrderNumberField;
        private string passwordField;
        private string warningConfirmationField;

        [XmlElement("action", IsNullable=true, Order=0)]
        public string action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        [XmlElement("conditionalBasketOrderNumber", IsNullable=true, Order=1)]
        public string conditionalBasketOrderNumber {
            get { return this.conditionalBasketOrderNumberField; }
            set { this.conditionalBasketOrderNumberField = value; this.RaisePropertyChanged("conditionalBasketOrderNumber"); }
        }

        [XmlElement("password", IsNullable=true, Order=2)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("warningConfirmation", IsNullable=true, Order=3)]
        public string warningConfirmation {
            get { return this.warningConfirmationField; }
            set { this.warningConfirmationField = value; this.RaisePropertyChanged("warningConfirmation"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class DeleteCORequest : BaseRequest {
        private string itemIDField;

        [XmlElement("itemID", IsNullable=true, Order=0)]
        public string itemID {
            get { return this.itemIDField; }
            set { this.itemIDField = value; this.RaisePropertyChanged("itemID"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class GetBasketOrderConditionsRequest : BaseRequest {
        private string conditionalOrderNumberField;

        [XmlElement("conditionalOrderNumber", IsNullable=true, Order=0)]
        public string conditionalOrderNumber {
            get { return this.conditionalOrderNumberField; }
            set { this.conditionalOrderNumberField = value; this.RaisePropertyChanged("conditionalOrderNumber"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ModifyCORequest : BaseRequest {
        private ModifyConditionalOrderModel modifyConditionalOrderModelField;

        [XmlElement("modifyConditionalOrderModel", IsNullable=true, Order=0)]
        public ModifyConditionalOrderModel modifyConditionalOrderModel {
            get { return this.modifyConditionalOrderModelField; }
            set { this.modifyConditionalOrderModelField = value; this.RaisePropertyChanged("modifyConditionalOrderModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class SaveConditionalOrderRequest : BaseRequest {
        private SaveConditionalOrderModel saveConditionalOrderModelField;

        [XmlElement("saveConditionalOrderModel", IsNullable=true, Order=0)]
        public SaveConditionalOrderModel saveConditionalOrderModel {
            get { return this.saveConditionalOrderModelField; }
            set { this.saveConditionalOrderModelField = value; this.RaisePropertyChanged("saveConditionalOrderModel"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class SendNowConditionalOrdersRequest : BaseRequest {
        private string conditionalBasketOrderNumberField;
        private string passwordField;
        private string ignoreAllWarningsField;

        [XmlElement("conditionalBasketOrderNumber", IsNullable=true, Order=0)]
        public string conditionalBasketOrderNumber {
            get { return this.conditionalBasketOrderNumberField; }
            set { this.conditionalBasketOrderNumberField = value; this.RaisePropertyChanged("conditionalBasketOrderNumber"); }
        }

        [XmlElement("password", IsNullable=true, Order=1)]
        public string password {
            get { return this.passwordField; }
            set { this.passwordField = value; this.RaisePropertyChanged("password"); }
        }

        [XmlElement("ignoreAllWarnings", IsNullable=true, Order=2)]
        public string ignoreAllWarnings {
            get { return this.ignoreAllWarningsField; }
            set { this.ignoreAllWarningsField = value; this.RaisePropertyChanged("ignoreAllWarnings"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ActivateSuspendCOResponse : BaseResponse {
        private ConditionalOrderConfirmationModal[] conditionalOrderConfirmationModalsField;

        [XmlElement("conditionalOrderConfirmationModals", IsNullable=true, Order=0)]
        public ConditionalOrderConfirmationModal[] conditionalOrderConfirmationModals {
            get { return this.conditionalOrderConfirmationModalsField; }
            set { this.conditionalOrderConfirmationModalsField = value; this.RaisePropertyChanged("conditionalOrderConfirmationModals"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ConditionalOrderResponse : OrderResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class DeleteConditionalOrderResponse : BaseResponse {
        private OutputListModal[] outputListModalField;

        [XmlElement("outputListModal", IsNullable=true, Order=0)]
        public OutputListModal[] outputListModal {
            get { return this.outputListModalField; }
            set { this.outputListModalField = value; this.RaisePropertyChanged("outputListModal"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class GetBasketOrderConditionsResponse : BaseResponse {
        private ExpressionsListModel[][] conditionsListModelField;
        private string isActiveField;
        private string itemExpiryDateField;
        private string validityPeriodField;

        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem("conditionExpModel")]
        [XmlArrayItem("expressionsListModel", NestingLevel=1)]
        public ExpressionsListModel[][] conditionsListModel {
            get { return this.conditionsListModelField; }
            set { this.conditionsListModelField = value; this.RaisePropertyChanged("conditionsListModel"); }
        }

        [XmlElement("isActive", IsNullable=true, Order=1)]
        public string isActive {
            get { return this.isActiveField; }
            set { this.isActiveField = value; this.RaisePropertyChanged("isActive"); }
        }

        [XmlElement("itemExpiryDate", IsNullable=true, Order=2)]
        public string itemExpiryDate {
            get { return this.itemExpiryDateField; }
            set { this.itemExpiryDateField = value; this.RaisePropertyChanged("itemExpiryDate"); }
        }

        [XmlElement("validityPeriod", IsNullable=true, Order=3)]
        public string validityPeriod {
            get { return this.validityPeriodField; }
            set { this.validityPeriodField = value; this.RaisePropertyChanged("validityPeriod"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class GetCOOrdersResponse : BaseResponse {
        private ConditionalBasketOrderMonitorModels[] conditionalBasketOrderMonitorModelsField;

        [XmlElement("conditionalBasketOrderMonitorModels", IsNullable=true, Order=0)]
        public ConditionalBasketOrderMonitorModels[] conditionalBasketOrderMonitorModels {
            get { return this.conditionalBasketOrderMonitorModelsField; }
            set { this.conditionalBasketOrderMonitorModelsField = value; this.RaisePropertyChanged("conditionalBasketOrderMonitorModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class SendNowConditionalOrdersResponse : BaseResponse {
        private ConditionalOrderConfirmationModels[] conditionalOrderConfirmationModelsField;

        [XmlElement("conditionalOrderConfirmationModels", IsNullable=true, Order=0)]
        public ConditionalOrderConfirmationModels[] conditionalOrderConfirmationModels {
            get { return this.conditionalOrderConfirmationModelsField; }
            set { this.conditionalOrderConfirmationModelsField = value; this.RaisePropertyChanged("conditionalOrderConfirmationModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ConditionalBasketOrderMonitorModels : BasketOrderMonitorModel {
        private string activationDateField;
        private string clientID1Field;
        private string createdByField;
        private string createdDateField;
        private string immediateSendDateField;
        private string itemExpiryDateField;
        private string itemIDField;
        private string itemStatusField;
        private string modifiedByField;
        private string modifiedDateField;
        private string orderExpiryDateField;
        private string orderNoField;
        private string placingDateField;
        private string planIDField;
        private string validityPeriodField;

        [XmlElement("activationDate", IsNullable=true, Order=0)]
        public string activationDate {
            get { return this.activationDateField; }
            set { this.activationDateField = value; this.RaisePropertyChanged("activationDate"); }
        }

        [XmlElement("clientID1", IsNullable=true, Order=1)]
        public string clientID1 {
            get { return this.clientID1Field; }
            set { this.clientID1Field = value; this.RaisePropertyChanged("clientID1"); }
        }

        [XmlElement("createdBy", IsNullable=true, Order=2)]
        public string createdBy {
            get { return this.createdByField; }
            set { this.createdByField = value; this.RaisePropertyChanged("createdBy"); }
        }

        [XmlElement("createdDate", IsNullable=true, Order=3)]
        public string createdDate {
            get { return this.createdDateField; }
            set { this.createdDateField = value; this.RaisePropertyChanged("createdDate"); }
        }

        [XmlElement("immediateSendDate", IsNullable=true, Order=4)]
        public string immediateSendDate {
            get { return this.immediateSendDateField; }
            set { this.immediateSendDateField = value; this.RaisePropertyChanged("immediateSendDate"); }
        }

        [XmlElement("itemExpiryDate", IsNullable=true, Order=5)]
        public string itemExpiryDate {
            get { return this.itemExpiryDateField; }
            set { this.itemExpiryDateField = value; this.RaisePropertyChanged("itemExpiryDate"); }
        }

        [XmlElement("itemID", IsNullable=true, Order=6)]
        public string itemID {
            get { return this.itemIDField; }
            set { this.itemIDField = value; this.RaisePropertyChanged("itemID"); }
        }

        [XmlElement("itemStatus", IsNullable=true, Order=7)]
        public string itemStatus {
            get { return this.itemStatusField; }
            set { this.itemStatusField = value; this.RaisePropertyChanged("itemStatus"); }
        }

        [XmlElement("modifiedBy", IsNullable=true, Order=8)]
        public string modifiedBy {
            get { return this.modifiedByField; }
            set { this.modifiedByField = value; this.RaisePropertyChanged("modifiedBy"); }
        }

        [XmlElement("modifiedDate", IsNullable=true, Order=9)]
        public string modifiedDate {
            get { return this.modifiedDateField; }
            set { this.modifiedDateField = value; this.RaisePropertyChanged("modifiedDate"); }
        }

        [XmlElement("orderExpiryDate", IsNullable=true, Order=10)]
        public string orderExpiryDate {
            get { return this.orderExpiryDateField; }
            set { this.orderExpiryDateField = value; this.RaisePropertyChanged("orderExpiryDate"); }
        }

        [XmlElement("orderNo", IsNullable=true, Order=11)]
        public string orderNo {
            get { return this.orderNoField; }
            set { this.orderNoField = value; this.RaisePropertyChanged("orderNo"); }
        }

        [XmlElement("placingDate", IsNullable=true, Order=12)]
        public string placingDate {
            get { return this.placingDateField; }
            set { this.placingDateField = value; this.RaisePropertyChanged("placingDate"); }
        }

        [XmlElement("planID", IsNullable=true, Order=13)]
        public string planID {
            get { return this.planIDField; }
            set { this.planIDField = value; this.RaisePropertyChanged("planID"); }
        }

        [XmlElement("validityPeriod", IsNullable=true, Order=14)]
        public string validityPeriod {
            get { return this.validityPeriodField; }
            set { this.validityPeriodField = value; this.RaisePropertyChanged("validityPeriod"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ExpressionsListModel : object, INotifyPropertyChanged {
        private string expressionItemField;
        private string prd_market_idField;
        private string expressionTypeField;
        private string index_market_idField;
        private string market_indexField;
        private string item_attachField;
        private string operatorField;
        private string valueField;
        private string variableField;

        [XmlElement("expressionItem", IsNullable=true, Order=0)]
        public string expressionItem {
            get { return this.expressionItemField; }
            set { this.expressionItemField = value; this.RaisePropertyChanged("expressionItem"); }
        }

        [XmlElement("prd_market_id", IsNullable=true, Order=1)]
        public string prd_market_id {
            get { return this.prd_market_idField; }
            set { this.prd_market_idField = value; this.RaisePropertyChanged("prd_market_id"); }
        }

        [XmlElement("expressionType", IsNullable=true, Order=2)]
        public string expressionType {
            get { return this.expressionTypeField; }
            set { this.expressionTypeField = value; this.RaisePropertyChanged("expressionType"); }
        }

        [XmlElement("index_market_id", IsNullable=true, Order=3)]
        public string index_market_id {
            get { return this.index_market_idField; }
            set { this.index_market_idField = value; this.RaisePropertyChanged("index_market_id"); }
        }

        [XmlElement("market_index", IsNullable=true, Order=4)]
        public string market_index {
            get { return this.market_indexField; }
            set { this.market_indexField = value; this.RaisePropertyChanged("market_index"); }
        }

        [XmlElement("item_attach", IsNullable=true, Order=5)]
        public string item_attach {
            get { return this.item_attachField; }
            set { this.item_attachField = value; this.RaisePropertyChanged("item_attach"); }
        }

        [XmlElement("operator", IsNullable=true, Order=6)]
        public string @operator {
            get { return this.operatorField; }
            set { this.operatorField = value; this.RaisePropertyChanged("operator"); }
        }

        [XmlElement("value", IsNullable=true, Order=7)]
        public string value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("value"); }
        }

        [XmlElement("variable", IsNullable=true, Order=8)]
        public string variable {
            get { return this.variableField; }
            set { this.variableField = value; this.RaisePropertyChanged("variable"); }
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
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ConditionalOrderConfirmationModels : object, INotifyPropertyChanged {
        private string conditionalBasketOrderNumberField;
        private string descriptionField;
        private string savedOrderNumberField;
        private string symbolShortNameField;

        [XmlElement("conditionalBasketOrderNumber", IsNullable=true, Order=0)]
        public string conditionalBasketOrderNumber {
            get { return this.conditionalBasketOrderNumberField; }
            set { this.conditionalBasketOrderNumberField = value; this.RaisePropertyChanged("conditionalBasketOrderNumber"); }
        }

        [XmlElement("description", IsNullable=true, Order=1)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("description"); }
        }

        [XmlElement("savedOrderNumber", IsNullable=true, Order=2)]
        public string savedOrderNumber {
            get { return this.savedOrderNumberField; }
            set { this.savedOrderNumberField = value; this.RaisePropertyChanged("savedOrderNumber"); }
        }

        [XmlElement("symbolShortName", IsNullable=true, Order=3)]
        public string symbolShortName {
            get { return this.symbolShortNameField; }
            set { this.symbolShortNameField = value; this.RaisePropertyChanged("symbolShortName"); }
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
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class ConditionalOrderConfirmationModal : object, INotifyPropertyChanged {
        private string itemIDField;
        private string replyMessageField;

        [XmlElement("itemID", IsNullable=true, Order=0)]
        public string itemID {
            get { return this.itemIDField; }
            set { this.itemIDField = value; this.RaisePropertyChanged("itemID"); }
        }

        [XmlElement("replyMessage", IsNullable=true, Order=1)]
        public string replyMessage {
            get { return this.replyMessageField; }
            set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); }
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
    [XmlType(Namespace="http://model.conditionalOrder.knet.com/xsd")]
    public partial class OutputListModal : object, INotifyPropertyChanged {
        private string descriptionField;
        private string itemIDField;
        private string symbolShortNameField;

        [XmlElement("description", IsNullable=true, Order=0)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("description"); }
        }

        [XmlElement("itemID", IsNullable=true, Order=1)]
        public string itemID {
            get { return this.itemIDField; }
            set { this.itemIDField = value; this.RaisePropertyChanged("itemID"); }
        }

        [XmlElement("symbolShortName", IsNullable=true, Order=2)]
        public string symbolShortName {
            get { return this.symbolShortNameField; }
            set { this.symbolShortNameField = value; this.RaisePropertyChanged("symbolShortName"); }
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
