// Stand-in for Prism 4 (Microsoft.Practices.Prism.UnityExtensions), written for this project from its callers.
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public static class UnityContainerHelper
    {
        /// <summary>Resolves T, or gives default(T) when the container cannot build it.</summary>
        public static T TryResolve<T>(this IUnityContainer container)
        {
            try
            {
                return container.Resolve<T>();
            }
            catch (ResolutionFailedException)
            {
                return default(T);
            }
        }
    }
}
