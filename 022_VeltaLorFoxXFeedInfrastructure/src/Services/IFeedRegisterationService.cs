/*
 * Contract for registering and unregistering a listener for one message type of a symbol. The
 * listener is identified only by an integer hash code.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

    public interface IFeedRegisterationService
    {
        void RegisterInFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode);
        void UnRegisterFromFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode);
    }
}
