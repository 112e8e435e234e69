using System.Xml.Serialization;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class historyMarketSummaryXMLModel
    {

        private string marketIdField;

        private marketSummaryModel[] marketSummaryHistoryDataField;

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

        [System.Xml.Serialization.XmlElementAttribute("marketSummaryHistoryData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public marketSummaryModel[] marketSummaryHistoryData
        {
            get
            {
                return this.marketSummaryHistoryDataField;
            }
            set
            {
                this.marketSummaryHistoryDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class marketSummaryModel
    {

        private decimal advancedSymbolValueField;

        private bool advancedSymbolValueFieldSpecified;

        private int advancedSymbolVolumeField;

        private bool advancedSymbolVolumeFieldSpecified;

        private string dateTimeReceivedField;

        private decimal declinedSymbolValueField;

        private bool declinedSymbolValueFieldSpecified;

        private int declinedSymbolVolumeField;

        private bool declinedSymbolVolumeFieldSpecified;

        private decimal mrkStatisField;

        private bool mrkStatisFieldSpecified;

        private decimal netChangeField;

        private bool netChangeFieldSpecified;

        private int noSymbolsAdvancesField;

        private bool noSymbolsAdvancesFieldSpecified;

        private int noSymbolsDeclinesField;

        private bool noSymbolsDeclinesFieldSpecified;

        private int noSymbolsUnchangesField;

        private bool noSymbolsUnchangesFieldSpecified;

        private int totalNoOfSymbolTradedField;

        private bool totalNoOfSymbolTradedFieldSpecified;

        private int totalNoOfTradesField;

        private bool totalNoOfTradesFieldSpecified;

        private decimal totalValueTradedField;

        private bool totalValueTradedFieldSpecified;

        private int totalVolumeTradedField;

        private bool totalVolumeTradedFieldSpecified;

        private decimal unchangedSymbolValueField;

        private bool unchangedSymbolValueFieldSpecified;

        private int unchangedSymbolVolumeField;

        private bool unchangedSymbolVolumeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal advancedSymbolValue
        {
            get
            {
                return this.advancedSymbolValueField;
            }
            set
            {
                this.advancedSymbolValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool advancedSymbolValueSpecified
        {
            get
            {
                return this.advancedSymbolValueFieldSpecified;
            }
            set
            {
                this.advancedSymbolValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int advancedSymbolVolume
        {
            get
            {
                return this.advancedSymbolVolumeField;
            }
            set
            {
                this.advancedSymbolVolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool advancedSymbolVolumeSpecified
        {
            get
            {
                return this.advancedSymbolVolumeFieldSpecified;
            }
            set
            {
                this.advancedSymbolVolumeFieldSpecified = value;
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
        public decimal declinedSymbolValue
        {
            get
            {
                return this.declinedSymbolValueField;
            }
            set
            {
                this.declinedSymbolValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool declinedSymbolValueSpecified
        {
            get
            {
                return this.declinedSymbolValueFieldSpecified;
            }
            set
            {
                this.declinedSymbolValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int declinedSymbolVolume
        {
            get
            {
                return this.declinedSymbolVolumeField;
            }
            set
            {
                this.declinedSymbolVolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool declinedSymbolVolumeSpecified
        {
            get
            {
                return this.declinedSymbolVolumeFieldSpecified;
            }
            set
            {
                this.declinedSymbolVolumeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal mrkStatis
        {
            get
            {
                return this.mrkStatisField;
            }
            set
            {
                this.mrkStatisField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mrkStatisSpecified
        {
            get
            {
                return this.mrkStatisFieldSpecified;
            }
            set
            {
                this.mrkStatisFieldSpecified = value;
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
        public int noSymbolsAdvances
        {
            get
            {
                return this.noSymbolsAdvancesField;
            }
            set
            {
                this.noSymbolsAdvancesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsAdvancesSpecified
        {
            get
            {
                return this.noSymbolsAdvancesFieldSpecified;
            }
            set
            {
                this.noSymbolsAdvancesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int noSymbolsDeclines
        {
            get
            {
                return this.noSymbolsDeclinesField;
            }
            set
            {
                this.noSymbolsDeclinesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsDeclinesSpecified
        {
            get
            {
                return this.noSymbolsDeclinesFieldSpecified;
            }
            set
            {
                this.noSymbolsDeclinesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int noSymbolsUnchanges
        {
            get
            {
                return this.noSymbolsUnchangesField;
            }
            set
            {
                this.noSymbolsUnchangesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSymbolsUnchangesSpecified
        {
            get
            {
                return this.noSymbolsUnchangesFieldSpecified;
            }
            set
            {
                this.noSymbolsUnchangesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalNoOfSymbolTraded
        {
            get
            {
                return this.totalNoOfSymbolTradedField;
            }
            set
            {
                this.totalNoOfSymbolTradedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalNoOfSymbolTradedSpecified
        {
            get
            {
                return this.totalNoOfSymbolTradedFieldSpecified;
            }
            set
            {
                this.totalNoOfSymbolTradedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalNoOfTrades
        {
            get
            {
                return this.totalNoOfTradesField;
            }
            set
            {
                this.totalNoOfTradesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalNoOfTradesSpecified
        {
            get
            {
                return this.totalNoOfTradesFieldSpecified;
            }
            set
            {
                this.totalNoOfTradesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal totalValueTraded
        {
            get
            {
                return this.totalValueTradedField;
            }
            set
            {
                this.totalValueTradedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalValueTradedSpecified
        {
            get
            {
                return this.totalValueTradedFieldSpecified;
            }
            set
            {
                this.totalValueTradedFieldSpecified = value;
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
        public decimal unchangedSymbolValue
        {
            get
            {
                return this.unchangedSymbolValueField;
            }
            set
            {
                this.unchangedSymbolValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unchangedSymbolValueSpecified
        {
            get
            {
                return this.unchangedSymbolValueFieldSpecified;
            }
            set
            {
                this.unchangedSymbolValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int unchangedSymbolVolume
        {
            get
            {
                return this.unchangedSymbolVolumeField;
            }
            set
            {
                this.unchangedSymbolVolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unchangedSymbolVolumeSpecified
        {
            get
            {
                return this.unchangedSymbolVolumeFieldSpecified;
            }
            set
            {
                this.unchangedSymbolVolumeFieldSpecified = value;
            }
        }
    }
}
