namespace VeltaLor.FoxX.TradingModelInfrastructure.Enums
{
    /// <summary>
    /// Side of an order. The callers name each side under several names; they are one value.
    /// </summary>
    public enum OrderSide
    {
        Buy,
        Sell,
        BuyOrder = Buy,
        SellOrder = Sell,
        OrderBuy = Buy,
        OrderSell = Sell
    }
}
