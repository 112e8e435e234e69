using System.Windows.Controls;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Controls
{
    /// <summary>
    /// Host of a window's main content region. The AdaptiveRegionAdapter shows the region's active
    /// view (the tiles, dock manager or ribbon control chosen by the adaptive region adapters service)
    /// as this control's content.
    /// </summary>
    public class AdaptiveRegionAdapterContainer : ContentControl
    {
    }
}
