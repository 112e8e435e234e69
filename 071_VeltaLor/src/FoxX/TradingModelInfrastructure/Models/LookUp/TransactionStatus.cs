/*
 * A serializable domain lookup type that holds its lookup key name and the identifier of one
 * transaction status.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class TransactionStatus : BaseDomainLookup
    {
        public const string ConstantName = "TRANSACTION_STATUS";

        public const string SetteledTransactionStatusId = "6";
    }
}
