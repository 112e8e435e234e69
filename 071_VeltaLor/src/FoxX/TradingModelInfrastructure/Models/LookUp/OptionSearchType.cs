/*
 * Domain lookup for the OPTION_SEARCH_TYPE list. It adds only the list-name constant and an empty
 * constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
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
