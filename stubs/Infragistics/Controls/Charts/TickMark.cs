// Stand-in for the Infragistics gauge tick mark base class (Infragistics.Controls.Charts.TickMark), written for this project from its callers.
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// A tick mark drawn on a gauge scale; its look comes from the style its DefaultStyleKey names.
    /// </summary>
    public class TickMark : Control
    {
    }
}
