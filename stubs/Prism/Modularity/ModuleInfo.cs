// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>A module of the application: its Initialize is called once, when the manager starts it.</summary>
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>Names a module that the marked module needs started first.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }

    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    public enum ModuleState
    {
        NotStarted,
        Initialized
    }

    /// <summary>An entry of a module catalog: a module or a group of modules.</summary>
    public interface IModuleCatalogItem
    {
    }

    /// <summary>
    /// Describes a module: its name, the assembly-qualified name of its type, the file it is loaded
    /// from (Ref), the modules it depends on and when it starts. Serializable, so that a catalog can
    /// build it in another application domain.
    /// </summary>
    [Serializable]
    public class ModuleInfo : IModuleCatalogItem
    {
        public ModuleInfo()
            : this(null, null)
        {
        }

        public ModuleInfo(string name, string type, params string[] dependsOn)
        {
            ModuleName = name;
            ModuleType = type;
            DependsOn = new Collection<string>(new List<string>(dependsOn ?? new string[0]));
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }

        public Collection<string> DependsOn { get; set; }

        public InitializationMode InitializationMode { get; set; }

        public string Ref { get; set; }

        public ModuleState State { get; set; }
    }

    /// <summary>Modules that belong together in a catalog.</summary>
    [Serializable]
    public class ModuleInfoGroup : List<ModuleInfo>, IModuleCatalogItem
    {
    }
}
