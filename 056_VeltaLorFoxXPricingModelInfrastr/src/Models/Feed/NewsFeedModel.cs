using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	[Serializable]
	public class NewsFeedModel : BaseFeedModel
	{
		public override FeedMessageTypes MessageType => FeedMessageTypes.NEWS;
	}
}
