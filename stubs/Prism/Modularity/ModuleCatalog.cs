// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>The modules the application knows.</summary>
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void Initialize();

        void AddModule(ModuleInfo moduleInfo);

        /// <summary>The given modules together with every catalog module they need, directly or not.</summary>
        IEnumerable<ModuleInfo> CompleteListWithDependencies(IEnumerable<ModuleInfo> modules);
    }

    /// <summary>
    /// Holds modules and groups of modules in Items. Initialize loads the catalog once (InnerLoad,
    /// which a subclass overrides to find modules) and validates it on every call.
    /// </summary>
    public class ModuleCatalog : IModuleCatalog
    {
        private bool loaded;

        public ModuleCatalog()
        {
            Items = new List<IModuleCatalogItem>();
        }

        public List<IModuleCatalogItem> Items { get; private set; }

        public bool Validated { get; protected set; }

        public IEnumerable<ModuleInfo> Modules
        {
            get { return GrouplessModules.Concat(Groups.SelectMany(g => g)); }
        }

        public IEnumerable<ModuleInfoGroup> Groups
        {
            get { return Items.OfType<ModuleInfoGroup>(); }
        }

        protected IEnumerable<ModuleInfo> GrouplessModules
        {
            get { return Items.OfType<ModuleInfo>(); }
        }

        public virtual void Initialize()
        {
            if (!loaded)
            {
                loaded = true;
                InnerLoad();
            }
            Validate();
        }

        /// <summary>Fills Items; this catalog has nothing to load.</summary>
        protected virtual void InnerLoad()
        {
        }

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            Items.Add(moduleInfo);
        }

        public virtual void Validate()
        {
            ValidateUniqueModules();
            ValidateDependencyGraph();
            ValidateCrossGroupDependencies();
            ValidateDependenciesInitializationMode();
            Validated = true;
        }

        public virtual IEnumerable<ModuleInfo> CompleteListWithDependencies(IEnumerable<ModuleInfo> modules)
        {
            var complete = new List<ModuleInfo>();
            var pending = new Queue<ModuleInfo>(modules);
            while (pending.Count > 0)
            {
                ModuleInfo module = pending.Dequeue();
                if (complete.Contains(module))
                    continue;
                complete.Add(module);
                foreach (ModuleInfo dependency in GetDependentModulesInner(module))
                    pending.Enqueue(dependency);
            }
            return complete;
        }

        /// <summary>The catalog modules that the module names in DependsOn.</summary>
        protected virtual IEnumerable<ModuleInfo> GetDependentModulesInner(ModuleInfo moduleInfo)
        {
            return Modules.Where(m => moduleInfo.DependsOn != null && moduleInfo.DependsOn.Contains(m.ModuleName));
        }

        protected virtual void ValidateUniqueModules()
        {
            string duplicate = Modules.GroupBy(m => m.ModuleName).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
            if (duplicate != null)
                throw new DuplicateModuleException(duplicate, string.Format(CultureInfo.CurrentCulture, "The catalog holds the module {0} more than once.", duplicate));
        }

        protected virtual void ValidateDependencyGraph()
        {
            var solver = new ModuleDependencySolver();
            foreach (ModuleInfo module in Modules)
            {
                solver.AddModule(module.ModuleName);
                foreach (string dependency in module.DependsOn ?? Enumerable.Empty<string>())
                    solver.AddDependency(module.ModuleName, dependency);
            }
            solver.Solve();
        }

        /// <summary>A module of a group may depend only on its own group or on modules in no group.</summary>
        protected virtual void ValidateCrossGroupDependencies()
        {
            foreach (ModuleInfoGroup group in Groups)
            {
                var allowed = new HashSet<string>(GrouplessModules.Concat(group).Select(m => m.ModuleName));
                ModuleInfo wrong = group.FirstOrDefault(m => m.DependsOn != null && m.DependsOn.Any(d => !allowed.Contains(d)));
                if (wrong != null)
                    throw new ModularityException(wrong.ModuleName, string.Format(CultureInfo.CurrentCulture, "The module {0} depends on a module of another group.", wrong.ModuleName));
            }
        }

        /// <summary>A module started when available may not depend on one started on demand.</summary>
        protected virtual void ValidateDependenciesInitializationMode()
        {
            ModuleInfo wrong = Modules.FirstOrDefault(m => m.InitializationMode == InitializationMode.WhenAvailable
                && GetDependentModulesInner(m).Any(d => d.InitializationMode == InitializationMode.OnDemand));
            if (wrong != null)
                throw new ModularityException(wrong.ModuleName, string.Format(CultureInfo.CurrentCulture, "The module {0} is started when available but depends on a module started on demand.", wrong.ModuleName));
        }
    }
}
