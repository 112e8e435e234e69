/*
 * Keeps an in-memory list of settings page types that callers register, and the settings view
 * model builds one page per entry. Duplicate and null types are accepted as given.
 */
#region USING_DIRECTIVES
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;
using System;
using System.Collections.Generic;
#endregion

namespace VeltaLor.ApplicationSettingsModule.Services
{
    public class ApplicationSettingsService : IApplicationSettingsService
    {
        public List<Type> RegisteredSettingsWindows { get => _registeredSettingsWindows; }

        public void RegisterSettingsWindow(Type settingsWindow)
        {
            RegisteredSettingsWindows.Add(settingsWindow);
        }

        private readonly List<Type> _registeredSettingsWindows = new List<Type>();
    }
}
