// Stand-in for Prism 4 (Microsoft.Practices.Prism.Modularity), written for this project from its callers.
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleInitializer
    {
        void Initialize(ModuleInfo moduleInfo);
    }

    /// <summary>
    /// Creates a module's type through the service locator, so that the container fills its
    /// constructor, and calls its Initialize. A failure is logged and thrown as
    /// ModuleInitializeException.
    /// </summary>
    public class ModuleInitializer : IModuleInitializer
    {
        private readonly IServiceLocator serviceLocator;
        private readonly ILoggerFacade loggerFacade;

        public ModuleInitializer(IServiceLocator serviceLocator, ILoggerFacade loggerFacade)
        {
            this.serviceLocator = serviceLocator;
            this.loggerFacade = loggerFacade;
        }

        public virtual void Initialize(ModuleInfo moduleInfo)
        {
            try
            {
                Type moduleType = FindType(moduleInfo.ModuleType);
                if (moduleType == null)
                    throw new TypeLoadException(string.Format(CultureInfo.CurrentCulture, "The type {0} was not found.", moduleInfo.ModuleType));
                ((IModule)serviceLocator.GetInstance(moduleType)).Initialize();
            }
            catch (Exception ex)
            {
                loggerFacade.Log(string.Format(CultureInfo.CurrentCulture, "The module {0} failed to initialize: {1}", moduleInfo.ModuleName, ex), Category.Exception, Priority.High);
                throw new ModuleInitializeException(moduleInfo.ModuleName, string.Format(CultureInfo.CurrentCulture, "The module {0} failed to initialize: {1}", moduleInfo.ModuleName, ex.Message), ex);
            }
        }

        /// <summary>
        /// Finds the type by its assembly-qualified name, or, for an assembly loaded from a file
        /// outside the probing path, by its full name among the loaded assemblies.
        /// </summary>
        private static Type FindType(string typeName)
        {
            Type type = Type.GetType(typeName, false);
            if (type != null)
                return type;
            string fullName = typeName.Split(',')[0].Trim();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
