using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    /// <summary>
    /// The quantity calculated for a hit or take order.
    /// </summary>
    public class HitTakeQuantity : BaseBusiness
    {
    }
}
