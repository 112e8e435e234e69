// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>A problem with a module or the catalog of modules.</summary>
    public class ModularityException : Exception
    {
        public ModularityException(string moduleName, string message)
            : this(moduleName, message, null)
        {
        }

        public ModularityException(string moduleName, string message, Exception innerException)
            : base(message, innerException)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }

    /// <summary>Two modules of a catalog have the same name.</summary>
    public class DuplicateModuleException : ModularityException
    {
        public DuplicateModuleException(string moduleName, string message)
            : base(moduleName, message)
        {
        }
    }

    /// <summary>Modules depend on each other in a cycle.</summary>
    public class CyclicDependencyFoundException : ModularityException
    {
        public CyclicDependencyFoundException(string message)
            : base(null, message)
        {
        }
    }

    /// <summary>A module could not be created or its Initialize failed.</summary>
    public class ModuleInitializeException : ModularityException
    {
        public ModuleInitializeException(string moduleName, string message, Exception innerException)
            : base(moduleName, message, innerException)
        {
        }
    }
}
