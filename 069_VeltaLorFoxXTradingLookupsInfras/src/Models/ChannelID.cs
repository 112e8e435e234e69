namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Keys of the channel setup lookup.
    /// </summary>
    public static class ChannelID
    {
        /// <summary>
        /// The channel setup of the trading channel this client places orders on; it is loaded under the shared ("") key.
        /// </summary>
        public const string Fix = "";
    }
}
