namespace VeltaLor.Infrastructure.Persistence
{
    /// <summary>
    /// Store of byte blobs by key, where the cache keeps its files.
    /// </summary>
    public interface IPersistenceConnector
    {
        bool SavesAsPath { get; }

        byte[] Load(string key);

        bool Save(string key, byte[] file);

        bool SaveInPath(string key, byte[] file, string pathSeparator);

        bool Remove(string key);
    }
}
