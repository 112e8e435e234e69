namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.brokerage.example/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PortfolioHoldingDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> allocatedField;
        
        private bool allocatedFieldSpecified;
        
        private System.Nullable<decimal> allocationInTransitField;
        
        private bool allocationInTransitFieldSpecified;
        
        private System.Nullable<decimal> availableAllocationStockField;
        
        private bool availableAllocationStockFieldSpecified;
        
        private System.Nullable<decimal> averageCostField;
        
        private bool averageCostFieldSpecified;
        
        private CustodianHoldingDetail[] custodianHoldingDetailsField;
        
        private System.Nullable<decimal> dayAllocatedQuantityField;
        
        private bool dayAllocatedQuantityFieldSpecified;
        
        private System.Nullable<decimal> dayAllocationInTransitField;
        
        private bool dayAllocationInTransitFieldSpecified;
        
        private System.Nullable<decimal> evaluationPriceField;
        
        private bool evaluationPriceFieldSpecified;
        
        private System.Nullable<decimal> lastPriceField;
        
        private bool lastPriceFieldSpecified;
        
        private int marketIDField;
        
        private bool marketIDFieldSpecified;
        
        private System.Nullable<decimal> outSellUnitsUntillSameDayField;
        
        private bool outSellUnitsUntillSameDayFieldSpecified;
        
        private System.Nullable<decimal> outstandingBuyAmountField;
        
        private bool outstandingBuyAmountFieldSpecified;
        
        private System.Nullable<decimal> outstandingBuyUnitField;
        
        private bool outstandingBuyUnitFieldSpecified;
        
        private System.Nullable<decimal> outstandingSellUnitsField;
        
        private bool outstandingSellUnitsFieldSpecified;
        
        private string productCurrencyIDField;
        
        private string productIDField;
        
        private System.Nullable<decimal> ubInHoldingField;
        
        private bool ubInHoldingFieldSpecified;
        
        private System.Nullable<decimal> ubOutHoldingField;
        
        private bool ubOutHoldingFieldSpecified;
        
        private System.Nullable<decimal> unsettelledSellUnitsField;
        
        private bool unsettelledSellUnitsFieldSpecified;
        
        private System.Nullable<decimal> yesterdayClosePriceField;
        
        private bool yesterdayClosePriceFieldSpecified;

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=0)]
        public System.Nullable<decimal> allocated {
            get {
                return this.allocatedField;
            }
            set {
                this.allocatedField = value;
                this.RaisePropertyChanged("allocated");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool allocatedSpecified {
            get {
                return this.allocatedFieldSpecified;
            }
            set {
                this.allocatedFieldSpecified = value;
                this.RaisePropertyChanged("allocatedSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=1)]
        public System.Nullable<decimal> allocationInTransit {
            get {
                return this.allocationInTransitField;
            }
            set {
                this.allocationInTransitField = value;
                this.RaisePropertyChanged("allocationInTransit");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool allocationInTransitSpecified {
            get {
                return this.allocationInTransitFieldSpecified;
            }
            set {
                this.allocationInTransitFieldSpecified = value;
                this.RaisePropertyChanged("allocationInTransitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=2)]
        public System.Nullable<decimal> availableAllocationStock {
            get {
                return this.availableAllocationStockField;
            }
            set {
                this.availableAllocationStockField = value;
                this.RaisePropertyChanged("availableAllocationStock");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool availableAllocationStockSpecified {
            get {
                return this.availableAllocationStockFieldSpecified;
            }
            set {
                this.availableAllocationStockFieldSpecified = value;
                this.RaisePropertyChanged("availableAllocationStockSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=3)]
        public System.Nullable<decimal> averageCost {
            get {
                return this.averageCostField;
            }
            set {
                this.averageCostField = value;
                this.RaisePropertyChanged("averageCost");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool averageCostSpecified {
            get {
                return this.averageCostFieldSpecified;
            }
            set {
                this.averageCostFieldSpecified = value;
                this.RaisePropertyChanged("averageCostSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement("custodianHoldingDetails", IsNullable=true, Order=4)]
        public CustodianHoldingDetail[] custodianHoldingDetails {
            get {
                return this.custodianHoldingDetailsField;
            }
            set {
                this.custodianHoldingDetailsField = value;
                this.RaisePropertyChanged("custodianHoldingDetails");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=5)]
        public System.Nullable<decimal> dayAllocatedQuantity {
            get {
                return this.dayAllocatedQuantityField;
            }
            set {
                this.dayAllocatedQuantityField = value;
                this.RaisePropertyChanged("dayAllocatedQuantity");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool dayAllocatedQuantitySpecified {
            get {
                return this.dayAllocatedQuantityFieldSpecified;
            }
            set {
                this.dayAllocatedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("dayAllocatedQuantitySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=6)]
        public System.Nullable<decimal> dayAllocationInTransit {
            get {
                return this.dayAllocationInTransitField;
            }
            set {
                this.dayAllocationInTransitField = value;
                this.RaisePropertyChanged("dayAllocationInTransit");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool dayAllocationInTransitSpecified {
            get {
                return this.dayAllocationInTransitFieldSpecified;
            }
            set {
                this.dayAllocationInTransitFieldSpecified = value;
                this.RaisePropertyChanged("dayAllocationInTransitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=7)]
        public System.Nullable<decimal> evaluationPrice {
            get {
                return this.evaluationPriceField;
            }
            set {
                this.evaluationPriceField = value;
                this.RaisePropertyChanged("evaluationPrice");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool evaluationPriceSpecified {
            get {
                return this.evaluationPriceFieldSpecified;
            }
            set {
                this.evaluationPriceFieldSpecified = value;
                this.RaisePropertyChanged("evaluationPriceSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=8)]
        public System.Nullable<decimal> lastPrice {
            get {
                return this.lastPriceField;
            }
            set {
                this.lastPriceField = value;
                this.RaisePropertyChanged("lastPrice");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool lastPriceSpecified {
            get {
                return this.lastPriceFieldSpecified;
            }
            set {
                this.lastPriceFieldSpecified = value;
                this.RaisePropertyChanged("lastPriceSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Order=9)]
        public int marketID {
            get {
                return this.marketIDField;
            }
            set {
                this.marketIDField = value;
                this.RaisePropertyChanged("marketID");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool marketIDSpecified {
            get {
                return this.marketIDFieldSpecified;
            }
            set {
                this.marketIDFieldSpecified = value;
                this.RaisePropertyChanged("marketIDSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=10)]
        public System.Nullable<decimal> outSellUnitsUntillSameDay {
            get {
                return this.outSellUnitsUntillSameDayField;
            }
            set {
                this.outSellUnitsUntillSameDayField = value;
                this.RaisePropertyChanged("outSellUnitsUntillSameDay");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool outSellUnitsUntillSameDaySpecified {
            get {
                return this.outSellUnitsUntillSameDayFieldSpecified;
            }
            set {
                this.outSellUnitsUntillSameDayFieldSpecified = value;
                this.RaisePropertyChanged("outSellUnitsUntillSameDaySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=11)]
        public System.Nullable<decimal> outstandingBuyAmount {
            get {
                return this.outstandingBuyAmountField;
            }
            set {
                this.outstandingBuyAmountField = value;
                this.RaisePropertyChanged("outstandingBuyAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool outstandingBuyAmountSpecified {
            get {
                return this.outstandingBuyAmountFieldSpecified;
            }
            set {
                this.outstandingBuyAmountFieldSpecified = value;
                this.RaisePropertyChanged("outstandingBuyAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=12)]
        public System.Nullable<decimal> outstandingBuyUnit {
            get {
                return this.outstandingBuyUnitField;
            }
            set {
                this.outstandingBuyUnitField = value;
                this.RaisePropertyChanged("outstandingBuyUnit");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool outstandingBuyUnitSpecified {
            get {
                return this.outstandingBuyUnitFieldSpecified;
            }
            set {
                this.outstandingBuyUnitFieldSpecified = value;
                this.RaisePropertyChanged("outstandingBuyUnitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=13)]
        public System.Nullable<decimal> outstandingSellUnits {
            get {
                return this.outstandingSellUnitsField;
            }
            set {
                this.outstandingSellUnitsField = value;
                this.RaisePropertyChanged("outstandingSellUnits");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool outstandingSellUnitsSpecified {
            get {
                return this.outstandingSellUnitsFieldSpecified;
            }
            set {
                this.outstandingSellUnitsFieldSpecified = value;
                this.RaisePropertyChanged("outstandingSellUnitsSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=14)]
        public string productCurrencyID {
            get {
                return this.productCurrencyIDField;
            }
            set {
                this.productCurrencyIDField = value;
                this.RaisePropertyChanged("productCurrencyID");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=15)]
        public string productID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
                this.RaisePropertyChanged("productID");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=16)]
        public System.Nullable<decimal> ubInHolding {
            get {
                return this.ubInHoldingField;
            }
            set {
                this.ubInHoldingField = value;
                this.RaisePropertyChanged("ubInHolding");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool ubInHoldingSpecified {
            get {
                return this.ubInHoldingFieldSpecified;
            }
            set {
                this.ubInHoldingFieldSpecified = value;
                this.RaisePropertyChanged("ubInHoldingSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=17)]
        public System.Nullable<decimal> ubOutHolding {
            get {
                return this.ubOutHoldingField;
            }
            set {
                this.ubOutHoldingField = value;
                this.RaisePropertyChanged("ubOutHolding");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool ubOutHoldingSpecified {
            get {
                return this.ubOutHoldingFieldSpecified;
            }
            set {
                this.ubOutHoldingFieldSpecified = value;
                this.RaisePropertyChanged("ubOutHoldingSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=18)]
        public System.Nullable<decimal> unsettelledSellUnits {
            get {
                return this.unsettelledSellUnitsField;
            }
            set {
                this.unsettelledSellUnitsField = value;
                this.RaisePropertyChanged("unsettelledSellUnits");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool unsettelledSellUnitsSpecified {
            get {
                return this.unsettelledSellUnitsFieldSpecified;
            }
            set {
                this.unsettelledSellUnitsFieldSpecified = value;
                this.RaisePropertyChanged("unsettelledSellUnitsSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable=true, Order=19)]
        public System.Nullable<decimal> yesterdayClosePrice {
            get {
                return this.yesterdayClosePriceField;
            }
            set {
                this.yesterdayClosePriceField = value;
                this.RaisePropertyChanged("yesterdayClosePrice");
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool yesterdayClosePriceSpecified {
            get {
                return this.yesterdayClosePriceFieldSpecified;
            }
            set {
                this.yesterdayClosePriceFieldSpecified = value;
                this.RaisePropertyChanged("yesterdayClosePriceSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.brokerage.example/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PortfolioBalance : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> accountLimitField;
        
        private bool accountLimitFieldSpecified;
        
        private System.Nullable<decimal> adjustedCashPositionField;
        
        private bool adjustedCashPositionFieldSpecified;
        
        private System.Nullable<decimal> adjustedMarginField;
        
        private bool adjustedMarginFieldSpecified;
        
        private System.Nullable<decimal> blockedAmountField;
        
        private bool blockedAmountFieldSpecified;
        
        private System.Nullable<decimal> buyAmountInTransitField;
        
        private bool buyAmountInTransitFieldSpecified;
        
        private System.Nullable<decimal> clearedBalanceField;
        
        private bool clearedBalanceFieldSpecified;
        
        private System.Nullable<decimal> coverageRatioField;
        
        private bool coverageRatioFieldSpecified;
        
        private System.Nullable<decimal> holdingValueField;
        
        private bool holdingValueFieldSpecified;
        
        private string linkStatusField;
        
        private System.Nullable<decimal> ltvField;
        
        private bool ltvFieldSpecified;
        
        private System.Nullable<decimal> purchasePowerField;
        
        private bool purchasePowerFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> accountLimit {
            get {
                return this.accountLimitField;
            }
            set {
                this.accountLimitField = value;
                this.RaisePropertyChanged("accountLimit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountLimitSpecified {
            get {
                return this.accountLimitFieldSpecified;
            }
            set {
                this.accountLimitFieldSpecified = value;
                this.RaisePropertyChanged("accountLimitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<decimal> adjustedCashPosition {
            get {
                return this.adjustedCashPositionField;
            }
            set {
                this.adjustedCashPositionField = value;
                this.RaisePropertyChanged("adjustedCashPosition");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustedCashPositionSpecified {
            get {
                return this.adjustedCashPositionFieldSpecified;
            }
            set {
                this.adjustedCashPositionFieldSpecified = value;
                this.RaisePropertyChanged("adjustedCashPositionSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> adjustedMargin {
            get {
                return this.adjustedMarginField;
            }
            set {
                this.adjustedMarginField = value;
                this.RaisePropertyChanged("adjustedMargin");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustedMarginSpecified {
            get {
                return this.adjustedMarginFieldSpecified;
            }
            set {
                this.adjustedMarginFieldSpecified = value;
                this.RaisePropertyChanged("adjustedMarginSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> coverageRatio {
            get {
                return this.coverageRatioField;
            }
            set {
                this.coverageRatioField = value;
                this.RaisePropertyChanged("coverageRatio");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coverageRatioSpecified {
            get {
                return this.coverageRatioFieldSpecified;
            }
            set {
                this.coverageRatioFieldSpecified = value;
                this.RaisePropertyChanged("coverageRatioSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> holdingValue {
            get {
                return this.holdingValueField;
            }
            set {
                this.holdingValueField = value;
                this.RaisePropertyChanged("holdingValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool holdingValueSpecified {
            get {
                return this.holdingValueFieldSpecified;
            }
            set {
                this.holdingValueFieldSpecified = value;
                this.RaisePropertyChanged("holdingValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string linkStatus {
            get {
                return this.linkStatusField;
            }
            set {
                this.linkStatusField = value;
                this.RaisePropertyChanged("linkStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<decimal> ltv {
            get {
                return this.ltvField;
            }
            set {
                this.ltvField = value;
                this.RaisePropertyChanged("ltv");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ltvSpecified {
            get {
                return this.ltvFieldSpecified;
            }
            set {
                this.ltvFieldSpecified = value;
                this.RaisePropertyChanged("ltvSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.account.brokerage.example/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CashAccountDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<decimal> accountLimitField;
        
        private bool accountLimitFieldSpecified;
        
        private string arabicNameField;
        
        private System.Nullable<decimal> blockBalanceField;
        
        private bool blockBalanceFieldSpecified;
        
        private System.Nullable<decimal> buyIntransitField;
        
        private bool buyIntransitFieldSpecified;
        
        private System.Nullable<decimal> buyUnsettledField;
        
        private bool buyUnsettledFieldSpecified;
        
        private string cashAccountNumberField;
        
        private System.Nullable<decimal> clearBalanceField;
        
        private bool clearBalanceFieldSpecified;
        
        private System.Nullable<decimal> coverField;
        
        private bool coverFieldSpecified;
        
        private string currencyIDField;
        
        private string groupArabicNameField;
        
        private int groupIDField;
        
        private bool groupIDFieldSpecified;
        
        private string groupLatinNameField;
        
        private System.Nullable<decimal> holdingValueField;
        
        private bool holdingValueFieldSpecified;
        
        private string latinNameField;
        
        private System.Nullable<decimal> purchasePowerField;
        
        private bool purchasePowerFieldSpecified;
        
        private System.Nullable<decimal> sellUnsettledField;
        
        private bool sellUnsettledFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<decimal> accountLimit {
            get {
                return this.accountLimitField;
            }
            set {
                this.accountLimitField = value;
                this.RaisePropertyChanged("accountLimit");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountLimitSpecified {
            get {
                return this.accountLimitFieldSpecified;
            }
            set {
                this.accountLimitFieldSpecified = value;
                this.RaisePropertyChanged("accountLimitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string arabicName {
            get {
                return this.arabicNameField;
            }
            set {
                this.arabicNameField = value;
                this.RaisePropertyChanged("arabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<decimal> blockBalance {
            get {
                return this.blockBalanceField;
            }
            set {
                this.blockBalanceField = value;
                this.RaisePropertyChanged("blockBalance");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockBalanceSpecified {
            get {
                return this.blockBalanceFieldSpecified;
            }
            set {
                this.blockBalanceFieldSpecified = value;
                this.RaisePropertyChanged("blockBalanceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<decimal> buyIntransit {
            get {
                return this.buyIntransitField;
            }
            set {
                this.buyIntransitField = value;
                this.RaisePropertyChanged("buyIntransit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyIntransitSpecified {
            get {
                return this.buyIntransitFieldSpecified;
            }
            set {
                this.buyIntransitFieldSpecified = value;
                this.RaisePropertyChanged("buyIntransitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> buyUnsettled {
            get {
                return this.buyUnsettledField;
            }
            set {
                this.buyUnsettledField = value;
                this.RaisePropertyChanged("buyUnsettled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyUnsettledSpecified {
            get {
                return this.buyUnsettledFieldSpecified;
            }
            set {
                this.buyUnsettledFieldSpecified = value;
                this.RaisePropertyChanged("buyUnsettledSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string cashAccountNumber {
            get {
                return this.cashAccountNumberField;
            }
            set {
                this.cashAccountNumberField = value;
                this.RaisePropertyChanged("cashAccountNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> clearBalance {
            get {
                return this.clearBalanceField;
            }
            set {
                this.clearBalanceField = value;
                this.RaisePropertyChanged("clearBalance");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clearBalanceSpecified {
            get {
                return this.clearBalanceFieldSpecified;
            }
            set {
                this.clearBalanceFieldSpecified = value;
                this.RaisePropertyChanged("clearBalanceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<decimal> cover {
            get {
                return this.coverField;
            }
            set {
                this.coverField = value;
                this.RaisePropertyChanged("cover");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coverSpecified {
            get {
                return this.coverFieldSpecified;
            }
            set {
                this.coverFieldSpecified = value;
                this.RaisePropertyChanged("coverSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string currencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
                this.RaisePropertyChanged("currencyID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string groupArabicName {
            get {
                return this.groupArabicNameField;
            }
            set {
                this.groupArabicNameField = value;
                this.RaisePropertyChanged("groupArabicName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int groupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
                this.RaisePropertyChanged("groupID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupIDSpecified {
            get {
                return this.groupIDFieldSpecified;
            }
            set {
                this.groupIDFieldSpecified = value;
                this.RaisePropertyChanged("groupIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string groupLatinName {
            get {
                return this.groupLatinNameField;
            }
            set {
                this.groupLatinNameField = value;
                this.RaisePropertyChanged("groupLatinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<decimal> holdingValue {
            get {
                return this.holdingValueField;
            }
            set {
                this.holdingValueField = value;
                this.RaisePropertyChanged("holdingValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool holdingValueSpecified {
            get {
                return this.holdingValueFieldSpecified;
            }
            set {
                this.holdingValueFieldSpecified = value;
                this.RaisePropertyChanged("holdingValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string latinName {
            get {
                return this.latinNameField;
            }
            set {
                this.latinNameField = value;
                this.RaisePropertyChanged("latinName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public System.Nullable<decimal> sellUnsettled {
            get {
                return this.sellUnsettledField;
            }
            set {
                this.sellUnsettledField = value;
                this.RaisePropertyChanged("sellUnsettled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sellUnsettledSpecified {
            get {
                return this.sellUnsettledFieldSpecified;
            }
            set {
                this.sellUnsettledFieldSpecified = value;
                this.RaisePropertyChanged("sellUnsettledSpecified");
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
