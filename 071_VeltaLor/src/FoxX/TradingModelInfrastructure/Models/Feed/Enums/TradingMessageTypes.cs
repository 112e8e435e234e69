namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums
{
    /// <summary>
    /// Message types of the trading (data base) feed: the names are the message types the feed sends
    /// and the connector's configuration lists.
    /// </summary>
    public enum TradingMessageTypes
    {
        NewOrderSingle,
        News,
        NewTrade,
        SuspendAllOrders,
        BroadcastMessage,
        ORDER_MONITOR,
        BROKER_NEWS,
        SALES_TICKET_MONITOR,
        SUSPENDED_ORDER_MONITOR,
        NEWS_BROADCAST
    }
}
