/*
 * Domain lookup for the QUERY_ORDERS list. Unlike most of the sibling domain lookups, it overrides
 * ConstantID to return that name explicitly.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class QueryLevel : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "QUERY_ORDERS";
        #endregion

        public override string ConstantID
        {
            get { return ConstantName; }
        }
        public QueryLevel()
		{
		}
	}
}
