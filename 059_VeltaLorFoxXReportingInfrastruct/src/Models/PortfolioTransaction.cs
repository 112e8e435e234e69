/*
 * A portfolio transaction row with a string date and an optional quantity and price. Nothing is
 * derived.
 */
using System;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class PortfolioTransaction
    {
        
        public string Date { get; set; }

        public string AccountNumber { get; set; }

        public string TransactionType { get; set; }

        public string SymbolId { get; set; }

        public long? Quantity { get; set; }

        public Decimal? Price { get; set; }

        public string  ReferenceNumber { get; set; }
    }
}
