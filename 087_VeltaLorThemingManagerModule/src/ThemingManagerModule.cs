/*
 * Registers the theming manager as a single shared instance in the container, then resolves the
 * application settings service and adds the theme settings view to it as a settings window.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Theming.Interfaces;
using VeltaLor.ThemingManagerModule.Services;
using VeltaLor.ThemingManagerModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;

namespace VeltaLor.ThemingManagerModule
{
  /// <summary>
  /// Initialize resolves the application settings service, so that module must load first.
  /// </summary>
  [ModuleDependency("VeltaLor.ApplicationSettingsModule")]
  [CoreModule]
  public class ThemingManagerModule: IModule
  {
    private readonly IUnityContainer _container;
    private IApplicationSettingsService _applicationSettingsService;

    public ThemingManagerModule(IUnityContainer container)
    {
      _container = container;
    }

    public void Initialize()
    {
      _container.RegisterType<IThemingManager, ThemingManager>(new ContainerControlledLifetimeManager());
      _applicationSettingsService = _container.Resolve<IApplicationSettingsService>();
      _applicationSettingsService.RegisterSettingsWindow(typeof(ThemeSettingView));

    }
  }
}
