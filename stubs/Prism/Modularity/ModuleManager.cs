// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.Logging;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleManager
    {
        void Run();
    }

    /// <summary>
    /// Starts the catalog's modules. Run initializes the catalog, then takes every module marked
    /// WhenAvailable that has not started yet, together with the catalog modules it needs, loads the
    /// assembly of each from its Ref, and initializes them in dependency order. A module starts once,
    /// however often Run is called.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleInitializer moduleInitializer;
        private readonly IModuleCatalog moduleCatalog;
        private readonly ILoggerFacade loggerFacade;

        public ModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog, ILoggerFacade loggerFacade)
        {
            this.moduleInitializer = moduleInitializer;
            this.moduleCatalog = moduleCatalog;
            this.loggerFacade = loggerFacade;
        }

        protected IModuleCatalog ModuleCatalog
        {
            get { return moduleCatalog; }
        }

        public void Run()
        {
            moduleCatalog.Initialize();
            IEnumerable<ModuleInfo> whenAvailable = moduleCatalog.Modules
                .Where(m => m.InitializationMode == InitializationMode.WhenAvailable && m.State == ModuleState.NotStarted);
            foreach (ModuleInfo module in InDependencyOrder(moduleCatalog.CompleteListWithDependencies(whenAvailable).ToList()))
            {
                if (module.State != ModuleState.NotStarted)
                    continue;
                LoadModuleAssembly(module);
                moduleInitializer.Initialize(module);
                module.State = ModuleState.Initialized;
            }
        }

        /// <summary>Orders the modules after the modules of the same list that they depend on.</summary>
        private static IEnumerable<ModuleInfo> InDependencyOrder(List<ModuleInfo> modules)
        {
            var solver = new ModuleDependencySolver();
            foreach (ModuleInfo module in modules)
            {
                solver.AddModule(module.ModuleName);
                foreach (string dependency in module.DependsOn ?? Enumerable.Empty<string>())
                {
                    if (modules.Any(m => m.ModuleName == dependency))
                        solver.AddDependency(module.ModuleName, dependency);
                }
            }
            return solver.Solve().Select(name => modules.First(m => m.ModuleName == name));
        }

        /// <summary>Loads the file named by the module's Ref (a path or file URI), when it has one.</summary>
        private void LoadModuleAssembly(ModuleInfo module)
        {
            if (string.IsNullOrEmpty(module.Ref))
                return;
            Uri uri;
            string path = Uri.TryCreate(module.Ref, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : module.Ref;
            try
            {
                Assembly.LoadFrom(path);
            }
            catch (Exception ex)
            {
                loggerFacade.Log(string.Format(CultureInfo.CurrentCulture, "Could not load the assembly {0} of the module {1}: {2}", path, module.ModuleName, ex), Category.Exception, Priority.High);
                throw new ModularityException(module.ModuleName, string.Format(CultureInfo.CurrentCulture, "Could not load the assembly {0} of the module {1}.", path, module.ModuleName), ex);
            }
        }
    }
}
