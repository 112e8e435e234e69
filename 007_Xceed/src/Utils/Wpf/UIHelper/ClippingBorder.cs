/*
 * Shows its child only through a VisualBrush painted as the border's background, while the real
 * child is arranged out of view and clipped away.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Utils.Wpf.UIHelper
{
  internal class ClippingBorder : Border
  {
    public ClippingBorder()
    {
      this.ClipToBounds = true;
    }

    public override UIElement Child
    {
      get
      {
        return base.Child;
      }
      set
      {
        if( value != base.Child )
        {
          if( value != null )
          {
            this.Background = new VisualBrush( value );
          }
          else
          {
            this.ClearValue( BackgroundProperty );
          }
        }

        base.Child = value;
      }
    }

    protected override Size ArrangeOverride( Size finalSize )
    {
      Size size = base.ArrangeOverride( finalSize );

      var child = this.Child;
      if( child != null )
      {
        var childSize = child.RenderSize;
        // Moving the child up and left by its own size puts it wholly outside the border, so with
        // clipping on only the brush copy shows; a 100x40 child lands at (-100,-40).
        child.Arrange( new Rect( new Point( -childSize.Width, -childSize.Height ), childSize ) );
      }

      return size;
    }
  }
}
