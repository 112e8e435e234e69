/*
 * Lists query sort orders. Ascending is an alias of Asc, and Descending and SortDescending are
 * aliases of Desc.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum SortType
    {
        Asc,
        Desc,
        None,
        Sequence,
        SessionHigh,
        Ascending = Asc,
        Descending = Desc,
        SortDescending = Desc
    }
}
