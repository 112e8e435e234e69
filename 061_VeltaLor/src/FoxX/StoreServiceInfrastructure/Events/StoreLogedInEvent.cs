namespace VeltaLor.FoxX.StoreServiceInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;
    using VeltaLor.LogInInfrastructure.Models;

    public class StoreLogedInEvent : CompositePresentationEvent<User>
    {
    }
}
