using System.Reflection;

namespace VeltaLor.Shell.Services
{
    /// <summary>
    /// Loads the assemblies that an assembly references and the application domain does not hold yet.
    /// </summary>
    public interface IDependenciesLoadingService
    {
        void Load(Assembly assembly);
    }
}
