namespace VeltaLor.FoxX.ReportingCommunicationModule.ReportingService {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransactionDetailsModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TradingSummaryTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatementPeriodTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortfolioTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientStatementPortfolioHoldingDetails))]
    public class BasicDataModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private string productIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int marketID {
            get {
                return this.marketIDField;
            }
            set {
                this.marketIDField = value;
                this.RaisePropertyChanged("marketID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified {
            get {
                return this.marketIDFieldSpecified;
            }
            set {
                this.marketIDFieldSpecified = value;
                this.RaisePropertyChanged("marketIDSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string productID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
                this.RaisePropertyChanged("productID");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransactionDetailsModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TradingSummaryTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatementPeriodTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortfolioTransactionModel))]
    public class BaseTransactionModel : BasicDataModel {
        
        private System.Nullable<System.DateTime> transactionDateField;
        
        private bool transactionDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
                this.RaisePropertyChanged("transactionDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transactionDateSpecified {
            get {
                return this.transactionDateFieldSpecified;
            }
            set {
                this.transactionDateFieldSpecified = value;
                this.RaisePropertyChanged("transactionDateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TradingSummaryTransactionModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatementPeriodTransactionModel))]
    public class TransactionDetailsModel : BaseTransactionModel {
        
        private System.Nullable<decimal> buyField;
        
        private bool buyFieldSpecified;
        
        private string orderNumberField;
        
        private int orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private System.Nullable<decimal> priceField;
        
        private bool priceFieldSpecified;
        
        private long quantityField;
        
        private bool quantityFieldSpecified;
        
        private System.Nullable<decimal> sellField;
        
        private bool sellFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> buy {
            get {
                return this.buyField;
            }
            set {
                this.buyField = value;
                this.RaisePropertyChanged("buy");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buySpecified {
            get {
                return this.buyFieldSpecified;
            }
            set {
                this.buyFieldSpecified = value;
                this.RaisePropertyChanged("buySpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> sell {
            get {
                return this.sellField;
            }
            set {
                this.sellField = value;
                this.RaisePropertyChanged("sell");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sellSpecified {
            get {
                return this.sellFieldSpecified;
            }
            set {
                this.sellFieldSpecified = value;
                this.RaisePropertyChanged("sellSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class TradingSummaryTransactionModel : TransactionDetailsModel {
        
        private System.Nullable<decimal> feesAmountField;
        
        private bool feesAmountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> feesAmount {
            get {
                return this.feesAmountField;
            }
            set {
                this.feesAmountField = value;
                this.RaisePropertyChanged("feesAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feesAmountSpecified {
            get {
                return this.feesAmountFieldSpecified;
            }
            set {
                this.feesAmountFieldSpecified = value;
                this.RaisePropertyChanged("feesAmountSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class StatementPeriodTransactionModel : TransactionDetailsModel {
        
        private System.Nullable<decimal> averageProductCostField;
        
        private bool averageProductCostFieldSpecified;
        
        private System.Nullable<decimal> feesField;
        
        private bool feesFieldSpecified;
        
        private System.Nullable<System.DateTime> settlmentDateField;
        
        private bool settlmentDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> averageProductCost {
            get {
                return this.averageProductCostField;
            }
            set {
                this.averageProductCostField = value;
                this.RaisePropertyChanged("averageProductCost");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageProductCostSpecified {
            get {
                return this.averageProductCostFieldSpecified;
            }
            set {
                this.averageProductCostFieldSpecified = value;
                this.RaisePropertyChanged("averageProductCostSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> fees {
            get {
                return this.feesField;
            }
            set {
                this.feesField = value;
                this.RaisePropertyChanged("fees");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feesSpecified {
            get {
                return this.feesFieldSpecified;
            }
            set {
                this.feesFieldSpecified = value;
                this.RaisePropertyChanged("feesSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> settlmentDate {
            get {
                return this.settlmentDateField;
            }
            set {
                this.settlmentDateField = value;
                this.RaisePropertyChanged("settlmentDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool settlmentDateSpecified {
            get {
                return this.settlmentDateFieldSpecified;
            }
            set {
                this.settlmentDateFieldSpecified = value;
                this.RaisePropertyChanged("settlmentDateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class PortfolioTransactionModel : BaseTransactionModel {
        
        private string commentsField;
        
        private string transactionTypeField;
        
        private System.Nullable<decimal> transactionUnitsField;
        
        private bool transactionUnitsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
                this.RaisePropertyChanged("comments");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string transactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> transactionUnits {
            get {
                return this.transactionUnitsField;
            }
            set {
                this.transactionUnitsField = value;
                this.RaisePropertyChanged("transactionUnits");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transactionUnitsSpecified {
            get {
                return this.transactionUnitsFieldSpecified;
            }
            set {
                this.transactionUnitsFieldSpecified = value;
                this.RaisePropertyChanged("transactionUnitsSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public class ClientStatementPortfolioHoldingDetails : BasicDataModel {
        
        private System.Nullable<decimal> averageProductCostField;
        
        private bool averageProductCostFieldSpecified;
        
        private long productBalanceField;
        
        private bool productBalanceFieldSpecified;
        
        private System.Nullable<decimal> productPriceField;
        
        private bool productPriceFieldSpecified;
        
        private System.Nullable<decimal> totalProductCostField;
        
        private bool totalProductCostFieldSpecified;
        
        private System.Nullable<decimal> valueField;
        
        private bool valueFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> averageProductCost {
            get {
                return this.averageProductCostField;
            }
            set {
                this.averageProductCostField = value;
                this.RaisePropertyChanged("averageProductCost");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageProductCostSpecified {
            get {
                return this.averageProductCostFieldSpecified;
            }
            set {
                this.averageProductCostFieldSpecified = value;
                this.RaisePropertyChanged("averageProductCostSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long productBalance {
            get {
                return this.productBalanceField;
            }
            set {
                this.productBalanceField = value;
                this.RaisePropertyChanged("productBalance");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool productBalanceSpecified {
            get {
                return this.productBalanceFieldSpecified;
            }
            set {
                this.productBalanceFieldSpecified = value;
                this.RaisePropertyChanged("productBalanceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> productPrice {
            get {
                return this.productPriceField;
            }
            set {
                this.productPriceField = value;
                this.RaisePropertyChanged("productPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool productPriceSpecified {
            get {
                return this.productPriceFieldSpecified;
            }
            set {
                this.productPriceFieldSpecified = value;
                this.RaisePropertyChanged("productPriceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> totalProductCost {
            get {
                return this.totalProductCostField;
            }
            set {
                this.totalProductCostField = value;
                this.RaisePropertyChanged("totalProductCost");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalProductCostSpecified {
            get {
                return this.totalProductCostFieldSpecified;
            }
            set {
                this.totalProductCostFieldSpecified = value;
                this.RaisePropertyChanged("totalProductCostSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified {
            get {
                return this.valueFieldSpecified;
            }
            set {
                this.valueFieldSpecified = value;
                this.RaisePropertyChanged("valueSpecified");
            }
        }
    }
}
