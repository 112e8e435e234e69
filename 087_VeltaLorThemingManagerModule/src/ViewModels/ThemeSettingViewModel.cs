/*
 * Backs the theme page of the settings window. Loading selects the manager's current theme, and
 * applying runs the global theme command with the selected theme's key.
 */
using System.Collections.Generic;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Theming.Interfaces;
using VeltaLor.Infrastructure.Theming.Models;
using VeltaLor.ThemingManagerModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces;

namespace VeltaLor.ThemingManagerModule.ViewModels
{
  public class ThemeSettingViewModel : ViewModelBase, ISettingsWindow
  {
    private readonly IThemingManager _themingManager;

    private VeltaLorTheme _selectedtheme;

    public ThemeSettingViewModel(IThemingManager themingManager)
    {
      LogicalRegion = LogicalRegion.Theme;
      _themingManager = themingManager;
    }

    public ThemeSettingView View { get; set; }

    /// <summary>
    /// This returns the manager's own list, so themes registered later appear here too.
    /// </summary>
    public List<VeltaLorTheme> Themes => _themingManager.RegisteredThemes;

    public VeltaLorTheme SelectedTheme
    {
      get => _selectedtheme;
      set
      {
        _selectedtheme = value;
        OnPropertyChanged(nameof(SelectedTheme));
      }
    }

    /// <summary>
    /// Nothing is persisted here, because applying is the only effect.
    /// </summary>
    public void SaveSettings()
    {
    }

    public void ApplySettings()
    {
      // Going through the global command runs the manager's lookup, resource clearing and event
      // publication.
      GlobalCommands.ApplicationThemeCommand.Execute(SelectedTheme.Theme.ThemeKey);
    }

    public void LoadSettings()
    {
      SelectedTheme = _themingManager.CurrentTheme;
    }

    public bool ValidateSettingsInputs()
    {
      return true;
    }

    public override string DisplayName => InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ThemingManagerModule.Resources.Resources", "theming");
  }
}
