/*
 * Domain lookup for ORDER_ORIGINATORS that adds only the list-name constant. Transaction uses it
 * for an order's originator.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class OrderOriginatorDomainLookup: BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "ORDER_ORIGINATORS";
        #endregion
    }
}
