/*
 * Holds optional query filters by id, market and source, plus a Top count that defaults to 0.
 * NewsSearchCriteria adds a read-state filter.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public class SearchCriteria
    {
        public string Id { get; set; }

        public string MarketId { get; set; }

        public string Source { get; set; }

        /// <summary>
        /// Top to fetch
        /// </summary>
        public int Top { get; set; }
    }

    public class NewsSearchCriteria : SearchCriteria
    {
        public NewsStates State { get; set; }
    }
}
