/*
 * A serializable domain lookup type whose only member is its lookup key name constant.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class DeliveryChannel : BaseDomainLookup
    {
        public const string ConstantName = "REQEST_TYPE";

    }
}
