namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class intradayTradesModel {
        
        private intradaySymbolModel[] intradaySymbolModelListField;
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("intradaySymbolModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradaySymbolModel[] intradaySymbolModelList {
            get {
                return this.intradaySymbolModelListField;
            }
            set {
                this.intradaySymbolModelListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
    }
}
