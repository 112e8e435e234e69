// Stand-in for the Infragistics WPF control Infragistics.Windows.Tiles.Tile, written for this project from its callers.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Infragistics.Windows.Tiles
{
    /// <summary>
    /// What closing a tile does once no TileClosing handler cancels it: hide the tile, or remove
    /// it from the tiles control's items.
    /// </summary>
    public enum TileCloseAction
    {
        CollapseTile,
        RemoveItem
    }

    /// <summary>
    /// A tile of a XamTilesControl: its Header above its Content, with a close button.
    /// </summary>
    public class Tile : HeaderedContentControl
    {
        public static readonly DependencyProperty CloseButtonVisibilityProperty = DependencyProperty.Register(
            "CloseButtonVisibility", typeof(Visibility), typeof(Tile), new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty CloseActionProperty = DependencyProperty.Register(
            "CloseAction", typeof(TileCloseAction), typeof(Tile), new PropertyMetadata(TileCloseAction.CollapseTile));

        static Tile()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Tile), new FrameworkPropertyMetadata(typeof(Tile)));
        }

        public Visibility CloseButtonVisibility
        {
            get { return (Visibility)GetValue(CloseButtonVisibilityProperty); }
            set { SetValue(CloseButtonVisibilityProperty, value); }
        }

        public TileCloseAction CloseAction
        {
            get { return (TileCloseAction)GetValue(CloseActionProperty); }
            set { SetValue(CloseActionProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var closeButton = GetTemplateChild("PART_CloseButton") as ButtonBase;
            if (closeButton != null)
                closeButton.Click += (sender, e) =>
                {
                    var owner = ItemsControl.ItemsControlFromItemContainer(this) as XamTilesControl;
                    if (owner != null)
                        owner.CloseTile(this);
                };
        }
    }
}
