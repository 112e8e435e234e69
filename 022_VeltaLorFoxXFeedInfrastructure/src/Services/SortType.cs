namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum SortType
    {
        Ascending,
        Descending,
        None,
        Sequence,
        SessionHigh,
        SortDescending = Descending
    }
}
