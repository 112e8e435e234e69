/*
 * A serializable domain lookup type whose only member is its lookup key constant.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class IDType : BaseDomainLookup
    {
        public const string ConstantName = "TOTAL_ID_TYPE";
    }
}
