/*
 * Domain lookup for the OPTION_PRODUCT_STATUS list. It adds only that list-name constant and an
 * empty constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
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
