/*
 * Builds the module catalog by scanning a folder in a temporary child AppDomain, then checks the
 * catalog before use. InnerLoad hands the paths of already loaded assemblies to an
 * InnerModuleInfoLoader created inside the child domain, adds the ModuleInfo objects it reports to
 * Items, and unloads the child domain. Validate runs four checks that each throw on the first
 * problem. Dependency names may match catalog modules or loaded assemblies whose names have the
 * VeltaLor prefixes stripped.
 */
namespace VeltaLor.Infrastructure.PrismExtensions
{
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Modularity;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Security.Policy;
    using VeltaLor.Infrastructure;
    using System.Windows;

    public class FoxModuleCatalog : ModuleCatalog
    {
        private string _modulePath = string.Empty;
        /// <summary>
        /// Copies the parent's evidence and setup information, so the child domain probes the same
        /// base directory and configuration as the running application; a null parent throws
        /// ArgumentNullException.
        /// </summary>
        protected virtual AppDomain BuildChildDomain(AppDomain parentDomain)
        {
            if (parentDomain == null)
            {
                throw new ArgumentNullException("parentDomain");
            }

            var evidence = new Evidence(parentDomain.Evidence);
            var setup = parentDomain.SetupInformation;
            return AppDomain.CreateDomain("DiscoveryRegion", evidence, setup);
        }

        public string ModulePath
        {
            get
            {
                // A null or empty stored value selects the default, so assigning an empty string
                // restores the Modules folder under the base directory.
                if (!string.IsNullOrEmpty(this._modulePath))
                    return this._modulePath;
                return AppDomain.CurrentDomain.BaseDirectory + "\\Modules";
            }
            set { this._modulePath = value; }
        }

        protected override void InnerLoad()
        {
            if (string.IsNullOrEmpty(ModulePath))
                throw new InvalidOperationException("ModulePathCannotBeNullOrEmpty");
            if (!Directory.Exists(ModulePath))
            {
                MessageBox.Show(ModulePath);
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "DirectoryNotFound{0}$$$", ModulePath));
            }


            // Module assemblies are inspected in this separate domain so that they can be released
            // again by unloading it after discovery.
            var childDomain = BuildChildDomain(AppDomain.CurrentDomain);

            try
            {
                var loadedAssemblies = new List<string>();
                // Dynamic assemblies are excluded before Location is read, since reading Location
                // on an in-memory assembly throws NotSupportedException; assemblies without a file
                // are dropped by the empty-Location test.
                var paths = from assembly in AppDomain.CurrentDomain.GetAssemblies().Cast<Assembly>()
                            where !(assembly is AssemblyBuilder) && assembly.GetType().FullName != "System.Reflection.Emit.InternalAssemblyBuilder" && !string.IsNullOrEmpty(assembly.Location)
                            select assembly.Location;

                loadedAssemblies.AddRange(paths);
                // paths is a deferred query, so it is enumerated again here and still yields every
                // location while loadedAssemblies shrinks; each pass for a path still kept drops other
                // entries containing this path's backslash-prefixed file name.
                foreach (var item in paths)
                {
                    if (loadedAssemblies.Contains(item))
                        loadedAssemblies.RemoveAll((string x) => x != item && x.Contains(item.Substring(item.LastIndexOf("\\"))));
                }

                Type loaderType = typeof(InnerModuleInfoLoader);
                if (loaderType.Assembly != null)
                {
                    // The loader is created from its own assembly file inside the child domain,
                    // and the unwrapped object is called from here to run discovery there.
                    var loader =
                        (InnerModuleInfoLoader)childDomain.CreateInstanceFrom(loaderType.Assembly.Location,
                                                                              loaderType.FullName).Unwrap();

                    loader.LoadAssemblies(loadedAssemblies);

                    this.Items.AddRange(loader.GetModuleInfos(ModulePath));
                }
                
            }
            finally
            {
                // Runs even when discovery throws, so the child domain and the assemblies loaded
                // into it never outlive this call.
                AppDomain.Unload(childDomain);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The checks run in this order, and any of them throwing skips the assignment below, so a
        /// failed catalog is never marked as validated.
        /// </summary>
        public override void Validate()
        {
            ValidateUniqueModules();
            ValidateDependencyGraph();
            ValidateCrossGroupDependencies();
            ValidateDependenciesInitializationMode();

            Validated = true;
        }

        /// <summary>
        /// Validates that there are no duplicate modules in the catalog.
        /// </summary>
        /// <remarks>Multiple modules with the same name are not allowed, even if they are part of different groups.</remarks>
        /// <exception cref="DuplicateModuleException">if the catalog has multiple modules with the same value in the property <see cref="ModuleInfo.ModuleName"/>.</exception>
        protected override void ValidateUniqueModules()
        {
            // Compares every name with every other, so the cost grows with the square of the
            // module count. Example: names A, B, A give A as the first duplicate.
            var moduleNames = Modules.Select(m => m.ModuleName).ToList();
            var duplicateModuleName = moduleNames.FirstOrDefault(m => moduleNames.Count(m2 => m2 == m) > 1);
            if (duplicateModuleName != null)
                throw new DuplicateModuleException(duplicateModuleName, string.Format(CultureInfo.CurrentCulture, "DuplicatedModule", duplicateModuleName));
        }

        /// <summary>
        /// Validates dependency graphs on this catalog.
        /// </summary>
        /// <exception cref="ModularityException">if a module can't be found in the catalog.</exception>
        /// <exception cref="CyclicDependencyFoundException">if there is a cyclic dependency inside modules.</exception>
        protected override void ValidateDependencyGraph()
        {
            // Only the exceptions thrown while solving matter here; the returned names are
            // discarded.
            SolveDependencies(Modules);
        }

        /// <summary>
        /// Validates dependencies across multiple modules.
        /// </summary>
        /// <exception cref="ModularityException">if a module is dependant of another one inside a different <see cref="ModuleInfoGroup"/>.</exception>
        protected override void ValidateCrossGroupDependencies()
        {
            // Groupless modules are checked on their own, then each group together with them, so a
            // grouped module may depend on its own group or on groupless modules but not on
            // another group.
            ValidateDependencies(GrouplessModules);
            foreach (var group in Groups)
                ValidateDependencies(GrouplessModules.Union(group));
        }

        /// <summary>
        /// If a module is marked as <see cref="InitializationMode.WhenAvailable"/>, checks that no other modules are dependant.
        /// </summary>
        /// <exception cref="ModularityException">if a module has <see cref="InitializationMode.WhenAvailable"/> but another module depends on it</exception>
        protected override void ValidateDependenciesInitializationMode()
        {
            // Flags the first module started when available that has an on-demand module among the
            // modules GetDependentModulesInner returns for it.
            var initializationModeProblem =
                Modules.FirstOrDefault(m => m.InitializationMode == InitializationMode.WhenAvailable &&
                                            GetDependentModulesInner(m).Any(dependency =>
                                                                            dependency.InitializationMode == InitializationMode.OnDemand));
            if (initializationModeProblem != null)
                throw new ModularityException(initializationModeProblem.ModuleName, string.Format(CultureInfo.CurrentCulture, "StartupModuleDependsOnAnOnDemandModule", initializationModeProblem.ModuleName));
        }

        /// <summary>
        /// Validates that modules only depend on modules that are in the same <see cref="ModuleInfoGroup"/> or on assemblies already loaded.
        /// </summary>
        /// <param name="modules">A list of modules to validate.</param>
        /// <exception cref="ArgumentNullException">if <paramref name="modules"/> is null.</exception>
        /// <exception cref="ModularityException">if a module is dependant of another one inside a different <see cref="ModuleInfoGroup"/>.</exception>
        protected static void ValidateDependencies(IEnumerable<ModuleInfo> modules)
        {
            if (modules == null)
                throw new ArgumentNullException("modules");

            // A dependency counts as met when it names a module in this set or a loaded assembly.
            var moduleNames = modules.Select(m => m.ModuleName).ToList();
            var moduleAssemblyNames = new List<string>();
            foreach (Assembly tmpAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string tmpAssemblyName = tmpAssembly.GetName().Name;
                // The longer prefix is stripped first: VeltaLor.ZenroLix.Charts becomes Charts and
                // VeltaLor.Orders becomes Orders; in the other order the first would become
                // ZenroLix.Charts.
                moduleAssemblyNames.Add(tmpAssemblyName.Replace("VeltaLor.ZenroLix.", "").Replace("VeltaLor.", ""));
            }
            foreach (var module in modules)
            {
                // Example: DependsOn Charts and Orders, with Orders in the set and
                // VeltaLor.ZenroLix.Charts loaded, leaves nothing after both Except calls and
                // passes. A null DependsOn is never rejected.
                if (module.DependsOn != null && module.DependsOn.Except(moduleNames).Except(moduleAssemblyNames).Any())
                    throw new ModularityException(module.ModuleName, string.Format(CultureInfo.CurrentCulture, "ModuleDependenciesNotMetInGroup", module.ModuleName));
            }
        }

        /// <summary>
        /// Finds a solution for the modules using the module dependency solver and returns the sorted modules.
        /// </summary>
        /// <param name="modules">The modules to solve.</param>
        /// <returns>An array of the module names.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="modules"/> is <see langword="null"/>.</exception>
        protected static string[] SolveDependencies(IEnumerable<ModuleInfo> modules)
        {
            if (modules == null)
                throw new ArgumentNullException("modules");

            var dependencySolver = new FoxModuleDependencySolver();

            foreach (var module in modules)
            {
                dependencySolver.AddModule(module.ModuleName);
                if (module.DependsOn != null)
                {
                    foreach (var dependency in module.DependsOn)
                    {
                        dependencySolver.AddDependency(module.ModuleName, dependency);
                    }
                }
            }
            // While not online, the splash screen's progress maximum is set to the number of
            // modules the solver counted.
            if (!InfrastructureFacade.Instance.IsZenroLixOnline)
                InfrastructureFacade.Instance.Splash.UpdateProgressMax(dependencySolver.ModuleCount);
            // With no modules, Solve is skipped and an empty array is returned.
            if (dependencySolver.ModuleCount > 0)
                return dependencySolver.Solve();
            return new string[0];
        }
    }
}
