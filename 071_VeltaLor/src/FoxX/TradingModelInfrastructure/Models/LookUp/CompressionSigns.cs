/*
 * Domain lookup for the COMPRESSION_SIGNS list. It adds only that list-name constant and an empty
 * constructor to its base.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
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
