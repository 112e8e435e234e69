namespace VeltaLor.FoxX.StoreServiceInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;

    public class StoreLogedOutEvent : CompositePresentationEvent<bool>
    {
    }
}
