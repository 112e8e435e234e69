/*
 * Domain lookup for the CLOSE_OPEN_INDICATOR list. It adds only that list-name constant and an
 * empty constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
	[Serializable]
	public class CloseOpenIndicator : BaseDomainLookup
	{
        #region Public Fields
        public const string ConstantName = "CLOSE_OPEN_INDICATOR";
        #endregion

        public CloseOpenIndicator()
		{
		}
	}
}
