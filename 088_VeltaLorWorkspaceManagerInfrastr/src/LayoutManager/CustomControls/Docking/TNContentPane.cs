using Infragistics.Windows.DockManager;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Docking
{
    /// <summary>
    /// The content pane that XamDockManagerRegionAdapter wraps each view in.
    /// </summary>
    public class TNContentPane : ContentPane
    {
        /// <summary>
        /// The view model of the hosted view, or null when the content is not a FoxViewBase.
        /// </summary>
        public ViewModelBase CurrentViewModel
        {
            get
            {
                FoxViewBase view = Content as FoxViewBase;
                return view != null ? view.Model : null;
            }
        }
    }
}
