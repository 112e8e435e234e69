/*
 * Prism module that registers the Media theme with the theming manager. Its dependency attributes
 * make Prism initialize the theming manager and login modules first. Unity injects the container
 * and manager, and Initialize resolves the theme through the container before handing it to
 * RegisterTheme.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Theming.Interfaces;

namespace VeltaLor.Themes.Media
{
    /// <summary>
    /// Development Of Media  Theme
    /// </summary>
    [ModuleDependency("VeltaLor.ThemingManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]
    public class MediaThemeModule : IModule
    {
        /// <summary>
        /// Holding theming Manager Refenrece
        /// </summary>
        private readonly IThemingManager _themeManager;

        /// <summary>
        ///  Holding Container Reference
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// MediaThemeModule Class Construtor
        /// </summary>
        /// <param name="container"></param>
        /// <param name="themingManager"></param>
        public MediaThemeModule(IUnityContainer container, IThemingManager themingManager)
        {
            // Both references are kept for Initialize, which runs after construction.
            _container = container;
            _themeManager = themingManager;
        }


        /// <summary>
        /// This Method is used to Initialize Themmimg Model By use Model to regeist the definition of the theme in the system.
        /// </summary>
        public void Initialize()
        {
            // Resolving through the container rather than using new lets Unity build MediaTheme
            // and supply any dependencies it or its base class declare.
            var mediaTheme = _container.Resolve<MediaTheme>();
            // Only the definition is registered here, and none of MediaTheme's Apply methods are
            // called.
            _themeManager.RegisterTheme(mediaTheme);
        }
    }
}
