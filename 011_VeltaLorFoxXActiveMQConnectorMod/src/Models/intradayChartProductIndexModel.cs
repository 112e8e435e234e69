namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class intradayChartProductIndexModel {
        
        private string dateField;
        
        private intradayChartModel[] intradayIndexChartListField;
        
        private intradayChartModel[] intradayProductChartListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("intradayIndexChartList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayChartModel[] intradayIndexChartList {
            get {
                return this.intradayIndexChartListField;
            }
            set {
                this.intradayIndexChartListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("intradayProductChartList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayChartModel[] intradayProductChartList {
            get {
                return this.intradayProductChartListField;
            }
            set {
                this.intradayProductChartListField = value;
            }
        }
    }
}
