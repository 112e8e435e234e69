/*
 * Orders module names by dependency and checks that the graph has no cycle and no dependency that
 * is neither a known module nor a loaded assembly. Solve repeatedly collects entries whose
 * dependencies are all collected, so each comes after what it depends on; names beyond the known modules are
 * matched against loaded assemblies before a missing-module error is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism;
using System.Globalization;
using System.Reflection;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    internal class FoxModuleDependencySolver : ModuleDependencySolver
    {
        private readonly ListDictionary<string, string> dependencyMatrix = new ListDictionary<string, string>();
        private readonly List<string> knownModules = new List<string>();

        // The catalog fills the graph through these, so Solve reads what was added.
        public new int ModuleCount
        {
            get { return knownModules.Count; }
        }

        public new void AddModule(string name)
        {
            dependencyMatrix.Add(name);
            knownModules.Add(name);
        }

        public new void AddDependency(string dependingModule, string dependentModule)
        {
            dependencyMatrix.Add(dependingModule, dependentModule);
            dependencyMatrix.Add(dependentModule);
        }

        /// <summary>
        /// Returns entries not in skip whose every dependency is already in skip. Example: with A
        /// depending on B and B on nothing, an empty skip gives B, and skip [B] gives A.
        /// </summary>
        private List<string> FindLeaves(List<string> skip)
        {
            List<string> l = new List<string>();
            foreach (string item in dependencyMatrix.Keys)
            {
                if (!skip.Contains(item))
                {
                    int componentsLeft = 0;
                    foreach (string component in dependencyMatrix[item])
                    {
                        if (!skip.Contains(component))
                            componentsLeft++;
                    }
                    if (componentsLeft == 0)
                        l.Add(item);
                }
            }
            return l;
        }

        private string FindMissingModules(List<string> skip)
        {
            string result = "";
            foreach (string item in skip)
            {
                if (!knownModules.Contains(item))
                {
                    result += ", ";
                    result += item;
                }
            }
            // Each name is prefixed with a comma and space, and cutting the first two characters
            // gives for example X, Y.
            return result.Substring(2);
        }

        public string[] Solve()
        {
            List<string> skip = new List<string>();
            while (skip.Count < dependencyMatrix.Count)
            {
                List<string> leaves = FindLeaves(skip);
                // No new leaf while entries remain means each remaining entry waits on another
                // remaining one, which is a cycle.
                if (leaves.Count == 0 && skip.Count < dependencyMatrix.Count)
                    throw new CyclicDependencyFoundException("CyclicDependencyFound");
                skip.AddRange(leaves);
            }
            if (skip.Count() > knownModules.Count)
            {
                List<string> tmpList = new List<string>();
                foreach (Assembly tmpAssembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    string tmpAssemblyName = tmpAssembly.GetName().Name;
                    // Loaded assembly names are reduced the same way as in the catalog's
                    // dependency check before comparing.
                    if (skip.Contains(tmpAssemblyName.Replace("VeltaLor.ZenroLix.", "").Replace("VeltaLor.", "")))
                        tmpList.Add(tmpAssemblyName.Replace("VeltaLor.ZenroLix.", "").Replace("VeltaLor.", ""));
                }
                skip.RemoveAll(tmpList.Contains);
                if (skip.Count > knownModules.Count)
                {
                    string mod = FindMissingModules(skip);
                    throw new ModularityException(mod, string.Format(CultureInfo.CurrentCulture, "DependencyOnMissingModule", mod));
                }
            }
            return skip.ToArray();
        }
    }
}
