/*
 * Lets callers resolve a Unity registration by the short name of its registered type instead of by
 * a Type, optionally with constructor parameter overrides.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Unity;

namespace VeltaLor.Infrastructure.Container
{
    public static class ContainerExtentions
    {
        public static object Resolve(this IUnityContainer container, string RegisteredTypeName)
        {
            return container.Resolve(RegisteredTypeName, null);
        }


        public static object Resolve(this IUnityContainer container, string RegisteredTypeName, params ParameterOverride[] overrides)
        {
            // The match is case-insensitive on Name, without the namespace, so "orderservice"
            // finds a type named OrderService. SingleOrDefault throws when more than one
            // registration matches, for example one type registered under two names.
            var registeredType = container.Registrations.Where(t => t.RegisteredType != null && t.RegisteredType.Name.ToLower() == RegisteredTypeName.ToLower()).SingleOrDefault();

            if (registeredType == null)
            {
                throw new Exception("This type is not registered");
            }
            // A null override array becomes an empty one before the call to Unity.
            return container.Resolve(registeredType.RegisteredType, overrides == null ? new ParameterOverride[0] : overrides);
        }
    }
}
