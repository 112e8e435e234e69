/*
 * A flattened row that repeats the account number and opening balance next to each transaction's
 * fields. Every numeric value is nullable.
 */
using VeltaLor.FoxX.ReportingInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class SettlementAccountFinancialTransactionModel
    {
        
        public string SettelmentAccountNumber { get; set; }

        public decimal? OpenBalance { get; set; }

        public string Date { get; set; }

        public string ReferenceNumber { get; set; }
        
        public string TransactionType { get; set; }

        public string Description { get; set; }

        public long? QuantityOfShares { get; set; }

        public decimal? SharePrice { get; set; }

        public decimal? SharePriceWithCommission { get; set; }

        public decimal? Debit{get;set;}

        public decimal? Credit { get; set; }

        public decimal? Balance { get; set; }
    }
}
