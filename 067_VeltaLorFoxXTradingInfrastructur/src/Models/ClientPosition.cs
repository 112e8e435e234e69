using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    /// <summary>
    /// The client's position checked before a suspended order is approved.
    /// </summary>
    public class ClientPosition
    {
        public bool CanApprove { get; set; }

        public string CustodyTypeId { get; set; }

        public CustodianType CustodianType { get; set; }

        public PortfolioBalance Balance { get; set; }
    }
}
