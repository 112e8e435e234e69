/*
 * A portfolio transaction with a symbol reference and a convenience short name.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class PortfolioTransactionModel
    {
       

        public string Comments { get; set; }

        public string TransactionType { get; set; }

        public decimal TransactionUnits { get; set; }


        public DateTime? TransactionDate { get; set; }

        public Symbol Symbol { get; set; }

        /// <summary>
        /// Returns an empty string when Symbol is null, so display code does not need a null check.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (Symbol == null)
                {
                    return string.Empty;
                }
                return Symbol.ShortName;
            }
        }
    }
}
