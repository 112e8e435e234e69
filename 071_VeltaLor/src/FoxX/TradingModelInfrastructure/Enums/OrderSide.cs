namespace VeltaLor.FoxX.TradingModelInfrastructure.Enums
{
    /// <summary>
    /// Side of an order, numbered as the services send it ("B" = 1, "S" = 2). BUY, SELL and the
    /// other names are the same sides under the names other callers use.
    /// </summary>
    public enum OrderSide
    {
        Buy = 1,
        Sell = 2,
        BUY = Buy,
        SELL = Sell,
        BuyOrder = Buy,
        SellOrder = Sell,
        OrderBuy = Buy,
        OrderSell = Sell
    }
}
