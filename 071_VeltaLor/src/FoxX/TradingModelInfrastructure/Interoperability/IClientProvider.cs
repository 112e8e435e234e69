using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Interoperability
{
    /// <summary>
    /// A screen that can tell which client it shows, for the screens opened from it.
    /// </summary>
    public interface IClientProvider
    {
        Client GetClient();
    }
}
