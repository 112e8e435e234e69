/*
 * A settlement account with its opening balance and transaction rows.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.ReportingInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class SettelmentAccount
    {
        

        public string SettelmentAccountNumber { get; set; }

        public decimal OpenBalance { get; set; }
        
        /// <summary>
        /// A public field, not a property, and nothing initializes it, so it is null until
        /// assigned.
        /// </summary>
        public List<FinancialTransaction> FinancialTransactions;
    }
}
