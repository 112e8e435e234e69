namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// State of the link between a cash account and its core bank account.
    /// </summary>
    public enum LinkSatus
    {
        Live,
        Dead
    }
}
