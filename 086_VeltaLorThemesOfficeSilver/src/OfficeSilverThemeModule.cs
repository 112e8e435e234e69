/*
 * Registers the silver theme with the theming manager when Prism initializes this module. Both the
 * container and the manager are injected through the constructor, and they are used only inside
 * Initialize.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Theming.Interfaces;

namespace VeltaLor.Themes.OfficeSilver
{
    /// <summary>
    /// Prism loads the named modules first, so the theming manager is already available when
    /// Initialize runs.
    /// </summary>
    [ModuleDependency("VeltaLor.ThemingManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]

    public class OfficeSilverThemeModule : IModule
    {
        readonly IThemingManager _themeManager;
        readonly IUnityContainer _container;

        public OfficeSilverThemeModule(IUnityContainer container, IThemingManager themingManager)
        {
            _container = container;
            _themeManager = themingManager;
        }

        public void Initialize()
        {

            // Unity builds the concrete theme class, and the theme is then registered.
            var silverTheme = _container.Resolve<OfficeSilverTheme>();
            _themeManager.RegisterTheme(silverTheme);
        }
    }
}
