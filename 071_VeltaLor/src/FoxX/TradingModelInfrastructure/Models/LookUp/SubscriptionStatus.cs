/*
 * A serializable domain lookup that names its lookup key and four status codes as string
 * constants; both constructors have empty bodies.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.Localization;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class SubscriptionStatus : BaseDomainLookup
    {
        public const string ConstantName = "SUBSCRIPTION_STATUS";

        /// <summary>
        /// The codes are strings, so callers must match them as text, not as numbers.
        /// </summary>
        public const string CREATED = "10";
        public const string CONFIRMED = "20";
        public const string REJECTED = "30";
        public const string CANCELED = "40";

        public SubscriptionStatus()
        {
        }

        public SubscriptionStatus(LocalizationService service)
        {
        }
        
    }
}
