namespace VeltaLor.FoxX.StoreServiceInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;
    using VeltaLor.FoxX.StoreServiceInfrastructure.Models;

    public class WidgetConfigurationsLoaded : CompositePresentationEvent<RegisteredStoreServiceModel>
    {
    }
}
