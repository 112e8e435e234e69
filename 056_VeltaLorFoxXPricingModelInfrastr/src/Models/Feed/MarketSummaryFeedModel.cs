using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	[Serializable]
	public class MarketSummaryFeedModel : BaseFeedModel
	{
		public override FeedMessageTypes MessageType => FeedMessageTypes.SUMMARY;
	}
}
