namespace VeltaLor.FoxX.ActiveMQConnectorModule.Configuration {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class adaptorServiceDetails {
        
        private messageField[] messgeFieldsField;
        
        private string messageTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("messgeFields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public messageField[] messgeFields {
            get {
                return this.messgeFieldsField;
            }
            set {
                this.messgeFieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string messageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class messageField {
        
        private string fieldNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
    }
}
