/*
 * Animates each child of a Grid from where it was, and how large it was, before a layout pass to
 * where the pass puts it. ArrangeOverride records every child's offset and render size, lets the
 * base Grid arrange them, then gives each visible child transforms that put it back at its old
 * place and size. Those transforms are then animated to identity, shaped by AnimationDuration,
 * AccelerationRatio and DecelerationRatio.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace Xceed.Utils.Wpf.UIHelper
{
  internal class AnimatedGrid : Grid
  {
    public AnimatedGrid()
    {
    }

    public Duration AnimationDuration
    {
      get
      {
        return ( Duration )this.GetValue( AnimationDurationProperty );
      }
      set
      {
        this.SetValue( AnimationDurationProperty, value );
      }
    }

    public double AccelerationRatio
    {
      get
      {
        return ( double )this.GetValue( AccelerationRatioProperty );
      }
      set
      {
        this.SetValue( AccelerationRatioProperty, value );
      }
    }

    public double DecelerationRatio
    {
      get
      {
        return ( double )this.GetValue( DecelerationRatioProperty );
      }
      set
      {
        this.SetValue( DecelerationRatioProperty, value );
      }
    }

    /// <summary>
    /// Runs on every arrange pass, so each relayout restarts the animations from the recorded
    /// values; these come from layout, not from any render transform still in motion.
    /// </summary>
    protected override Size ArrangeOverride( Size arrangeSize )
    {
      var children = this.InternalChildren;

      int n = children.Count;
      var origLocations = new Vector[ n ];
      var origSizes = new Size[ n ];
      for( int i = 0; i < n; i++ )
      {
        var child = children[ i ];
        origLocations[ i ] = VisualTreeHelper.GetOffset( child );
        origSizes[ i ] = child.RenderSize;
      }

      Size size = base.ArrangeOverride( arrangeSize );

      for( int i = 0; i < n; i++ )
      {
        var child = children[ i ];
        if( child.Visibility == Visibility.Collapsed )
          continue;

        // Example: a child moved from offset (0,0) to (50,20) gets a translation of (-50,-20), so
        // it first appears at its old spot and then slides to the new one.
        Vector newLocation = VisualTreeHelper.GetOffset( child );
        Size newSize = child.RenderSize;

        // Create and apply transforms to the child.
        var translateTransform = new TranslateTransform(
            origLocations[ i ].X - newLocation.X,
            origLocations[ i ].Y - newLocation.Y );

        ScaleTransform scaleTransform = null;
        // Both sizes must be nonzero in each direction, which avoids dividing by zero or starting
        // at scale 0; otherwise the child only slides. A width going from 100 to 200 starts ScaleX
        // at 0.5 and grows to 1.
        if( origSizes[ i ].Width > 0.0 && newSize.Width > 0.0 &&
            origSizes[ i ].Height > 0.0 && newSize.Height > 0.0 )
        {
          scaleTransform = new ScaleTransform(
              origSizes[ i ].Width / newSize.Width,
              origSizes[ i ].Height / newSize.Height, 0.5, 0.5 );
        }

        var rotateTransform = new RotateTransform( 0.0, 0.5, 0.5 );

        // Scale is added before translation so the offset itself is not scaled.
        var transformGroup = new TransformGroup();
        if( scaleTransform != null )
        {
          transformGroup.Children.Add( scaleTransform );
        }
        transformGroup.Children.Add( translateTransform );
        transformGroup.Children.Add( rotateTransform );

        // Origin (0,0) makes the transforms work from the child's top-left corner, which matches
        // the offsets computed above.
        child.RenderTransformOrigin = new Point( 0, 0 );
        child.RenderTransform = transformGroup;

        // Animate the transforms to the identity.
        var da = new DoubleAnimation();
        da.Duration = this.AnimationDuration;
        da.AccelerationRatio = this.AccelerationRatio;
        da.DecelerationRatio = this.DecelerationRatio;
        // Ending at 0 for the translation and 1 for the scale leaves identity transforms, so the
        // child comes to rest exactly where the base arrange placed it.
        da.To = 0.0;
        translateTransform.BeginAnimation( TranslateTransform.XProperty, da );
        translateTransform.BeginAnimation( TranslateTransform.YProperty, da );
        da.To = 1.0;
        if( scaleTransform != null )
        {
          scaleTransform.BeginAnimation( ScaleTransform.ScaleXProperty, da );
          scaleTransform.BeginAnimation( ScaleTransform.ScaleYProperty, da );
        }
      }

      return size;
    }

    /// <summary>
    /// Defaults to 100 ms.
    /// </summary>
    public static DependencyProperty AnimationDurationProperty = DependencyProperty.Register(
        "AnimationDuration", typeof( Duration ), typeof( AnimatedGrid ),
        new PropertyMetadata( new Duration( TimeSpan.FromMilliseconds( 100.0 ) ) ) );

    /// <summary>
    /// Both ratios default to 0, giving linear motion; WPF throws for a ratio outside 0 to 1, or
    /// for the two summing to more than 1.
    /// </summary>
    public static DependencyProperty AccelerationRatioProperty = DependencyProperty.Register(
        "AccelerationRatio", typeof( double ), typeof( AnimatedGrid ),
        new PropertyMetadata( 0.0 ) );

    public static DependencyProperty DecelerationRatioProperty = DependencyProperty.Register(
        "DecelerationRatio", typeof( double ), typeof( AnimatedGrid ),
        new PropertyMetadata( 0.0 ) );
  }
}
