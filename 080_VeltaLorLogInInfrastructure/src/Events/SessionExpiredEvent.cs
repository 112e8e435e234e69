/*
 * Prism composite event whose payload is a single plain string.
 */
namespace VeltaLor.LogInInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;

    public class SessionExpiredEvent : CompositePresentationEvent<string>
    {
    }
}
