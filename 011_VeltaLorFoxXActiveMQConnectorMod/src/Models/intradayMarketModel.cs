namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class intradayMarketModel {
        
        private intradayAnnouncementModel[] announcementModelListField;
        
        private indicesIntraday[] indexIntradayModelListField;
        
        private intradayChartProductIndexModel[] intradayChartProductIndexModelListField;
        
        private intradayTradesModel[] intradayTradesModelListField;
        
        private string marketIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("announcementModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayAnnouncementModel[] announcementModelList {
            get {
                return this.announcementModelListField;
            }
            set {
                this.announcementModelListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("indexIntradayModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public indicesIntraday[] indexIntradayModelList {
            get {
                return this.indexIntradayModelListField;
            }
            set {
                this.indexIntradayModelListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("intradayChartProductIndexModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayChartProductIndexModel[] intradayChartProductIndexModelList {
            get {
                return this.intradayChartProductIndexModelListField;
            }
            set {
                this.intradayChartProductIndexModelListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("intradayTradesModelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public intradayTradesModel[] intradayTradesModelList {
            get {
                return this.intradayTradesModelListField;
            }
            set {
                this.intradayTradesModelListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string marketId {
            get {
                return this.marketIdField;
            }
            set {
                this.marketIdField = value;
            }
        }
    }
}
