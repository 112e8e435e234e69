namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class indicesIntraday {
        
        private string indexIdField;
        
        private indexIntradayModel[] indexModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string indexId {
            get {
                return this.indexIdField;
            }
            set {
                this.indexIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("indexModel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public indexIntradayModel[] indexModel {
            get {
                return this.indexModelField;
            }
            set {
                this.indexModelField = value;
            }
        }
    }
}
