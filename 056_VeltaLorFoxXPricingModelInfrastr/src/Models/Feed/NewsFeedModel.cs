using System;
using System.Text;
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	[Serializable]
	public class NewsFeedModel : BaseFeedModel
	{
		#region Fields
		[NonSerialized, XmlIgnore]
		private Symbol _symbol;
		[NonSerialized, XmlIgnore]
		private MarketModel _market;
		[NonSerialized, XmlIgnore]
		private NewsSource _sourceModel;
		private bool _isRead;
		#endregion

		public override FeedMessageTypes MessageType => FeedMessageTypes.NEWS;

		#region public properties
		public string Text { get; set; }

		public string Url { get; set; }

		/// <summary>The news source id (empty for broker news).</summary>
		public string Source { get; set; }

		public string LanguageAsString { get; set; }

		public DateTime ReceivedTime { get; set; }

		public bool IsRead
		{
			get => _isRead;
			set
			{
				_isRead = value;
				OnPropertyChanged(nameof(IsRead));
			}
		}

		/// <summary>Text as the server sends it, Base64 of its UTF-8 bytes.</summary>
		[XmlIgnore]
		public string TextBase64Encoded
		{
			get => Encode(Text);
			set => Text = Decode(value);
		}

		/// <summary>Url as the server sends it, Base64 of its UTF-8 bytes.</summary>
		[XmlIgnore]
		public string UrlBase64Encoded
		{
			get => Encode(Url);
			set => Url = Decode(value);
		}

		/// <summary>Product news: news of a symbol (its ID) in a market, as the news filters query it.</summary>
		public bool IsSymbolNews => !ISNullOrEmptyString(ID) && !ISNullOrEmptyString(MarketID);

		[XmlIgnore]
		public Symbol Symbol
		{
			get => _symbol;
			set
			{
				_symbol = value;
				OnPropertyChanged(nameof(Symbol));
			}
		}

		[XmlIgnore]
		public MarketModel Market
		{
			get => _market;
			set
			{
				_market = value;
				OnPropertyChanged(nameof(Market));
			}
		}

		[XmlIgnore]
		public NewsSource SourceModel
		{
			get => _sourceModel;
			set
			{
				_sourceModel = value;
				OnPropertyChanged(nameof(SourceModel));
			}
		}

		/// <summary>The lookup type the Source id is looked up in.</summary>
		public Type NewsSourceType => typeof(NewsSource);
		#endregion

		private static string Encode(string text) => text == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

		private static string Decode(string base64) => string.IsNullOrEmpty(base64) ? base64 : Encoding.UTF8.GetString(Convert.FromBase64String(base64));
	}
}
