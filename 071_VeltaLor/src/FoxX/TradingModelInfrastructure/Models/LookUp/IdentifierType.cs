/*
 * Domain lookup for the IDENTIFIER_TYPE list. It adds only that list-name constant and an empty
 * constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class IdentifierType : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "IDENTIFIER_TYPE";
        #endregion

        public IdentifierType()
		{
		}
	}
}
