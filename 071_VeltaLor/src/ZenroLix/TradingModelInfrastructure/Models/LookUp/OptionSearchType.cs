using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class OptionSearchType : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "OPTION_SEARCH_TYPE";
        #endregion

        public OptionSearchType()
		{
		}
	}
}
