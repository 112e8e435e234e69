// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// Orders module names so that each comes after the modules it depends on. Solve throws
    /// CyclicDependencyFoundException on a cycle and ModularityException when a dependency names
    /// no added module.
    /// </summary>
    public class ModuleDependencySolver
    {
        /// <summary>Each added module and dependency, with the names it depends on.</summary>
        private readonly ListDictionary<string, string> dependencyMatrix = new ListDictionary<string, string>();

        /// <summary>The names given to AddModule.</summary>
        private readonly List<string> knownModules = new List<string>();

        public int ModuleCount
        {
            get { return knownModules.Count; }
        }

        public void AddModule(string name)
        {
            dependencyMatrix.Add(name);
            knownModules.Add(name);
        }

        public void AddDependency(string dependingModule, string dependentModule)
        {
            dependencyMatrix.Add(dependingModule, dependentModule);
            dependencyMatrix.Add(dependentModule);
        }

        public string[] Solve()
        {
            string missing = dependencyMatrix.Keys.FirstOrDefault(name => !knownModules.Contains(name));
            if (missing != null)
                throw new ModularityException(missing, string.Format(CultureInfo.CurrentCulture, "A module depends on the missing module {0}.", missing));

            var ordered = new List<string>();
            while (ordered.Count < dependencyMatrix.Count)
            {
                List<string> ready = dependencyMatrix.Keys
                    .Where(name => !ordered.Contains(name) && dependencyMatrix[name].All(ordered.Contains))
                    .ToList();
                if (ready.Count == 0)
                    throw new CyclicDependencyFoundException("The modules depend on each other in a cycle.");
                ordered.AddRange(ready);
            }
            return ordered.ToArray();
        }
    }
}
