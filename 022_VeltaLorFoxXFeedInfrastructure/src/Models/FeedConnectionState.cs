/*
 * Lists the states of a feed connection. The PascalCase names Connecting, Connected and
 * Disconnected are aliases that share the values 0, 1 and 2 with the uppercase members.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public enum FeedConnectionState
    {
        CONNECTING=0,
        CONNECTED=1,
        DISCONNECTED=2,
        IDLE=3,
        /// <summary>
        /// These members are numbered upward from IDLE, so RepeaterMode is 4 and NotActivated is 9.
        /// </summary>
        RepeaterMode,
        Error,
        Pending,
        Unavailable,
        WaitingSnapshot,
        NotActivated,
        Connecting = CONNECTING,
        Connected = CONNECTED,
        Disconnected = DISCONNECTED
    }
}
