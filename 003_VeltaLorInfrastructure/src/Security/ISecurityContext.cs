namespace VeltaLor.Infrastructure.Security
{
    /// <summary>
    /// The logged-in session's credentials that a connection to a server needs.
    /// </summary>
    public interface ISecurityContext
    {
        byte[] SymmetricKey { get; }

        byte[] SymmetricIv { get; }

        string SessionId { get; }

        bool IsLoggedIn { get; }
    }
}
