/*
 * Contract for loading a feed snapshot, building market structure, accepting single feed models,
 * and clearing or resetting held models per market. The id argument of ClearFeedModels defaults to
 * null.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public interface ISnapShotService
    {
        void LoadSnapShot();

        void PopulateMarketStructure();

        void ClearFeedModels(FeedMessageTypes messageType, string marketId, string id = null);

        void ReceiveFeed(BaseFeedModel feedModel);

        void ResetNewsSnapShot(string marketId, List<NewsFeedModel> snapShot);

        void ValidateMarkets();
    }
}
