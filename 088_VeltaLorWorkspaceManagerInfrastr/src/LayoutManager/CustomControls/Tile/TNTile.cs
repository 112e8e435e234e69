using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Tile
{
    /// <summary>
    /// The tile that XamTilesRegionAdapter wraps each view in.
    /// </summary>
    public class TNTile : Infragistics.Windows.Tiles.Tile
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
