namespace VeltaLor.FoxX.TradingModelInfrastructure.Enums
{
    /// <summary>
    /// Side of an order
    /// </summary>
    public enum OrderSide
    {
        Buy,
        Sell
    }
}
