/*
 * Stand-in for Microsoft.Practices.EnterpriseLibrary common configuration, written for this project:
 * names the configuration data class a configurable class is built from.
 */
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }
}
