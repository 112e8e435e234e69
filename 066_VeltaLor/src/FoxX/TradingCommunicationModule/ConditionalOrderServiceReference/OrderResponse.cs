namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.order.vendor.example/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConditionalOrderResponse))]
    public class OrderResponse : BaseResponse {
        private decimal?  orderAmountField;
        
        private bool orderAmountFieldSpecified;
        
        private decimal?  orderAmount2Field;
        
        private bool orderAmount2FieldSpecified;
        
        private decimal?  orderFeesField;
        
        private bool orderFeesFieldSpecified;
        
        private decimal?  orderFees2Field;
        
        private bool orderFees2FieldSpecified;
        
        private string orderNumberField;
        
        private string orderNumber2Field;
        
        private decimal?  orderTradeAmountField;
        
        private bool orderTradeAmountFieldSpecified;
        
        private decimal?  orderTradeAmount2Field;

        private bool orderTradeAmount2FieldSpecified;

        private decimal?  ovatamountField;

        private bool ovatamountFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public decimal? orderAmount {
            get {
                return this.orderAmountField;
            }
            set {
                this.orderAmountField = value;
                this.RaisePropertyChanged("orderAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderAmountSpecified {
            get {
                return this.orderAmountFieldSpecified;
            }
            set {
                this.orderAmountFieldSpecified = value;
                this.RaisePropertyChanged("orderAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? orderAmount2 {
            get {
                return this.orderAmount2Field;
            }
            set {
                this.orderAmount2Field = value;
                this.RaisePropertyChanged("orderAmount2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderAmount2Specified {
            get {
                return this.orderAmount2FieldSpecified;
            }
            set {
                this.orderAmount2FieldSpecified = value;
                this.RaisePropertyChanged("orderAmount2Specified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public decimal? orderFees {
            get {
                return this.orderFeesField;
            }
            set {
                this.orderFeesField = value;
                this.RaisePropertyChanged("orderFees");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderFeesSpecified {
            get {
                return this.orderFeesFieldSpecified;
            }
            set {
                this.orderFeesFieldSpecified = value;
                this.RaisePropertyChanged("orderFeesSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public decimal? orderFees2 {
            get {
                return this.orderFees2Field;
            }
            set {
                this.orderFees2Field = value;
                this.RaisePropertyChanged("orderFees2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderFees2Specified {
            get {
                return this.orderFees2FieldSpecified;
            }
            set {
                this.orderFees2FieldSpecified = value;
                this.RaisePropertyChanged("orderFees2Specified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string orderNumber2 {
            get {
                return this.orderNumber2Field;
            }
            set {
                this.orderNumber2Field = value;
                this.RaisePropertyChanged("orderNumber2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public decimal? orderTradeAmount {
            get {
                return this.orderTradeAmountField;
            }
            set {
                this.orderTradeAmountField = value;
                this.RaisePropertyChanged("orderTradeAmount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTradeAmountSpecified {
            get {
                return this.orderTradeAmountFieldSpecified;
            }
            set {
                this.orderTradeAmountFieldSpecified = value;
                this.RaisePropertyChanged("orderTradeAmountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public decimal? orderTradeAmount2 {
            get {
                return this.orderTradeAmount2Field;
            }
            set {
                this.orderTradeAmount2Field = value;
                this.RaisePropertyChanged("orderTradeAmount2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTradeAmount2Specified {
            get {
                return this.orderTradeAmount2FieldSpecified;
            }
            set {
                this.orderTradeAmount2FieldSpecified = value;
                this.RaisePropertyChanged("orderTradeAmount2Specified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public decimal? ovatamount {
            get {
                return this.ovatamountField;
            }
            set {
                this.ovatamountField = value;
                this.RaisePropertyChanged("ovatamount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ovatamountSpecified {
            get {
                return this.ovatamountFieldSpecified;
            }
            set {
                this.ovatamountFieldSpecified = value;
                this.RaisePropertyChanged("ovatamountSpecified");
            }
        }
    }
}
