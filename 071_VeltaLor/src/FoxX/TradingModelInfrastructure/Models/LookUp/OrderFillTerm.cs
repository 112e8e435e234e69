/*
 * A serializable parameter lookup that exposes its key as both a string and an int, plus two fill
 * term identifiers.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class OrderFillTerm : BaseParameterLookup
    {
        public const string ConstantName = "934";
        public const int ConstantInt = 934;

        public const string MinimumFillId = "3";
        public const string MinimumBlockId = "4";
        
    }
}
