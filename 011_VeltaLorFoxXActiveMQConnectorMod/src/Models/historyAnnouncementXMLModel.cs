using System.Xml.Serialization;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class historyAnnouncementXMLModel
    {

        private announcementModel[] announcmentsHistoryDataField;

        private string marketIdField;

        private string sourceIdField;

        [System.Xml.Serialization.XmlElementAttribute("announcmentsHistoryData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public announcementModel[] announcmentsHistoryData
        {
            get
            {
                return this.announcmentsHistoryDataField;
            }
            set
            {
                this.announcmentsHistoryDataField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sourceId
        {
            get
            {
                return this.sourceIdField;
            }
            set
            {
                this.sourceIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class announcementModel
    {

        private string categoriesField;

        private string datetimeReceivedField;

        private long messageSeqField;

        private string newsLangField;

        private string originalTimeField;

        private string productIdField;

        private string textField;

        private string urlLinkField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string categories
        {
            get
            {
                return this.categoriesField;
            }
            set
            {
                this.categoriesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string datetimeReceived
        {
            get
            {
                return this.datetimeReceivedField;
            }
            set
            {
                this.datetimeReceivedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long messageSeq
        {
            get
            {
                return this.messageSeqField;
            }
            set
            {
                this.messageSeqField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string newsLang
        {
            get
            {
                return this.newsLangField;
            }
            set
            {
                this.newsLangField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string originalTime
        {
            get
            {
                return this.originalTimeField;
            }
            set
            {
                this.originalTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productId
        {
            get
            {
                return this.productIdField;
            }
            set
            {
                this.productIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string urlLink
        {
            get
            {
                return this.urlLinkField;
            }
            set
            {
                this.urlLinkField = value;
            }
        }
    }
}
