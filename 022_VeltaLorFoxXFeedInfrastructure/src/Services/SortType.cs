namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum SortType
    {
        Asc,
        Desc,
        None
    }
}
