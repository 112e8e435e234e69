namespace VeltaLor.Infrastructure.PricingServer
{
    /// <summary>
    /// Level of integration with the pricing server (appSettings key PricingServerIntegrationLevel).
    /// </summary>
    public enum PricingServerIntegrationLevel
    {
        DelayedPricingLevel,
        Append,
        Store,
        StringBased,
        Both
    }
}
