// Stand-in for the Infragistics WPF event arguments Infragistics.Windows.Tiles.Events.TileClosingEventArgs, written for this project from its callers.
using System.ComponentModel;

namespace Infragistics.Windows.Tiles.Events
{
    public class TileClosingEventArgs : CancelEventArgs
    {
        public TileClosingEventArgs(Tile tile)
        {
            Tile = tile;
        }

        public Tile Tile { get; private set; }
    }
}
