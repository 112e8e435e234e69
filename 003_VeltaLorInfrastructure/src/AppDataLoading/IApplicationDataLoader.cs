namespace VeltaLor.Infrastructure.AppDataLoading
{
    /// <summary>
    /// A service that loads application data and subscribes to the data loading manager.
    /// </summary>
    public interface IApplicationDataLoader
    {
    }
}
