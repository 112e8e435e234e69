namespace VeltaLor.FoxX.ActiveMQConnectorModule.Configuration
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd", IsNullable=false)]
	public class ActiveMQConfigurationModel {
		
		private Message[] messagesField;
		
		private string connectionUrlField;
		
		private string requestQueueNameField;
		
		private string dataBaseFeedTopicField;
		
		[System.Xml.Serialization.XmlElementAttribute("Messages", IsNullable=true)]
		public Message[] Messages {
			get {
				return this.messagesField;
			}
			set {
				this.messagesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ConnectionUrl {
			get {
				return this.connectionUrlField;
			}
			set {
				this.connectionUrlField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RequestQueueName {
			get {
				return this.requestQueueNameField;
			}
			set {
				this.requestQueueNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DataBaseFeedTopic {
			get {
				return this.dataBaseFeedTopicField;
			}
			set {
				this.dataBaseFeedTopicField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd")]
	public class Message {
		
		private MessageField[] messgeFieldsField;
		
		private string typeField;
		
		private string feedTypeField;
		
		private string modelAssemblyField;
		
		private string modelNameField;
		
		[System.Xml.Serialization.XmlElementAttribute("MessgeFields", IsNullable=true)]
		public MessageField[] MessgeFields {
			get {
				return this.messgeFieldsField;
			}
			set {
				this.messgeFieldsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string feedType {
			get {
				return this.feedTypeField;
			}
			set {
				this.feedTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ModelAssembly {
			get {
				return this.modelAssemblyField;
			}
			set {
				this.modelAssemblyField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ModelName {
			get {
				return this.modelNameField;
			}
			set {
				this.modelNameField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd")]
	public class MessageField {
		
		private string formatField;
		
		private int feedIndexField;

		private bool feedIndexFieldSpecified;
		
		private MBPConfigurationModel mBPConfigurationModelField;
		
		private MBOConfigurationModel mBOConfigurationModelField;
		
		private string modelPropertyNameField;
		
		private string feedPropertyNameField;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string Format {
			get {
				return this.formatField;
			}
			set {
				this.formatField = value;
			}
		}
		
		public int FeedIndex {
			get {
				return this.feedIndexField;
			}
			set {
				this.feedIndexField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FeedIndexSpecified {
			get {
				return this.feedIndexFieldSpecified;
			}
			set {
				this.feedIndexFieldSpecified = value;
			}
		}
		
		public MBPConfigurationModel MBPConfigurationModel {
			get {
				return this.mBPConfigurationModelField;
			}
			set {
				this.mBPConfigurationModelField = value;
			}
		}
		
		public MBOConfigurationModel MBOConfigurationModel {
			get {
				return this.mBOConfigurationModelField;
			}
			set {
				this.mBOConfigurationModelField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ModelPropertyName {
			get {
				return this.modelPropertyNameField;
			}
			set {
				this.modelPropertyNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FeedPropertyName {
			get {
				return this.feedPropertyNameField;
			}
			set {
				this.feedPropertyNameField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd")]
	public class MBPConfigurationModel {
		
		private string askSplitField;
		
		private string askQuantityField;
		
		private string askPriceField;
		
		private string bidSplitField;
		
		private string bidQuantityField;
		
		private string bidPriceField;
		
		private int rowsNumberField;

		private bool rowsNumberFieldSpecified;
		
		public string AskSplit {
			get {
				return this.askSplitField;
			}
			set {
				this.askSplitField = value;
			}
		}
		
		public string AskQuantity {
			get {
				return this.askQuantityField;
			}
			set {
				this.askQuantityField = value;
			}
		}
		
		public string AskPrice {
			get {
				return this.askPriceField;
			}
			set {
				this.askPriceField = value;
			}
		}
		
		public string BidSplit {
			get {
				return this.bidSplitField;
			}
			set {
				this.bidSplitField = value;
			}
		}
		
		public string BidQuantity {
			get {
				return this.bidQuantityField;
			}
			set {
				this.bidQuantityField = value;
			}
		}
		
		public string BidPrice {
			get {
				return this.bidPriceField;
			}
			set {
				this.bidPriceField = value;
			}
		}
		
		public int RowsNumber {
			get {
				return this.rowsNumberField;
			}
			set {
				this.rowsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RowsNumberSpecified {
			get {
				return this.rowsNumberFieldSpecified;
			}
			set {
				this.rowsNumberFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ActiveMQConfigurationModel.xsd")]
	public class MBOConfigurationModel {
		
		private string regularAskQuantityField;
		
		private string regularAskPriceField;
		
		private string regularAskCompanyIDField;
		
		private string regularBidQuantityField;
		
		private string regularBidPriceField;
		
		private string regularBidCompanyIDField;
		
		private string specialAskQuantityField;
		
		private string specialAskPriceField;
		
		private string specialAskCompanyIDField;
		
		private string specialBidQuantityField;
		
		private string specialBidPriceField;
		
		private string specialBidCompanyIDField;
		
		private int rowsNumberField;

		private bool rowsNumberFieldSpecified;
		
		public string RegularAskQuantity {
			get {
				return this.regularAskQuantityField;
			}
			set {
				this.regularAskQuantityField = value;
			}
		}
		
		public string RegularAskPrice {
			get {
				return this.regularAskPriceField;
			}
			set {
				this.regularAskPriceField = value;
			}
		}
		
		public string RegularAskCompanyID {
			get {
				return this.regularAskCompanyIDField;
			}
			set {
				this.regularAskCompanyIDField = value;
			}
		}
		
		public string RegularBidQuantity {
			get {
				return this.regularBidQuantityField;
			}
			set {
				this.regularBidQuantityField = value;
			}
		}
		
		public string RegularBidPrice {
			get {
				return this.regularBidPriceField;
			}
			set {
				this.regularBidPriceField = value;
			}
		}
		
		public string RegularBidCompanyID {
			get {
				return this.regularBidCompanyIDField;
			}
			set {
				this.regularBidCompanyIDField = value;
			}
		}
		
		public string SpecialAskQuantity {
			get {
				return this.specialAskQuantityField;
			}
			set {
				this.specialAskQuantityField = value;
			}
		}
		
		public string SpecialAskPrice {
			get {
				return this.specialAskPriceField;
			}
			set {
				this.specialAskPriceField = value;
			}
		}
		
		public string SpecialAskCompanyID {
			get {
				return this.specialAskCompanyIDField;
			}
			set {
				this.specialAskCompanyIDField = value;
			}
		}
		
		public string SpecialBidQuantity {
			get {
				return this.specialBidQuantityField;
			}
			set {
				this.specialBidQuantityField = value;
			}
		}
		
		public string SpecialBidPrice {
			get {
				return this.specialBidPriceField;
			}
			set {
				this.specialBidPriceField = value;
			}
		}
		
		public string SpecialBidCompanyID {
			get {
				return this.specialBidCompanyIDField;
			}
			set {
				this.specialBidCompanyIDField = value;
			}
		}
		
		public int RowsNumber {
			get {
				return this.rowsNumberField;
			}
			set {
				this.rowsNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RowsNumberSpecified {
			get {
				return this.rowsNumberFieldSpecified;
			}
			set {
				this.rowsNumberFieldSpecified = value;
			}
		}
	}
}
