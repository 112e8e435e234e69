namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum RequestType
    {
        History=1,
        Intraday=2,
        Today=3
    }
}
