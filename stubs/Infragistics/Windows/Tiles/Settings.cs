// Stand-in for the Infragistics WPF tile settings of Infragistics.Windows.Tiles, written for this project from their callers.
using System.Windows;

namespace Infragistics.Windows.Tiles
{
    public enum AllowTileDragging
    {
        No,
        Slide
    }

    public enum AllowTileSizing
    {
        No
    }

    public enum MaximizedTileLayoutOrder
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// Size limits of a tile; XamTilesControl gives each tile these limits and the preferred size.
    /// </summary>
    public class TileConstraints
    {
        public TileConstraints()
        {
            MaxWidth = double.PositiveInfinity;
            PreferredWidth = double.NaN;
            PreferredHeight = double.NaN;
        }

        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxWidth { get; set; }
        public double PreferredWidth { get; set; }
        public double PreferredHeight { get; set; }
    }

    public class NormalModeSettings
    {
        public AllowTileDragging AllowTileDragging { get; set; }
        public AllowTileSizing AllowTileSizing { get; set; }
        public bool ShowAllTiles { get; set; }
        public TileConstraints TileConstraints { get; set; }
    }

    public class MaximizedModeSettings
    {
        public MaximizedTileLayoutOrder MaximizedTileLayoutOrder { get; set; }
        public TileConstraints MaximizedTileConstraints { get; set; }
        public TileConstraints MinimizedExpandedTileConstraints { get; set; }
        public TileConstraints MinimizedTileConstraints { get; set; }
        public bool ShowAllMinimizedTiles { get; set; }
        public VerticalAlignment VerticalTileAreaAlignment { get; set; }
    }
}
