// Stand-in for the Infragistics WPF class Infragistics.Windows.Themes.ThemeManager, written for this project from its callers.
namespace Infragistics.Windows.Themes
{
    public static class ThemeManager
    {
        /// <summary>
        /// The application-wide theme name, followed by the controls whose Theme is "[Current]".
        /// </summary>
        public static string CurrentTheme { get; set; }
    }
}
