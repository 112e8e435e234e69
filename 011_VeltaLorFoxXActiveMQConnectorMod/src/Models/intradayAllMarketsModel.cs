namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class intradayAllMarketsModel {
        
        private intradayMarketModel[] intradayMarketModelListField;
        
        [System.Xml.Serialization.XmlElementAttribute("intradayMarketModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayMarketModel[] intradayMarketModelList {
            get {
                return this.intradayMarketModelListField;
            }
            set {
                this.intradayMarketModelListField = value;
            }
        }
    }
}
