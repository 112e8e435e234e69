using System.Xml.Serialization;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class historyIndicesXMLModel
    {

        private string indexIdField;

        private indicesModel[] indicesHistoryDataField;

        private string marketIdField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string indexId
        {
            get
            {
                return this.indexIdField;
            }
            set
            {
                this.indexIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("indicesHistoryData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public indicesModel[] indicesHistoryData
        {
            get
            {
                return this.indicesHistoryDataField;
            }
            set
            {
                this.indicesHistoryDataField = value;
            }
        }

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class indicesModel
    {

        private string changeDirectionField;

        private string dateTimeReceivedField;

        private decimal indexHighField;

        private bool indexHighFieldSpecified;

        private string indexIdField;

        private decimal indexLowField;

        private bool indexLowFieldSpecified;

        private decimal mrkStatisField;

        private bool mrkStatisFieldSpecified;

        private decimal netChangeField;

        private bool netChangeFieldSpecified;

        private decimal percentChangeField;

        private bool percentChangeFieldSpecified;

        private decimal todayInitField;

        private bool todayInitFieldSpecified;

        private decimal tradeValueField;

        private bool tradeValueFieldSpecified;

        private int tradeVolumeField;

        private bool tradeVolumeFieldSpecified;

        private decimal yesterdayCloseField;

        private bool yesterdayCloseFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string changeDirection
        {
            get
            {
                return this.changeDirectionField;
            }
            set
            {
                this.changeDirectionField = value;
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
        public decimal indexHigh
        {
            get
            {
                return this.indexHighField;
            }
            set
            {
                this.indexHighField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexHighSpecified
        {
            get
            {
                return this.indexHighFieldSpecified;
            }
            set
            {
                this.indexHighFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string indexId
        {
            get
            {
                return this.indexIdField;
            }
            set
            {
                this.indexIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal indexLow
        {
            get
            {
                return this.indexLowField;
            }
            set
            {
                this.indexLowField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexLowSpecified
        {
            get
            {
                return this.indexLowFieldSpecified;
            }
            set
            {
                this.indexLowFieldSpecified = value;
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
        public decimal percentChange
        {
            get
            {
                return this.percentChangeField;
            }
            set
            {
                this.percentChangeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentChangeSpecified
        {
            get
            {
                return this.percentChangeFieldSpecified;
            }
            set
            {
                this.percentChangeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal todayInit
        {
            get
            {
                return this.todayInitField;
            }
            set
            {
                this.todayInitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool todayInitSpecified
        {
            get
            {
                return this.todayInitFieldSpecified;
            }
            set
            {
                this.todayInitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal tradeValue
        {
            get
            {
                return this.tradeValueField;
            }
            set
            {
                this.tradeValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tradeValueSpecified
        {
            get
            {
                return this.tradeValueFieldSpecified;
            }
            set
            {
                this.tradeValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int tradeVolume
        {
            get
            {
                return this.tradeVolumeField;
            }
            set
            {
                this.tradeVolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tradeVolumeSpecified
        {
            get
            {
                return this.tradeVolumeFieldSpecified;
            }
            set
            {
                this.tradeVolumeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal yesterdayClose
        {
            get
            {
                return this.yesterdayCloseField;
            }
            set
            {
                this.yesterdayCloseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yesterdayCloseSpecified
        {
            get
            {
                return this.yesterdayCloseFieldSpecified;
            }
            set
            {
                this.yesterdayCloseFieldSpecified = value;
            }
        }
    }
}
