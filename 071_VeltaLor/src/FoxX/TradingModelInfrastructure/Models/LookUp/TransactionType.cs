using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class TransactionType : BaseDomainLookup
    {
        public const string ConstantName = "TRANSACTION_TYPE";
    }
}
