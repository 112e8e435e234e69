/*
 * Defines two card themes for CardflowView3D, blue and silver, with identical code apart from
 * their type. Each constructor builds three default surface configurations and assigns each to
 * card positions: image only on the side cards, image and title on the center card, and the
 * complete configuration on the back. Each also exposes three region configuration properties,
 * each tied to a region presenter name by an attribute, and an attached TitleRegionPosition that
 * defaults to Bottom.
 */
using Xceed.Wpf.DataGrid.Views.Surfaces;
using Xceed.Wpf.DataGrid.Converters;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using Xceed.Utils.Wpf.Media3D;
using System.Windows;

namespace Xceed.Wpf.DataGrid.Views
{
  #region ElementalBlueTheme Class

  /// <summary>
  /// The attributes declare the view this theme targets and the seven surface configuration types
  /// it lists; the body itself only sets defaults.
  /// </summary>
  [TargetView( typeof( CardflowView3D ) )]
  [TargetSurfaceConfiguration( typeof( ImageSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( TitleSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( DataSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( ImageAndTitleSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( ImageAndDataSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( CompleteSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( TitleAndDataSurfaceConfiguration ) )]
  public class ElementalBlueTheme : MultiSurfaceTheme
  {
    /// <summary>
    /// Registered as attached so it can be set on objects other than the theme; its owner is this
    /// class, so it is a separate property from the silver theme's one of the same name.
    /// </summary>
    public static readonly DependencyProperty TitleRegionPositionProperty =
        DependencyProperty.RegisterAttached( "TitleRegionPosition",
        typeof( ElementalTitleRegionPosition ), typeof( ElementalBlueTheme ),
        new UIPropertyMetadata( ElementalTitleRegionPosition.Bottom ) );

    #region Constructors

    /// <summary>
    /// Left and Right are combined as flags so one image-only configuration covers both side
    /// positions; the center and back each get their own configuration.
    /// </summary>
    public ElementalBlueTheme()
    {
      ImageSurfaceConfiguration imageConfig = new ImageSurfaceConfiguration();
      CardflowView3D.SetSurfaces( imageConfig, CardflowView3DSurfaces.Left | CardflowView3DSurfaces.Right );
      this.DefaultSurfaceConfigurations.Add( imageConfig );

      ImageAndTitleSurfaceConfiguration imageAndTitleConfig = new ImageAndTitleSurfaceConfiguration();
      CardflowView3D.SetSurfaces( imageAndTitleConfig, CardflowView3DSurfaces.Center );
      this.DefaultSurfaceConfigurations.Add( imageAndTitleConfig );

      CompleteSurfaceConfiguration completeConfig = new CompleteSurfaceConfiguration();
      CardflowView3D.SetSurfaces( completeConfig, CardflowView3DSurfaces.Back );
      this.DefaultSurfaceConfigurations.Add( completeConfig );
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Auto-properties with no initializer, so each stays null until set; the attribute names the
    /// region presenter it belongs to.
    /// </summary>
    [TargetRegionPresenterName( "REGION_Image" )]
    public RegionConfiguration DefaultImageRegionConfiguration
    {
      get;
      set;
    }

    [TargetRegionPresenterName( "REGION_Data" )]
    public RegionConfiguration DefaultDataRegionConfiguration
    {
      get;
      set;
    }

    [TargetRegionPresenterName( "REGION_Title" )]
    public RegionConfiguration DefaultTitleRegionConfiguration
    {
      get;
      set;
    }

    /// <summary>
    /// Returns Bottom, the registered default, when nothing has been set on the object.
    /// </summary>
    public static ElementalTitleRegionPosition GetTitleRegionPosition( DependencyObject obj )
    {
      return ( ElementalTitleRegionPosition )obj.GetValue( TitleRegionPositionProperty );
    }

    public static void SetTitleRegionPosition( DependencyObject obj, ElementalTitleRegionPosition value )
    {
      obj.SetValue( TitleRegionPositionProperty, value );
    }

    /// <summary>
    /// Stores the value on the theme itself, which works because the theme is passed as a
    /// DependencyObject.
    /// </summary>
    public ElementalTitleRegionPosition TitleRegionPosition
    {
      get { return GetTitleRegionPosition( this ); }
      set { SetTitleRegionPosition( this, value ); }
    }

    #endregion Properties
  }

  #endregion

  #region ElementalSilverTheme Class

  /// <summary>
  /// Same targets as the blue theme.
  /// </summary>
  [TargetView( typeof( CardflowView3D ) )]
  [TargetSurfaceConfiguration( typeof( ImageSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( TitleSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( DataSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( ImageAndTitleSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( ImageAndDataSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( CompleteSurfaceConfiguration ) )]
  [TargetSurfaceConfiguration( typeof( TitleAndDataSurfaceConfiguration ) )]
  public class ElementalSilverTheme : MultiSurfaceTheme
  {
    /// <summary>
    /// Owned by this class, so values set through the blue theme's property are not seen here.
    /// </summary>
    public static readonly DependencyProperty TitleRegionPositionProperty =
        DependencyProperty.RegisterAttached( "TitleRegionPosition",
        typeof( ElementalTitleRegionPosition ), typeof( ElementalSilverTheme ),
        new UIPropertyMetadata( ElementalTitleRegionPosition.Bottom ) );

    #region Constructors

    /// <summary>
    /// Same three defaults as the blue theme: image on the sides, image and title in the center,
    /// complete on the back.
    /// </summary>
    public ElementalSilverTheme()
    {
      ImageSurfaceConfiguration imageConfig = new ImageSurfaceConfiguration();
      CardflowView3D.SetSurfaces( imageConfig, CardflowView3DSurfaces.Left | CardflowView3DSurfaces.Right );
      this.DefaultSurfaceConfigurations.Add( imageConfig );

      ImageAndTitleSurfaceConfiguration imageAndTitleConfig = new ImageAndTitleSurfaceConfiguration();
      CardflowView3D.SetSurfaces( imageAndTitleConfig, CardflowView3DSurfaces.Center );
      this.DefaultSurfaceConfigurations.Add( imageAndTitleConfig );

      CompleteSurfaceConfiguration completeConfig = new CompleteSurfaceConfiguration();
      CardflowView3D.SetSurfaces( completeConfig, CardflowView3DSurfaces.Back );
      this.DefaultSurfaceConfigurations.Add( completeConfig );
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Like the blue theme's, these start null and are matched to presenters by name.
    /// </summary>
    [TargetRegionPresenterName( "REGION_Image" )]
    public RegionConfiguration DefaultImageRegionConfiguration
    {
      get;
      set;
    }

    [TargetRegionPresenterName( "REGION_Data" )]
    public RegionConfiguration DefaultDataRegionConfiguration
    {
      get;
      set;
    }

    [TargetRegionPresenterName( "REGION_Title" )]
    public RegionConfiguration DefaultTitleRegionConfiguration
    {
      get;
      set;
    }

    /// <summary>
    /// Falls back to Bottom when unset.
    /// </summary>
    public static ElementalTitleRegionPosition GetTitleRegionPosition( DependencyObject obj )
    {
      return ( ElementalTitleRegionPosition )obj.GetValue( TitleRegionPositionProperty );
    }

    public static void SetTitleRegionPosition( DependencyObject obj, ElementalTitleRegionPosition value )
    {
      obj.SetValue( TitleRegionPositionProperty, value );
    }

    /// <summary>
    /// Reads and writes the attached value on the theme instance.
    /// </summary>
    public ElementalTitleRegionPosition TitleRegionPosition
    {
      get { return GetTitleRegionPosition( this ); }
      set { SetTitleRegionPosition( this, value ); }
    }

    #endregion Properties
  }

  #endregion ElementalSilverTheme Class
}
