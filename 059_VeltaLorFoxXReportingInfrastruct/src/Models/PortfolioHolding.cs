
/*
 * A portfolio holding row whose quantities and amounts are all nullable and stored as given, with
 * gain or loss supplied rather than computed.
 */
namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class PortfolioHolding
    {
        public string SymbolId { get; set; }
        public string CompanyName { get; set; }
        public long? AvailableQuantity { get; set; }
        public decimal? AveragePrice { get; set; }
        public decimal? TotalCost { get; set; }
        public decimal? MarketValue { get; set; }
        public decimal? GainLoss { get; set; }

    }
}
