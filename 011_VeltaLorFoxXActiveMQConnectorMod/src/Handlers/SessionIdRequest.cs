namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers
{
    /// <summary>
    /// Body of the authentication service's getAMQSessionID request: the user's session id, sent as JSON.
    /// </summary>
    public class SessionIdRequest<T>
    {
        public SessionIdRequest(T sessionId)
        {
            SessionId = sessionId;
        }

        public T SessionId { get; set; }
    }
}
