namespace VeltaLor.Infrastructure.ConnectionState
{
    /// <summary>
    /// Tells whether the client is online with the trading server.
    /// </summary>
    public interface IConnectionStateManager
    {
        bool IsOnline { get; }
    }
}
