/*
 * Base contract for feed tasks: a DoTask entry point plus SourceInfo and IHistoricalDataService
 * properties that callers assign.
 */
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;

namespace VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices
{
    public interface ITaskHandler
    {
        void DoTask();

        SourceInfo SourceInfo { get; set; }

        IHistoricalDataService HistoricalDataService { get; set; }
    }
}
