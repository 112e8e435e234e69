/*
 * Discovers the modules of a folder. FoxModuleCatalog creates it inside a child AppDomain, hands it
 * the paths of the assemblies already loaded in the main domain, then asks for the ModuleInfo of
 * every IModule class found in the folder's assemblies. A module's name is its assembly's name;
 * its dependencies come from its ModuleDependency attributes. FoxX and ZenroLix name one product,
 * so a dependency that names no module but matches one once the two are swapped is pointed at it.
 */
namespace VeltaLor.Infrastructure.PrismExtensions
{
    using Microsoft.Practices.Prism.Modularity;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    public class InnerModuleInfoLoader : MarshalByRefObject
    {
        private const string FoxXPrefix = "VeltaLor.FoxX.";
        private const string ZenroLixPrefix = "VeltaLor.ZenroLix.";

        /// <summary>
        /// Loads the given assemblies into this domain, so that module assemblies resolve their
        /// references to the same files the main domain uses. Assemblies that fail to load are
        /// skipped.
        /// </summary>
        public void LoadAssemblies(List<string> assemblies)
        {
            foreach (string path in assemblies)
            {
                try
                {
                    Assembly.LoadFrom(path);
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                {
                }
                catch (FileNotFoundException)
                {
                }
            }
        }

        public ModuleInfo[] GetModuleInfos(string path)
        {
            var modules = new List<ModuleInfo>();
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                List<Type> moduleTypes = GetLoadableTypes(assembly)
                    .Where(IsModuleType)
                    .ToList();
                string assemblyName = assembly.GetName().Name;
                foreach (Type moduleType in moduleTypes)
                {
                    string[] dependsOn = moduleType.GetCustomAttributes(typeof(ModuleDependencyAttribute), true)
                        .Cast<ModuleDependencyAttribute>()
                        .Select(a => a.ModuleName)
                        .ToArray();
                    string name = moduleTypes.Count == 1 ? assemblyName : moduleType.FullName;
                    modules.Add(new ModuleInfo(name, moduleType.AssemblyQualifiedName, dependsOn)
                    {
                        Ref = new Uri(Path.GetFullPath(file)).AbsoluteUri,
                        InitializationMode = InitializationMode.WhenAvailable
                    });
                }
            }

            var names = modules.Select(m => m.ModuleName).ToList();
            foreach (ModuleInfo module in modules)
            {
                for (int i = 0; i < module.DependsOn.Count; i++)
                {
                    string dependency = module.DependsOn[i];
                    if (names.Contains(dependency))
                        continue;
                    string sameProduct = SwapProductName(dependency);
                    if (sameProduct != null && names.Contains(sameProduct))
                        module.DependsOn[i] = sameProduct;
                }
            }
            return modules.ToArray();
        }

        private static string SwapProductName(string name)
        {
            if (name.StartsWith(FoxXPrefix, StringComparison.Ordinal))
                return ZenroLixPrefix + name.Substring(FoxXPrefix.Length);
            if (name.StartsWith(ZenroLixPrefix, StringComparison.Ordinal))
                return FoxXPrefix + name.Substring(ZenroLixPrefix.Length);
            return null;
        }

        private static bool IsModuleType(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(IModule).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                // A type whose base cannot load (one built on a UI library that is absent) is no module.
                return false;
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
