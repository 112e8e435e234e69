namespace VeltaLor.FoxX.MarketPerformanceModule.Helpers
{
    /// <summary>
    /// The mode a performance screen opens in: indices or security, set only when FromLoad is non-empty.
    /// </summary>
    public class MPType
    {
        public bool IsIndices { get; set; }

        public string FromLoad { get; set; }
    }
}
