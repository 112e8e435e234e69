/*
 * Extends Prism's module manager so modules can be added to its catalog while the application
 * runs; AddFoxModule adds a module only when no module of the same name is already present.
 */
namespace VeltaLor.Infrastructure.PrismExtensions
{
    using Microsoft.Practices.Prism.Modularity;
    using System.Linq;

    /// <summary>
    /// Erweiterung des vorhandenen <see cref="ModuleManager"/>, welcher in der Lage ist zur Laufzeit neue Module einzufuegen
    /// </summary>
    public class FoxModuleManager : ModuleManager
    {
        public FoxModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog, Microsoft.Practices.Prism.Logging.ILoggerFacade loggerFacade)
            : base(moduleInitializer, moduleCatalog, loggerFacade)
        {
        }

        /// <summary>
        /// Fügt ein neues Modul ggf. dynamisch zur Laufzeit in die Liste der Module ein, sofern noch kein Modul mit gleichem Namen vorhanden ist.
        /// </summary>
        public void AddFoxModule(ModuleInfo moduleInfo)
        {
            // A name already in the catalog makes the call do nothing, without the exception that
            // catalog validation would raise.
            ModuleInfo packageDuplicate =
                ModuleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleInfo.ModuleName);
            if (packageDuplicate == null)
            {
                ModuleCatalog.AddModule(moduleInfo);
            }
        }
    }
}
