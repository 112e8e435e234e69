using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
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
