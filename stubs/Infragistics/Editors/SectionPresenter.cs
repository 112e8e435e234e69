// Stand-in for the Infragistics WPF control Infragistics.Windows.Editors.SectionPresenter, written for this project from its callers.
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    /// <summary>
    /// Shows one section of a masked editor's text. The stand-in XamMaskedEditor edits its text as
    /// a whole, so its template holds none.
    /// </summary>
    public class SectionPresenter : Control
    {
    }
}
