/*
 * Domain lookup for the DMS_DOC_TYPES list. It adds only that list-name constant and an empty
 * constructor to its base class.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class DocumentTypesDomainLookup : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "DMS_DOC_TYPES";
        #endregion

        public DocumentTypesDomainLookup()
		{
		}
	}
}
