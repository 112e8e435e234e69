using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class OptionProductStatus : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "OPTION_PRODUCT_STATUS";
        #endregion

        public OptionProductStatus()
		{
		}
	}
}
