using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription;
using VeltaLor.Infrastructure.DataStructures;
using System.ComponentModel;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{
    public interface ISubscriptionServiceConnector
    {
        /// <summary>
        /// Sends the subsciption request.
        /// </summary>
        /// <param name="subscriptionDetails">The subscription details.</param>
        /// <param name="replayMessage">The replay message.</param>
        /// <returns></returns>
        void SendSubsciptionRequest(SubscriptionDetails subscriptionDetails, out string replayMessage, out OperationResult result);

        BindingList<SubscriptionDetails> GetSubscriptions(SubscriptionModel subscriptionModel, out string message);

        /// <summary>
        /// Gets the tradable rights symbols.
        /// </summary>
        /// <returns></returns>
        BindingList<Symbol> GetTradableRightsSymbols();
    }
}
