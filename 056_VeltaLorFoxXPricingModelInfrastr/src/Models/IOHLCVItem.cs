/*
 * Extends a tick with open, high, low and an aggregate flag; XmlInclude registers two feed models
 * for XML serialization.
 */
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
	[XmlInclude(typeof(IndexFeedModel))]
	[XmlInclude(typeof(SymbolPriceFeedModel))]
	public interface IOHLCVItem : ITickItem
	{
		[XmlIgnore]
		decimal Open { get; }
		[XmlIgnore]
		decimal High { get; }
		[XmlIgnore]
		decimal Low { get; }
		[XmlIgnore]
		bool IsAggregate { get; }
	}
}
