/*
 * Domain lookup for the MARKET_SESSION_CONTROL list. It adds only the list-name constant and an
 * empty constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class MarketSessionDomainLookup : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "MARKET_SESSION_CONTROL";
        #endregion

        public MarketSessionDomainLookup()
		{
		}
	}
}
