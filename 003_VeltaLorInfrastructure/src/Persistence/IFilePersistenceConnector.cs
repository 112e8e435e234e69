namespace VeltaLor.Infrastructure.Persistence
{
    /// <summary>
    /// Persistence connector over files that also stores whole objects.
    /// </summary>
    public interface IFilePersistenceConnector : IPersistenceConnector
    {
        bool SaveObject(string key, object value);

        object LoadObject(string key);
    }
}
