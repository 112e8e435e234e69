/*
 * One debit row with its age, amount and optional due and transaction dates.
 */
using System;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class DebitTransactionModel
    {
        

        public int DebitAge { get; set; }

        public decimal DebitAmount { get; set; }

        public DateTime? DueDate { get; set; }

        public DateTime? TransactionDate { get; set; }
    }
}
