// Stand-in for the Infragistics WPF control Infragistics.Windows.Tiles.XamTilesControl, written for this project from its callers.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Infragistics.Windows.Tiles.Events;

namespace Infragistics.Windows.Tiles
{
    /// <summary>
    /// Shows its items as tiles in rows that wrap, each tile sized by
    /// NormalModeSettings.TileConstraints. The order of the named tiles is saved to and loaded from
    /// XML.
    /// </summary>
    public class XamTilesControl : ItemsControl
    {
        public XamTilesControl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }

        public string Theme { get; set; }

        public NormalModeSettings NormalModeSettings { get; set; }

        public MaximizedModeSettings MaximizedModeSettings { get; set; }

        public int MaximizedTileLimit { get; set; }

        /// <summary>
        /// Raised when a tile is asked to close; a handler may cancel it.
        /// </summary>
        public event EventHandler<TileClosingEventArgs> TileClosing;

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is Tile;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new Tile();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var tile = element as Tile;
            var constraints = NormalModeSettings == null ? null : NormalModeSettings.TileConstraints;
            if (tile == null || constraints == null)
                return;
            tile.MinWidth = constraints.MinWidth;
            tile.MinHeight = constraints.MinHeight;
            tile.MaxWidth = constraints.MaxWidth;
            tile.Width = constraints.PreferredWidth;
            tile.Height = constraints.PreferredHeight;
        }

        internal void CloseTile(Tile tile)
        {
            var args = new TileClosingEventArgs(tile);
            if (TileClosing != null)
                TileClosing(this, args);
            if (args.Cancel)
                return;

            if (tile.CloseAction != TileCloseAction.RemoveItem)
            {
                tile.Visibility = Visibility.Collapsed;
                return;
            }
            // A TileClosing handler may have removed the tile already.
            var item = ItemContainerGenerator.ItemFromContainer(tile);
            if (item != DependencyProperty.UnsetValue && Items.Contains(item))
                Items.Remove(item);
        }

        /// <summary>
        /// The layout as XML: one tile element a tile, in display order, with its name.
        /// </summary>
        public string SaveLayout()
        {
            var tiles = Items.Cast<object>()
                .Select(item => ItemContainerGenerator.ContainerFromItem(item) as Tile ?? item as Tile)
                .Where(tile => tile != null)
                .Select(tile => new XElement("tile", new XAttribute("name", tile.Name),
                    new XAttribute("visibility", tile.Visibility)));
            return new XElement("xamTilesControl", new XElement("tiles", tiles)).ToString();
        }

        /// <summary>
        /// Puts the named tiles in the order a SaveLayout layout gives and restores their
        /// visibility; tiles the layout does not name keep their place after them.
        /// </summary>
        public void LoadLayout(string layout)
        {
            var tilesElement = XElement.Parse(layout).Element("tiles");
            if (tilesElement == null)
                return;

            var index = 0;
            foreach (var element in tilesElement.Elements("tile"))
            {
                var name = (string)element.Attribute("name");
                var item = Items.Cast<object>().FirstOrDefault(i =>
                {
                    var tile = ItemContainerGenerator.ContainerFromItem(i) as Tile ?? i as Tile;
                    return tile != null && !string.IsNullOrEmpty(name) && tile.Name == name;
                });
                if (item == null)
                    continue;

                var found = ItemContainerGenerator.ContainerFromItem(item) as Tile ?? item as Tile;
                var visibility = (string)element.Attribute("visibility");
                if (visibility != null)
                    found.Visibility = (Visibility)Enum.Parse(typeof(Visibility), visibility);
                if (Items.IndexOf(item) != index)
                {
                    Items.Remove(item);
                    Items.Insert(index, item);
                }
                index++;
            }
        }
    }
}
