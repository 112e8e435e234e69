using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class CompressionSigns : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "COMPRESSION_SIGNS";
        #endregion

        public CompressionSigns()
		{
		}
	}
}
