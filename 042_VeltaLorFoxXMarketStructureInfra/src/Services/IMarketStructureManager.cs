namespace VeltaLor.FoxX.MarketStructureInfrastructure.Services
{
    /// <summary>
    /// Define a Market structure manager
    /// </summary>
    public interface IMarketStructureManager
    {

        #region methods

        /// <summary>
        /// Refresh the catch of market structure
        /// Get the latest structure from pricing model and then load the market structure into model
        /// </summary>
        /// <returns>True on success</returns>
        bool RefreshCache();

        #endregion

    }
}
