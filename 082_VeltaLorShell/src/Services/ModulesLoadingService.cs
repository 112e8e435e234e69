/*
 * Finds Prism modules in a folder at run time and loads them through the container's
 * FoxModuleManager. Load builds a FoxModuleCatalog over the path, adds each listed module to the
 * manager, then runs it. The result is true only if the folder exists and nothing throws.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

using System;
using System.IO;

using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;


namespace VeltaLor.Shell.Services
{
    /// <summary>
    /// https://social.msdn.microsoft.com/Forums/en-US/cd745677-b69c-4aaf-99db-dd1f13dba860/all-modules-are-downladed-at-once?forum=compositeappsguidancelegacy
    /// </summary>
    public class ModulesLoadingService : IModuleLoadingDynamically
    {
        public bool Load(string path)
        {
            // scan for new modules
            if (!Directory.Exists(path))
            {
                // A missing folder returns false without building a catalog or resolving the
                // manager.
                return false;
            }

            try
            {
                var catalog = new FoxModuleCatalog
                {
                    ModulePath = path
                };
                catalog.Initialize();

                // The manager is resolved from the shared container on each call.
                var moduleManager = InfrastructureFacade.Instance.Container.Resolve<FoxModuleManager>();
                foreach (ModuleInfo module in catalog.Items)
                {
                    moduleManager.AddFoxModule(module);
                }

                // Run is called only after every module in this catalog has been added.
                moduleManager.Run();
            }
            catch (Exception exc)
            {
                // Failures in scanning, resolving or running go to the shared handler and become
                // false instead of being rethrown.
                InfrastructureFacade.Instance.HandleException(exc);
                return false;
            }

            return true;
        }
    }
}
