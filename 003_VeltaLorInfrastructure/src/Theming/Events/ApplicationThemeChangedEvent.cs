/*
 * Prism event announcing an application theme change, with an untyped object payload.
 */
namespace VeltaLor.Infrastructure.Theming.Events
{
    using Microsoft.Practices.Prism.Events;

    public class ApplicationThemeChangedEvent : CompositePresentationEvent<object>
    {
    }
}
