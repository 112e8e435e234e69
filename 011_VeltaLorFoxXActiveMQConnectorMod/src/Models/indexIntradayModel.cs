namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class indexIntradayModel {
        
        private string dateTimeReceivedField;
        
        private string indexIdField;
        
        private string markerIdField;
        
        private long messageSeqField;
        
        private decimal mrkStatisField;
        
        private bool mrkStatisFieldSpecified;
        
        private int tradeVolumeField;
        
        private bool tradeVolumeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateTimeReceived {
            get {
                return this.dateTimeReceivedField;
            }
            set {
                this.dateTimeReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string indexId {
            get {
                return this.indexIdField;
            }
            set {
                this.indexIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string markerId {
            get {
                return this.markerIdField;
            }
            set {
                this.markerIdField = value;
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
        public decimal mrkStatis {
            get {
                return this.mrkStatisField;
            }
            set {
                this.mrkStatisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mrkStatisSpecified {
            get {
                return this.mrkStatisFieldSpecified;
            }
            set {
                this.mrkStatisFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int tradeVolume {
            get {
                return this.tradeVolumeField;
            }
            set {
                this.tradeVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tradeVolumeSpecified {
            get {
                return this.tradeVolumeFieldSpecified;
            }
            set {
                this.tradeVolumeFieldSpecified = value;
            }
        }
    }
}
