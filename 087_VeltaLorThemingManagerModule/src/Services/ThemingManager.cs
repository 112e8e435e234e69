/*
 * Keeps the registered themes and switches the application between them through a global command
 * that the constructor installs. Running the command with a key looks up the matching theme, or
 * falls back to the first registered one. It then clears the current theme's resource dictionaries
 * and runs the new theme's apply command. Finally it records the theme as current here and on the
 * infrastructure facade, and publishes a theme-changed event.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Theming.Events;
using VeltaLor.Infrastructure.Theming.Interfaces;
using VeltaLor.Infrastructure.Theming.Models;

namespace VeltaLor.ThemingManagerModule.Services
{
  public class ThemingManager: IThemingManager
  {
    private readonly IEventAggregator _eventAggregator;
    private readonly List<VeltaLorTheme> _registeredThemes;
    
    public VeltaLorTheme CurrentTheme { get; private set; }

    public List<VeltaLorTheme> RegisteredThemes => _registeredThemes;

    public ThemingManager(IEventAggregator eventAggregator)
    {
      _eventAggregator = eventAggregator;
      _registeredThemes = new List<VeltaLorTheme>();
      // The command can execute only for a key that exactly equals a registered theme's key.
      GlobalCommands.ApplicationThemeCommand = new DelegateCommand<string>(ApplicationThemeCommand, CanApplicationThemeCommand);
    }

    public void RegisterTheme(VeltaLorTheme theme)
    {
      if (theme == null)
        return;
      RegisteredThemes.Add(theme);
    }

    private bool CanApplicationThemeCommand(string veltaLorThemekey)
    {
      return RegisteredThemes.Select(x => x.Theme.ThemeKey).Contains(veltaLorThemekey);
    }
    private void ApplicationThemeCommand(string veltaLorThemekey)
    {
      var theme = GetThemeByNameOrDefault(veltaLorThemekey);

      // Reselecting the current theme does nothing, so no dictionaries are cleared and no event is
      // published.
      if(theme.Equals(CurrentTheme))
        return;

      if (CurrentTheme != null)
        CurrentTheme.ClearAllResourceDictionaries();

      theme.ApplyTheme.Execute();
      InfrastructureFacade.Instance.AppliedTheme = CurrentTheme = theme;
      _eventAggregator.GetEvent<ApplicationThemeChangedEvent>().Publish(theme);
    }

    private VeltaLorTheme GetThemeByNameOrDefault(string themekey)
    {
      // The match ignores case and surrounding spaces, so " Dark " matches "dark".
      return RegisteredThemes.FirstOrDefault(x => x.Theme.ThemeKey.ToLower().Trim() == themekey.ToLower().Trim()) ?? RegisteredThemes.FirstOrDefault();
    }
  }
}
