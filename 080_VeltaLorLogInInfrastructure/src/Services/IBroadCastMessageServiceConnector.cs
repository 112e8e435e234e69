/*
 * Connector contract for broadcast messages. It fetches the message list, fetches one message's
 * document for a given client, and reports a message as seen. Reporting a message as seen yields
 * its outcome both as the return value and through an out parameter, along with a message text.
 */
namespace VeltaLor.LogInInfrastructure.Services
{
    using System.Collections.Generic;
    using VeltaLor.LogInInfrastructure.Models;
    using VeltaLor.LogInInfrastructure.Properties;
    using VeltaLor.Infrastructure.Constants;
    using VeltaLor.Infrastructure.Models;

    public interface IBroadCastMessageServiceConnector
    {
        List<BroadCastMessageModel> GetBroadCastMessages();

        BroadCastMessageModel GetBroadCastDocumet(string messageId, string clientId);

        OperationResult SendBroadcastSeen(string messageId, out string message, out OperationResult result);
    }
}
