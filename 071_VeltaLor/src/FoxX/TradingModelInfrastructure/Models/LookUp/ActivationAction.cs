namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// The action an order status allows: an order in the status can be activated or suspended.
    /// Activation stands under two names; they are one value.
    /// </summary>
    public enum ActivationAction
    {
        Activate,
        MoveToActive = Activate,
        Suspend
    }
}
