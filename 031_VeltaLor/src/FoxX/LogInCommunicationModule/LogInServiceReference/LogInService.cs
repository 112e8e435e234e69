namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    public class RSALoginRequest : LoginRequest {
        
        private bool nextTokenField;
        
        private bool nextTokenFieldSpecified;
        
        private string tokenField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool nextToken {
            get {
                return this.nextTokenField;
            }
            set {
                this.nextTokenField = value;
                this.RaisePropertyChanged("nextToken");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nextTokenSpecified {
            get {
                return this.nextTokenFieldSpecified;
            }
            set {
                this.nextTokenFieldSpecified = value;
                this.RaisePropertyChanged("nextTokenSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("token");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://request.model.authentication.brokerhub.example/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OTPLoginRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RSALoginRequest))]
    public class LoginRequest : BaseLoginRequest {
        
        private string mobileNumberField;
        
        private string newPasswordField;
        
        private string passwordField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string mobileNumber {
            get {
                return this.mobileNumberField;
            }
            set {
                this.mobileNumberField = value;
                this.RaisePropertyChanged("mobileNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string newPassword {
            get {
                return this.newPasswordField;
            }
            set {
                this.newPasswordField = value;
                this.RaisePropertyChanged("newPassword");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
    }
}
