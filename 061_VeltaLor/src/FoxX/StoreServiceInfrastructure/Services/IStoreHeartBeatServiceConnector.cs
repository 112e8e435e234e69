/*
 * Declares one heartbeat call for a session and language, returning an OperationResult plus an out
 * message.
 */
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IStoreHeartBeatServiceConnector
    {
        OperationResult SendABeat(string sessionId, string lang, out string message);
    }
}
