/*
 * Defines three request scopes numbered 1 to 3. Every other name is an alias, so News, Manual and
 * Today are equal and cannot be told apart.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum RequestType
    {
        History=1,
        Intraday=2,
        Today=3,
        NewsHistory = History, MaxDateInFeedServer = History, Latest = History, GetSymbolsSummary = History, Snap = History,
        IndexHistory = Intraday,
        IntradayToday = Today, add = Today, News = Today, Manual = Today, HandleStreamingMessage = Today, InsertItemIntraday = Today
    }
}
