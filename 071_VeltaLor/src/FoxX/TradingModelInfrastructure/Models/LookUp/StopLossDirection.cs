/*
 * Domain lookup for the TRIGGER_PRICE_DIRECTION list. It adds only the list-name constant and an
 * empty constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
	[Serializable]
	public class StopLossDirection : BaseDomainLookup
	{
        #region Public Fields
        public const string ConstantName = "TRIGGER_PRICE_DIRECTION";
        #endregion

        public StopLossDirection()
		{
		}
	}
}
