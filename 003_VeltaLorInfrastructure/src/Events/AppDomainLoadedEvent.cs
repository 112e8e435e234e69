using System;
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.Infrastructure.Events
{
    /// <summary>
    /// Published by the shell once every module is loaded, with the application's domain.
    /// </summary>
    public class AppDomainLoadedEvent : CompositePresentationEvent<AppDomain>
    {
    }
}
