using System;
using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class OrderOriginatorDomainLookup: BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "ORDER_ORIGINATORS";
        #endregion
    }
}
