/*
 * Prism composite event whose payload is the User about to log in.
 */
namespace VeltaLor.LogInInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;
    using VeltaLor.LogInInfrastructure.Models;

    public class BeforeLogedInEvent : CompositePresentationEvent<User>
    {
    }
}
