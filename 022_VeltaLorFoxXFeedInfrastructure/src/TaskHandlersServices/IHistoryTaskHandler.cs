/*
 * Task handler that adds separate downloads for historical announcements, symbol prices and
 * indices.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices
{
    public interface IHistoryTaskHandler : ITaskHandler
    {
        void DownloadHistoricalAnnouncements();
        void DownloadHistoricalSymbolsPrices();
        void DownloadHistoricalIndices();
    }
}
