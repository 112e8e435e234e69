/*
 * Prism composite event whose payload is a LogInState value.
 */
namespace VeltaLor.LogInInfrastructure.Events
{
    using Microsoft.Practices.Prism.Events;
    using VeltaLor.LogInInfrastructure.Services;

    public class LogInStateChanged : CompositePresentationEvent<LogInState>
    {
    }
}
