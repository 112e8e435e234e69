namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public enum FeedConnectionState
    {
        Connecting=0,
        Connected=1,
        Disconnected=2,
        IDLE=3,
        RepeaterMode,
        Error,
        Pending,
        Unavailable,
        WaitingSnapshot,
        NotActivated
    }
}
