/*
 * Registry contract for settings window types: a list of Type values that RegisterSettingsWindow
 * extends one at a time.
 */
using System;
using System.Collections.Generic;

namespace VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services
{
    public interface IApplicationSettingsService
    {
        List<Type> RegisteredSettingsWindows { get; }
        void RegisterSettingsWindow(Type settingsWindow);
    }
}
