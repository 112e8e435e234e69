/*
 * A serializable domain lookup type that exposes its lookup key name and one custodian identifier
 * constant.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class CustodianType : BaseDomainLookup
    {
        public const string ConstantName = "CUSTODY_TYPE";

        public const string MarginTradingId = "M";

    }
}
