/*
 * Task handler that adds a single intraday download operation.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices
{
    public interface IIntradayTaskHandler : ITaskHandler
    {
        void DownloadIntradayData();
    }
}
