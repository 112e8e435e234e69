#pragma warning disable 1591

namespace VeltaLor.FoxX.OrderEntryModule.SearchServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.request.model.dss.reuter.pricing.veltalor.syledor.com/xsd")]
    public class SearchFutureOptionModel : ReuterRequest {
        
        private string[] currencyCodesField;
        
        private string[] exchangeCodesField;
        
        private string exerciseStyleField;
        
        private DateComparisonModel expirationDateField;
        
        private string[] fileCodesField;
        
        private string futureOptionsTypesField;
        
        private string putCallField;
        
        private string sessionIDField;
        
        private NumericComparisonModel strikePriceField;
        
        private string underlyingRicField;
        
        [System.Xml.Serialization.XmlElementAttribute("currencyCodes", IsNullable=true, Order=0)]
        public string[] currencyCodes {
            get {
                return this.currencyCodesField;
            }
            set {
                this.currencyCodesField = value;
                this.RaisePropertyChanged("currencyCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("exchangeCodes", IsNullable=true, Order=1)]
        public string[] exchangeCodes {
            get {
                return this.exchangeCodesField;
            }
            set {
                this.exchangeCodesField = value;
                this.RaisePropertyChanged("exchangeCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string exerciseStyle {
            get {
                return this.exerciseStyleField;
            }
            set {
                this.exerciseStyleField = value;
                this.RaisePropertyChanged("exerciseStyle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public DateComparisonModel expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
                this.RaisePropertyChanged("expirationDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fileCodes", IsNullable=true, Order=4)]
        public string[] fileCodes {
            get {
                return this.fileCodesField;
            }
            set {
                this.fileCodesField = value;
                this.RaisePropertyChanged("fileCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string futureOptionsTypes {
            get {
                return this.futureOptionsTypesField;
            }
            set {
                this.futureOptionsTypesField = value;
                this.RaisePropertyChanged("futureOptionsTypes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string putCall {
            get {
                return this.putCallField;
            }
            set {
                this.putCallField = value;
                this.RaisePropertyChanged("putCall");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
                this.RaisePropertyChanged("sessionID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public NumericComparisonModel strikePrice {
            get {
                return this.strikePriceField;
            }
            set {
                this.strikePriceField = value;
                this.RaisePropertyChanged("strikePrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string underlyingRic {
            get {
                return this.underlyingRicField;
            }
            set {
                this.underlyingRicField = value;
                this.RaisePropertyChanged("underlyingRic");
            }
        }
    }
}

#pragma warning restore 1591
