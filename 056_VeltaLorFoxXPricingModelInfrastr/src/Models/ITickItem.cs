/*
 * Minimal tick contract of symbol, time, price and volume, each marked XmlIgnore for XML
 * serialization.
 */
using System;
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
	[XmlInclude(typeof(TradeFeedModel))]
	public interface ITickItem
	{
		[XmlIgnore]
		string Symbol { get; }
		[XmlIgnore]
		DateTime TimeStamp { get; }
		[XmlIgnore]
		decimal Price { get; }
		[XmlIgnore]
		long Volume { get; }
	}
}
