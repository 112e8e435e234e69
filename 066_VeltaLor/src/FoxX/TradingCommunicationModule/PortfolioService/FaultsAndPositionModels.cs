namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservice.account.knet.com")]
    public class Exception1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Exception exceptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Exception Exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
                this.RaisePropertyChanged("Exception");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.account.knet.com")]
    public class Exception : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object exception1Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Exception", IsNullable=true, Order=0)]
        public object Exception1 {
            get {
                return this.exception1Field;
            }
            set {
                this.exception1Field = value;
                this.RaisePropertyChanged("Exception1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.knet.com/xsd")]
    public class PortfolioPositionModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> blockedAmountField;
        
        private bool blockedAmountFieldSpecified;
        
        private System.Nullable<decimal> buyAmountInTransitField;
        
        private bool buyAmountInTransitFieldSpecified;
        
        private System.Nullable<decimal> clearedBalanceField;
        
        private bool clearedBalanceFieldSpecified;
        
        private System.Nullable<decimal> purchasePowerField;
        
        private bool purchasePowerFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> blockedAmount {
            get {
                return this.blockedAmountField;
            }
            set {
                this.blockedAmountField = value;
                this.RaisePropertyChanged("blockedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockedAmountSpecified {
            get {
                return this.blockedAmountFieldSpecified;
            }
            set {
                this.blockedAmountFieldSpecified = value;
                this.RaisePropertyChanged("blockedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> buyAmountInTransit {
            get {
                return this.buyAmountInTransitField;
            }
            set {
                this.buyAmountInTransitField = value;
                this.RaisePropertyChanged("buyAmountInTransit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyAmountInTransitSpecified {
            get {
                return this.buyAmountInTransitFieldSpecified;
            }
            set {
                this.buyAmountInTransitFieldSpecified = value;
                this.RaisePropertyChanged("buyAmountInTransitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> clearedBalance {
            get {
                return this.clearedBalanceField;
            }
            set {
                this.clearedBalanceField = value;
                this.RaisePropertyChanged("clearedBalance");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clearedBalanceSpecified {
            get {
                return this.clearedBalanceFieldSpecified;
            }
            set {
                this.clearedBalanceFieldSpecified = value;
                this.RaisePropertyChanged("clearedBalanceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> purchasePower {
            get {
                return this.purchasePowerField;
            }
            set {
                this.purchasePowerField = value;
                this.RaisePropertyChanged("purchasePower");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purchasePowerSpecified {
            get {
                return this.purchasePowerFieldSpecified;
            }
            set {
                this.purchasePowerFieldSpecified = value;
                this.RaisePropertyChanged("purchasePowerSpecified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.knet.com/xsd")]
    public class SharesModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int availableSharesField;
        
        private bool availableSharesFieldSpecified;
        
        private int outstandingBuySharesField;
        
        private bool outstandingBuySharesFieldSpecified;
        
        private int outstandingSellSharesField;
        
        private bool outstandingSellSharesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int availableShares {
            get {
                return this.availableSharesField;
            }
            set {
                this.availableSharesField = value;
                this.RaisePropertyChanged("availableShares");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableSharesSpecified {
            get {
                return this.availableSharesFieldSpecified;
            }
            set {
                this.availableSharesFieldSpecified = value;
                this.RaisePropertyChanged("availableSharesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int outstandingBuyShares {
            get {
                return this.outstandingBuySharesField;
            }
            set {
                this.outstandingBuySharesField = value;
                this.RaisePropertyChanged("outstandingBuyShares");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outstandingBuySharesSpecified {
            get {
                return this.outstandingBuySharesFieldSpecified;
            }
            set {
                this.outstandingBuySharesFieldSpecified = value;
                this.RaisePropertyChanged("outstandingBuySharesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int outstandingSellShares {
            get {
                return this.outstandingSellSharesField;
            }
            set {
                this.outstandingSellSharesField = value;
                this.RaisePropertyChanged("outstandingSellShares");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outstandingSellSharesSpecified {
            get {
                return this.outstandingSellSharesFieldSpecified;
            }
            set {
                this.outstandingSellSharesFieldSpecified = value;
                this.RaisePropertyChanged("outstandingSellSharesSpecified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.knet.com/xsd")]
    public class ProductModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private string productIDField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.knet.com/xsd")]
    public class PortfolioSimpleModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long accountNumberField;
        
        private bool accountNumberFieldSpecified;

        private ProductModel[] productModelField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("productModel", IsNullable=true, Order=1)]
        public ProductModel[] productModel {
            get {
                return this.productModelField;
            }
            set {
                this.productModelField = value;
                this.RaisePropertyChanged("productModel");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.knet.com/xsd")]
    public class CustodianHoldingDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> availableUnitsField;
        
        private bool availableUnitsFieldSpecified;
        
        private System.Nullable<decimal> baseCurrencyGainlossField;
        
        private bool baseCurrencyGainlossFieldSpecified;
        
        private System.Nullable<decimal> baseCurrencyMarketValueField;
        
        private bool baseCurrencyMarketValueFieldSpecified;
        
        private System.Nullable<decimal> baseCurrencyStockCostField;
        
        private bool baseCurrencyStockCostFieldSpecified;
        
        private string custodianIDField;
        
        private System.Nullable<decimal> gainlossField;
        
        private bool gainlossFieldSpecified;
        
        private System.Nullable<decimal> marketValueField;
        
        private bool marketValueFieldSpecified;
        
        private System.Nullable<decimal> outstandingSellUnitsField;
        
        private bool outstandingSellUnitsFieldSpecified;
        
        private System.Nullable<decimal> pledgedUnitsField;
        
        private bool pledgedUnitsFieldSpecified;
        
        private System.Nullable<decimal> quantityField;
        
        private bool quantityFieldSpecified;
        
        private System.Nullable<decimal> stockCostField;
        
        private bool stockCostFieldSpecified;
        
        private System.Nullable<decimal> transferUnitsField;
        
        private bool transferUnitsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> availableUnits {
            get {
                return this.availableUnitsField;
            }
            set {
                this.availableUnitsField = value;
                this.RaisePropertyChanged("availableUnits");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableUnitsSpecified {
            get {
                return this.availableUnitsFieldSpecified;
            }
            set {
                this.availableUnitsFieldSpecified = value;
                this.RaisePropertyChanged("availableUnitsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> baseCurrencyGainloss {
            get {
                return this.baseCurrencyGainlossField;
            }
            set {
                this.baseCurrencyGainlossField = value;
                this.RaisePropertyChanged("baseCurrencyGainloss");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseCurrencyGainlossSpecified {
            get {
                return this.baseCurrencyGainlossFieldSpecified;
            }
            set {
                this.baseCurrencyGainlossFieldSpecified = value;
                this.RaisePropertyChanged("baseCurrencyGainlossSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> baseCurrencyMarketValue {
            get {
                return this.baseCurrencyMarketValueField;
            }
            set {
                this.baseCurrencyMarketValueField = value;
                this.RaisePropertyChanged("baseCurrencyMarketValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseCurrencyMarketValueSpecified {
            get {
                return this.baseCurrencyMarketValueFieldSpecified;
            }
            set {
                this.baseCurrencyMarketValueFieldSpecified = value;
                this.RaisePropertyChanged("baseCurrencyMarketValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> baseCurrencyStockCost {
            get {
                return this.baseCurrencyStockCostField;
            }
            set {
                this.baseCurrencyStockCostField = value;
                this.RaisePropertyChanged("baseCurrencyStockCost");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseCurrencyStockCostSpecified {
            get {
                return this.baseCurrencyStockCostFieldSpecified;
            }
            set {
                this.baseCurrencyStockCostFieldSpecified = value;
                this.RaisePropertyChanged("baseCurrencyStockCostSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string custodianID {
            get {
                return this.custodianIDField;
            }
            set {
                this.custodianIDField = value;
                this.RaisePropertyChanged("custodianID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> gainloss {
            get {
                return this.gainlossField;
            }
            set {
                this.gainlossField = value;
                this.RaisePropertyChanged("gainloss");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gainlossSpecified {
            get {
                return this.gainlossFieldSpecified;
            }
            set {
                this.gainlossFieldSpecified = value;
                this.RaisePropertyChanged("gainlossSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> marketValue {
            get {
                return this.marketValueField;
            }
            set {
                this.marketValueField = value;
                this.RaisePropertyChanged("marketValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketValueSpecified {
            get {
                return this.marketValueFieldSpecified;
            }
            set {
                this.marketValueFieldSpecified = value;
                this.RaisePropertyChanged("marketValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> outstandingSellUnits {
            get {
                return this.outstandingSellUnitsField;
            }
            set {
                this.outstandingSellUnitsField = value;
                this.RaisePropertyChanged("outstandingSellUnits");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outstandingSellUnitsSpecified {
            get {
                return this.outstandingSellUnitsFieldSpecified;
            }
            set {
                this.outstandingSellUnitsFieldSpecified = value;
                this.RaisePropertyChanged("outstandingSellUnitsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<decimal> pledgedUnits {
            get {
                return this.pledgedUnitsField;
            }
            set {
                this.pledgedUnitsField = value;
                this.RaisePropertyChanged("pledgedUnits");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pledgedUnitsSpecified {
            get {
                return this.pledgedUnitsFieldSpecified;
            }
            set {
                this.pledgedUnitsFieldSpecified = value;
                this.RaisePropertyChanged("pledgedUnitsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<decimal> stockCost {
            get {
                return this.stockCostField;
            }
            set {
                this.stockCostField = value;
                this.RaisePropertyChanged("stockCost");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stockCostSpecified {
            get {
                return this.stockCostFieldSpecified;
            }
            set {
                this.stockCostFieldSpecified = value;
                this.RaisePropertyChanged("stockCostSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<decimal> transferUnits {
            get {
                return this.transferUnitsField;
            }
            set {
                this.transferUnitsField = value;
                this.RaisePropertyChanged("transferUnits");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transferUnitsSpecified {
            get {
                return this.transferUnitsFieldSpecified;
            }
            set {
                this.transferUnitsFieldSpecified = value;
                this.RaisePropertyChanged("transferUnitsSpecified");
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
}
