namespace VeltaLor.FoxX.StoreServiceInfrastructure.Enums
{
    public enum SubscriptionStatus
    {
        Pending,
        Active,
        Expired
    }
}
