// Stand-in for the Infragistics WPF class Infragistics.Windows.Editors.MaskedEditorCommands, written for this project from its callers.
using System.Windows.Input;

namespace Infragistics.Windows.Editors
{
    /// <summary>
    /// The commands of XamMaskedEditor: SpinUp adds one to the value, SpinDown takes one off.
    /// </summary>
    public static class MaskedEditorCommands
    {
        public static readonly RoutedCommand SpinUp = new RoutedCommand("SpinUp", typeof(MaskedEditorCommands));

        public static readonly RoutedCommand SpinDown = new RoutedCommand("SpinDown", typeof(MaskedEditorCommands));
    }
}
