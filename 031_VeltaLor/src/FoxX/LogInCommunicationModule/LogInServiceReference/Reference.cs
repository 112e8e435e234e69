namespace VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.lookups.caching.vendor.example/xsd")]
    public class SystemValuesResponse : BaseResponse {
        
        private string loginAuthorizationField;
        
        private string registerDeviceEnabledField;
        
        private string securedField;
        
        private string systemValueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public string loginAuthorization {
            get {
                return this.loginAuthorizationField;
            }
            set {
                this.loginAuthorizationField = value;
                this.RaisePropertyChanged("loginAuthorization");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public string registerDeviceEnabled {
            get {
                return this.registerDeviceEnabledField;
            }
            set {
                this.registerDeviceEnabledField = value;
                this.RaisePropertyChanged("registerDeviceEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string secured {
            get {
                return this.securedField;
            }
            set {
                this.securedField = value;
                this.RaisePropertyChanged("secured");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public string systemValue {
            get {
                return this.systemValueField;
            }
            set {
                this.systemValueField = value;
                this.RaisePropertyChanged("systemValue");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.authentication.vendor.example/xsd")]
    public class ValidateSessionThirdPartyResponse : BaseResponse {
        
        private string addtionalInfoField;
        
        private string channelIDField;
        
        private string clientIdField;
        
        private string ipAddressField;
        
        private string loginIDField;
        
        private string loginTypeField;
        
        private bool markedAsExpiredField;
        
        private bool markedAsExpiredFieldSpecified;
        
        private string orderQueryField;
        
        private string orderUserTypeField;
        
        private string roleIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public string addtionalInfo {
            get {
                return this.addtionalInfoField;
            }
            set {
                this.addtionalInfoField = value;
                this.RaisePropertyChanged("addtionalInfo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public string channelID {
            get {
                return this.channelIDField;
            }
            set {
                this.channelIDField = value;
                this.RaisePropertyChanged("channelID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
                this.RaisePropertyChanged("ipAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public string loginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
                this.RaisePropertyChanged("loginID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 5)]
        public string loginType {
            get {
                return this.loginTypeField;
            }
            set {
                this.loginTypeField = value;
                this.RaisePropertyChanged("loginType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public bool markedAsExpired {
            get {
                return this.markedAsExpiredField;
            }
            set {
                this.markedAsExpiredField = value;
                this.RaisePropertyChanged("markedAsExpired");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool markedAsExpiredSpecified {
            get {
                return this.markedAsExpiredFieldSpecified;
            }
            set {
                this.markedAsExpiredFieldSpecified = value;
                this.RaisePropertyChanged("markedAsExpiredSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 7)]
        public string orderQuery {
            get {
                return this.orderQueryField;
            }
            set {
                this.orderQueryField = value;
                this.RaisePropertyChanged("orderQuery");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 8)]
        public string orderUserType {
            get {
                return this.orderUserTypeField;
            }
            set {
                this.orderUserTypeField = value;
                this.RaisePropertyChanged("orderUserType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 9)]
        public string roleID {
            get {
                return this.roleIDField;
            }
            set {
                this.roleIDField = value;
                this.RaisePropertyChanged("roleID");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://response.model.authentication.vendor.example/xsd")]
    public class RSAUserInfoResponse : BaseResponse {
        
        private bool hasIMEIField;
        
        private bool hasIMEIFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public bool hasIMEI {
            get {
                return this.hasIMEIField;
            }
            set {
                this.hasIMEIField = value;
                this.RaisePropertyChanged("hasIMEI");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasIMEISpecified {
            get {
                return this.hasIMEIFieldSpecified;
            }
            set {
                this.hasIMEIFieldSpecified = value;
                this.RaisePropertyChanged("hasIMEISpecified");
            }
        }
    }
}
