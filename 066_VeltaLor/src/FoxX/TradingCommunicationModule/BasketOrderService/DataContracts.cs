namespace VeltaLor.FoxX.TradingCommunicationModule.BasketOrderService {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://webservice.basketOrder.vendor.example")]
    public partial class Exception1 : object, INotifyPropertyChanged {
        private object ExceptionField;

        [XmlElement("Exception", IsNullable=true, Order=0)]
        public object Exception {
            get { return this.ExceptionField; }
            set { this.ExceptionField = value; this.RaisePropertyChanged("Exception"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.base.syledor.com/xsd")]
    public partial class BaseResponse : object, INotifyPropertyChanged {
        private string replyCodeField;
        private string replyMessageField;

        [XmlElement("replyCode", IsNullable=true, Order=0)]
        public string replyCode {
            get { return this.replyCodeField; }
            set { this.replyCodeField = value; this.RaisePropertyChanged("replyCode"); }
        }

        [XmlElement("replyMessage", IsNullable=true, Order=1)]
        public string replyMessage {
            get { return this.replyMessageField; }
            set { this.replyMessageField = value; this.RaisePropertyChanged("replyMessage"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://response.model.basketOrder.syledor.com/xsd")]
    public partial class BasketOrderMonitorResponse : BaseResponse {
        private BasketOrderMonitorModel[] basketOrderMonitorModelsField;

        [XmlElement("basketOrderMonitorModels", IsNullable=true, Order=0)]
        public BasketOrderMonitorModel[] basketOrderMonitorModels {
            get { return this.basketOrderMonitorModelsField; }
            set { this.basketOrderMonitorModelsField = value; this.RaisePropertyChanged("basketOrderMonitorModels"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.basketOrder.syledor.com/xsd")]
    public partial class BasketOrderMonitorModel : PlaceOrderModel {
        private string basketOrderNumberField;
        private string clientArabicNameField;
        private string clientEnglishNameField;
        private string accountArrabicNameField;
        private string accountEnglishNameField;

        [XmlElement("basketOrderNumber", IsNullable=true, Order=0)]
        public string basketOrderNumber {
            get { return this.basketOrderNumberField; }
            set { this.basketOrderNumberField = value; this.RaisePropertyChanged("basketOrderNumber"); }
        }

        [XmlElement("clientArabicName", IsNullable=true, Order=1)]
        public string clientArabicName {
            get { return this.clientArabicNameField; }
            set { this.clientArabicNameField = value; this.RaisePropertyChanged("clientArabicName"); }
        }

        [XmlElement("clientEnglishName", IsNullable=true, Order=2)]
        public string clientEnglishName {
            get { return this.clientEnglishNameField; }
            set { this.clientEnglishNameField = value; this.RaisePropertyChanged("clientEnglishName"); }
        }

        [XmlElement("accountArrabicName", IsNullable=true, Order=3)]
        public string accountArrabicName {
            get { return this.accountArrabicNameField; }
            set { this.accountArrabicNameField = value; this.RaisePropertyChanged("accountArrabicName"); }
        }

        [XmlElement("accountEnglishName", IsNullable=true, Order=4)]
        public string accountEnglishName {
            get { return this.accountEnglishNameField; }
            set { this.accountEnglishNameField = value; this.RaisePropertyChanged("accountEnglishName"); }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://model.basketOrder.syledor.com/xsd")]
    public partial class SavedOrderProcessConfirmationModel : object, INotifyPropertyChanged {
        private string savedOrderNumberField;
        private string orderNumberField;
        private string symbolIDField;
        private string marketIDField;
        private string statusField;

        [XmlElement("savedOrderNumber", IsNullable=true, Order=0)]
        public string savedOrderNumber {
            get { return this.savedOrderNumberField; }
            set { this.savedOrderNumberField = value; this.RaisePropertyChanged("savedOrderNumber"); }
        }

        [XmlElement("orderNumber", IsNullable=true, Order=1)]
        public string orderNumber {
            get { return this.orderNumberField; }
            set { this.orderNumberField = value; this.RaisePropertyChanged("orderNumber"); }
        }

        [XmlElement("symbolID", IsNullable=true, Order=2)]
        public string symbolID {
            get { return this.symbolIDField; }
            set { this.symbolIDField = value; this.RaisePropertyChanged("symbolID"); }
        }

        [XmlElement("marketID", IsNullable=true, Order=3)]
        public string marketID {
            get { return this.marketIDField; }
            set { this.marketIDField = value; this.RaisePropertyChanged("marketID"); }
        }

        [XmlElement("status", IsNullable=true, Order=4)]
        public string status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
