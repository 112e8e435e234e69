namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class intradayChartModel {
        
        private string productIndexIdField;
        
        private productIndexModel[] productIndexModelsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productIndexId {
            get {
                return this.productIndexIdField;
            }
            set {
                this.productIndexIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("productIndexModels", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public productIndexModel[] productIndexModels {
            get {
                return this.productIndexModelsField;
            }
            set {
                this.productIndexModelsField = value;
            }
        }
    }
}
