/*
 * Connector contract that sends one heartbeat for a session id and language and returns a message.
 */
namespace VeltaLor.LogInInfrastructure.Services
{
    using VeltaLor.Infrastructure.Models;

    public interface IHeartBeatsServiceConnector
    {
        OperationResult SendABeat (string sessionId, string lang, out string message);
    }
}
