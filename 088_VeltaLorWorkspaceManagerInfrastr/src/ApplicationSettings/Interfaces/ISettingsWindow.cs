/*
 * Contract for a settings page that can load, validate, save and apply its settings.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces
{
    public interface ISettingsWindow
    {
        void SaveSettings();
        void LoadSettings();
        void ApplySettings();
        bool ValidateSettingsInputs();
    }
}
