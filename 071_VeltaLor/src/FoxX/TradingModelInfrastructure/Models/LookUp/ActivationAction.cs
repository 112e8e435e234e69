namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// The action an order status allows: an order in the status can be activated or suspended
    /// </summary>
    public enum ActivationAction
    {
        Activate,
        Suspend
    }
}
