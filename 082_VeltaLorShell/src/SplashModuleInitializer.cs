using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.ServiceLocation;

namespace VeltaLor.Shell
{
    /// <summary>
    /// Module initializer that tells the splash screen which module is being initialized:
    /// ModuleInitializing is raised with the module's type before each module initializes.
    /// </summary>
    public class SplashModuleInitializer : ModuleInitializer
    {
        public event EventHandler<DataEventArgs<Type>> ModuleInitializing;

        public SplashModuleInitializer(IServiceLocator serviceLocator, ILoggerFacade loggerFacade)
            : base(serviceLocator, loggerFacade)
        {
        }

        public override void Initialize(ModuleInfo moduleInfo)
        {
            EventHandler<DataEventArgs<Type>> handler = ModuleInitializing;
            if (handler != null)
                handler(this, new DataEventArgs<Type>(FindType(moduleInfo.ModuleType)));

            base.Initialize(moduleInfo);
        }

        /// <summary>
        /// A module assembly loaded from the Modules folder is outside the probing path, so a type
        /// that Type.GetType does not find is looked up by full name among the loaded assemblies.
        /// </summary>
        private static Type FindType(string typeName)
        {
            Type moduleType = Type.GetType(typeName, false);
            if (moduleType != null)
                return moduleType;
            string fullName = typeName.Split(',')[0].Trim();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
