using Microsoft.Practices.Prism.Events;

namespace VeltaLor.Infrastructure.Events
{
    /// <summary>
    /// Published when the application's window stops being the active one.
    /// </summary>
    public class ApplicationDeactivatedEvent : CompositePresentationEvent<object>
    {
    }
}
