/*
 * Loads into the current application domain those assemblies that a given assembly references but
 * that are not loaded yet. Each one is looked for as a DLL first in a Modules folder under the
 * base directory, then in the base directory itself, and references found in neither place are
 * skipped without error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;

using VeltaLor.Infrastructure.Utilities;


namespace VeltaLor.Shell.Services
{
    /// <summary>
    /// https://stackoverflow.com/questions/1477628/which-dlls-are-loaded-into-new-appdomain-when-loadfrom-is-called
    /// </summary>
    public class DependenciesLoadingService : IDependenciesLoadingService
    {
        /// <summary>
        /// Load missing assemblies referenced by the input assembly
        /// </summary>
        public void Load(Assembly assembly)
        {
            var assemblies = assembly.GetReferencedAssemblies();

            // A reference counts as loaded only if its full name, including version, culture and
            // public key token, matches an already loaded assembly exactly.
            var loadedAssembliesNames = Array.ConvertAll(AppDomain.CurrentDomain.GetAssemblies().ToArray(),
                                                                item => item.GetName().FullName);

            // The loaded-name list is taken once, so assemblies loaded during this loop are not
            // checked again.
            foreach (var referencedAssembly in assemblies.Where(referencedAssembly => !loadedAssembliesNames.Contains(referencedAssembly.FullName)).ToArray())
            {
                // Files are matched by simple name only, for example a reference Foo maps to
                // Modules\Foo.dll whatever its version.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\Modules\" + referencedAssembly.Name + ".dll"))
                {
                    Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"\Modules\" + referencedAssembly.Name + ".dll");
                }
                else if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + referencedAssembly.Name + ".dll"))
                {
                    Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + referencedAssembly.Name + ".dll");
                }
            }
        }
    }
}
