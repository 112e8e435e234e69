/*
 * Prism composite event that hands a User object to its subscribers.
 */
namespace VeltaLor.LogInInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;
    using VeltaLor.LogInInfrastructure.Models;

    public class UserLogedOutEvent : CompositePresentationEvent<User>
    {
    }
}
