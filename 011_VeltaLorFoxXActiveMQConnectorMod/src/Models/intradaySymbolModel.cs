namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class intradaySymbolModel {
        
        private decimal absolutePriceField;
        
        private bool absolutePriceFieldSpecified;
        
        private string changeDirectionField;
        
        private decimal changePercentageField;
        
        private bool changePercentageFieldSpecified;
        
        private string marketIdField;
        
        private long messageSeqField;
        
        private decimal netChangeField;
        
        private bool netChangeFieldSpecified;
        
        private decimal noOfDealsField;
        
        private bool noOfDealsFieldSpecified;
        
        private decimal quantityField;
        
        private bool quantityFieldSpecified;
        
        private string tradeTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal absolutePrice {
            get {
                return this.absolutePriceField;
            }
            set {
                this.absolutePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool absolutePriceSpecified {
            get {
                return this.absolutePriceFieldSpecified;
            }
            set {
                this.absolutePriceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string changeDirection {
            get {
                return this.changeDirectionField;
            }
            set {
                this.changeDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal changePercentage {
            get {
                return this.changePercentageField;
            }
            set {
                this.changePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changePercentageSpecified {
            get {
                return this.changePercentageFieldSpecified;
            }
            set {
                this.changePercentageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long messageSeq {
            get {
                return this.messageSeqField;
            }
            set {
                this.messageSeqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal netChange {
            get {
                return this.netChangeField;
            }
            set {
                this.netChangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netChangeSpecified {
            get {
                return this.netChangeFieldSpecified;
            }
            set {
                this.netChangeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal noOfDeals {
            get {
                return this.noOfDealsField;
            }
            set {
                this.noOfDealsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noOfDealsSpecified {
            get {
                return this.noOfDealsFieldSpecified;
            }
            set {
                this.noOfDealsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tradeTime {
            get {
                return this.tradeTimeField;
            }
            set {
                this.tradeTimeField = value;
            }
        }
    }
}
