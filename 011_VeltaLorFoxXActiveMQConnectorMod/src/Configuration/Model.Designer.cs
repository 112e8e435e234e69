namespace VeltaLor.FoxX.ActiveMQConnectorModule.Configuration {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class xmlModel {
        
        private serviceCatalogBean[] serviceCatalogField;
        
        [System.Xml.Serialization.XmlElementAttribute("serviceCatalog", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public serviceCatalogBean[] serviceCatalog {
            get {
                return this.serviceCatalogField;
            }
            set {
                this.serviceCatalogField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class serviceCatalogBean {
        
        private adaptorServiceDetails[] adaptorServiceDetailsField;
        
        private string topicNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("adaptorServiceDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public adaptorServiceDetails[] adaptorServiceDetails {
            get {
                return this.adaptorServiceDetailsField;
            }
            set {
                this.adaptorServiceDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string topicName {
            get {
                return this.topicNameField;
            }
            set {
                this.topicNameField = value;
            }
        }
    }
}
