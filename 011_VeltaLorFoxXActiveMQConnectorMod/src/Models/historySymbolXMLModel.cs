using System.Xml.Serialization;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class historySymbolXMLModel
    {

        private string marketIdField;

        private symbolModel[] symbolHistoryDataField;

        private string symbolIdField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string marketId
        {
            get
            {
                return this.marketIdField;
            }
            set
            {
                this.marketIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("symbolHistoryData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public symbolModel[] symbolHistoryData
        {
            get
            {
                return this.symbolHistoryDataField;
            }
            set
            {
                this.symbolHistoryDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string symbolId
        {
            get
            {
                return this.symbolIdField;
            }
            set
            {
                this.symbolIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class symbolModel
    {

        private decimal changePercentageField;

        private bool changePercentageFieldSpecified;

        private string dateTimeReceivedField;

        private decimal highPriceField;

        private bool highPriceFieldSpecified;

        private decimal lastPriceField;

        private bool lastPriceFieldSpecified;

        private decimal lowPriceField;

        private bool lowPriceFieldSpecified;

        private decimal netChangeField;

        private bool netChangeFieldSpecified;

        private string netChangeDirectionField;

        private int numberOfTradesField;

        private bool numberOfTradesFieldSpecified;

        private decimal openPriceField;

        private bool openPriceFieldSpecified;

        private decimal totalTradeValueField;

        private bool totalTradeValueFieldSpecified;

        private int totalVolumeTradedField;

        private bool totalVolumeTradedFieldSpecified;

        private decimal yesterdayClosingPriceField;

        private bool yesterdayClosingPriceFieldSpecified;

        private decimal indicativePriceField;

        private bool indicativePriceFieldSpecified;

        private decimal indicativeVolumeField;

        private bool indicativeVolumeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal changePercentage
        {
            get
            {
                return this.changePercentageField;
            }
            set
            {
                this.changePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changePercentageSpecified
        {
            get
            {
                return this.changePercentageFieldSpecified;
            }
            set
            {
                this.changePercentageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateTimeReceived
        {
            get
            {
                return this.dateTimeReceivedField;
            }
            set
            {
                this.dateTimeReceivedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal highPrice
        {
            get
            {
                return this.highPriceField;
            }
            set
            {
                this.highPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highPriceSpecified
        {
            get
            {
                return this.highPriceFieldSpecified;
            }
            set
            {
                this.highPriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal lastPrice
        {
            get
            {
                return this.lastPriceField;
            }
            set
            {
                this.lastPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastPriceSpecified
        {
            get
            {
                return this.lastPriceFieldSpecified;
            }
            set
            {
                this.lastPriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal lowPrice
        {
            get
            {
                return this.lowPriceField;
            }
            set
            {
                this.lowPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowPriceSpecified
        {
            get
            {
                return this.lowPriceFieldSpecified;
            }
            set
            {
                this.lowPriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal netChange
        {
            get
            {
                return this.netChangeField;
            }
            set
            {
                this.netChangeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netChangeSpecified
        {
            get
            {
                return this.netChangeFieldSpecified;
            }
            set
            {
                this.netChangeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string netChangeDirection
        {
            get
            {
                return this.netChangeDirectionField;
            }
            set
            {
                this.netChangeDirectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int numberOfTrades
        {
            get
            {
                return this.numberOfTradesField;
            }
            set
            {
                this.numberOfTradesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfTradesSpecified
        {
            get
            {
                return this.numberOfTradesFieldSpecified;
            }
            set
            {
                this.numberOfTradesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal openPrice
        {
            get
            {
                return this.openPriceField;
            }
            set
            {
                this.openPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openPriceSpecified
        {
            get
            {
                return this.openPriceFieldSpecified;
            }
            set
            {
                this.openPriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal totalTradeValue
        {
            get
            {
                return this.totalTradeValueField;
            }
            set
            {
                this.totalTradeValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalTradeValueSpecified
        {
            get
            {
                return this.totalTradeValueFieldSpecified;
            }
            set
            {
                this.totalTradeValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalVolumeTraded
        {
            get
            {
                return this.totalVolumeTradedField;
            }
            set
            {
                this.totalVolumeTradedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalVolumeTradedSpecified
        {
            get
            {
                return this.totalVolumeTradedFieldSpecified;
            }
            set
            {
                this.totalVolumeTradedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal yesterdayClosingPrice
        {
            get
            {
                return this.yesterdayClosingPriceField;
            }
            set
            {
                this.yesterdayClosingPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yesterdayClosingPriceSpecified
        {
            get
            {
                return this.yesterdayClosingPriceFieldSpecified;
            }
            set
            {
                this.yesterdayClosingPriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal indicativePrice
        {
            get
            {
                return this.indicativePriceField;
            }
            set
            {
                this.indicativePriceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indicativePriceSpecified
        {
            get
            {
                return this.indicativePriceFieldSpecified;
            }
            set
            {
                this.indicativePriceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal indicativeVolume
        {
            get
            {
                return this.indicativeVolumeField;
            }
            set
            {
                this.indicativeVolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indicativeVolumeSpecified
        {
            get
            {
                return this.indicativeVolumeFieldSpecified;
            }
            set
            {
                this.indicativeVolumeFieldSpecified = value;
            }
        }
    }
}
