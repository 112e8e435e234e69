/*
 * Shows a data grid's records as textured planes inside one Viewport3D, and uses one index,
 * m_firstVisibleIndex, to drive both container realization and scrolling. Each measure pass keeps
 * one Visual3DInfo per item, in item order, and restarts a storyboard whose ratio runs from 0 to
 * 1. That ratio moves every card toward the pose CalculateTargetLocation gives it. After each
 * scroll a dispatcher timer realizes at most one container per tick around the centre, then
 * releases stale ones one per tick. Scrolling sets the grid's current index, and a current-item
 * change in the grid scrolls the cards back to match.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views.Surfaces;
using Xceed.Utils.Wpf.Media3D;
using Xceed.Utils.Wpf;
using Microsoft.Win32;

namespace Xceed.Wpf.DataGrid.Views
{
  /// <summary>
  /// Implements IScrollInfo itself, so scroll offsets are counted in items, and IWeakEventListener
  /// so it hears display-setting changes. The Viewport3D is its only visual child; realized
  /// containers are kept in a plain list and in the logical tree.
  /// </summary>
  public class CardflowItemsHost : DataGridItemsHost, IScrollInfo, IWeakEventListener
  {
    #region Constructors

    public CardflowItemsHost()
    {
      // The manager calls back with the animated ratio on every frame, and it must exist before
      // any measure pass calls ActivateScrollingAnimations.
      m_scrollStoryboardManager = new ScrollStoryboardManager( this.ScrollStoryboardManager_ScrollRatioChanged );

      try
      {
        // Registers through the weak manager so that a display-settings change rebuilds the
        // viewport; under partial trust this throws SecurityException, and display changes are
        // then not followed.
        DisplaySettingsChangedEventManager.AddListener( this );
      }

      // For partial-trust scenarios.
      catch( System.Security.SecurityException )
      {
        // Steal the error silently ...
      }

      // The FlipCenterCard command is handled here; CanExecute reads the flipping flag and whether
      // any card exists.
      CommandBindings.Add( new CommandBinding( CardflowView3D.FlipCenterCard, this.HandleFlipCenterCardExecute, this.HandleFlipCenterCardCanExecute ) );

      // The DispatcherTimer constructor that takes a callback starts the timer at once, so it is
      // stopped right away and only restarted by ActivateScrollingAnimations. Background priority
      // runs its ticks after input and rendering work.
      m_generatorTimer = new DispatcherTimer( CardflowItemsHost.AfterScrollChangedInterval, DispatcherPriority.Background, GeneratorTimerTick, base.Dispatcher );
      m_generatorTimer.Stop();

      //Scrolling note: m_listenedDataGridControl and event registration moved to OnLoaded / OnUnloaded to be robust against multiple Panel usage.
      this.Loaded += this.CardflowItemsHost_Loaded;
      this.Unloaded += this.CardflowItemsHost_Unloaded;

      // Builds the viewport, camera and light eagerly, so GetVisualChild has a child from the
      // start and measure can add card visuals.
      this.LoadViewport3D();
    }

    private void CardflowItemsHost_Loaded( object sender, RoutedEventArgs e )
    {
      // The grid is stored so that Unloaded detaches from the same instance it subscribed to, even
      // if ParentDataGridControl later changes.
      m_listenedDataGridControl = this.ParentDataGridControl;
      m_listenedDataGridControl.PropertyChanged += new PropertyChangedEventHandler( this.OnParentDataGridControlPropertyChanged );
      this.CustomItemContainerGenerator.IsRecyclingEnabled = true;
    }

    private void CardflowItemsHost_Unloaded( object sender, RoutedEventArgs e )
    {
      if( m_listenedDataGridControl != null )
      {
        m_listenedDataGridControl.PropertyChanged -= new PropertyChangedEventHandler( this.OnParentDataGridControlPropertyChanged );
        m_listenedDataGridControl = null;
      }

      //Scrolling note: stop scrolling from happening elsewhere while unloaded
      m_generatorTimer.Stop();
      // Stopping the storyboard leaves cards at whatever pose they reached; the next measure pass
      // captures that pose as the new start.
      this.DeactivateScrollingAnimations();
    }

    #endregion Constructors

    #region Dependency properties

    #region IsCardFlippingEnabled Dependency Property

    public bool IsCardFlippingEnabled
    {
      get
      {
        // The getter reads a plain field that the change callback keeps in step, so layout and
        // animation loops avoid a dependency-property lookup on each access. Every property below
        // follows the same pattern.
        return m_isCardFlippingEnabledCache;
      }
      set
      {
        // The setter goes through the dependency property so that bindings, styles and validation
        // apply; the cached field changes only in the callback.
        base.SetValue( CardflowItemsHost.IsCardFlippingEnabledProperty, value );
      }
    }

    private bool m_isCardFlippingEnabledCache = true;

    public static readonly DependencyProperty IsCardFlippingEnabledProperty =
        DependencyProperty.Register(
            "IsCardFlippingEnabled",
            typeof( bool ),
            typeof( CardflowItemsHost ),
            new UIPropertyMetadata( true, OnIsCardFlippingEnabledChanged ) );

    private static void OnIsCardFlippingEnabledChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      // Read only by HandleFlipCenterCardCanExecute.
      host.m_isCardFlippingEnabledCache = (bool)e.NewValue;
    }

    #endregion

    #region ShowReflections Dependency Property

    public bool ShowReflections
    {
      get
      {
        return m_showOrReflectionsCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.ShowReflectionsProperty, value );
      }
    }

    private bool m_showOrReflectionsCache = true;

    public static readonly DependencyProperty ShowReflectionsProperty =
        DependencyProperty.Register(
            "ShowReflections",
            typeof( bool ),
            typeof( CardflowItemsHost ),
            new UIPropertyMetadata( true, OnShowReflectionsChanged ) );

    private static void OnShowReflectionsChanged( object sender, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = sender as CardflowItemsHost;
      if( host == null )
        return;

      host.m_showOrReflectionsCache = (bool)e.NewValue;
      // Adds or removes reflection visuals right away instead of waiting for the next measure
      // pass.
      host.ShowOrHideReflections();
    }

    /// <summary>
    /// Walks every Visual3DInfo. The Contains check keeps a reflection from being added twice when
    /// the setting is applied again. Reflections shown this way are appended at the end of the
    /// collection, not in the left/right order GenerateContainers uses.
    /// </summary>
    private void ShowOrHideReflections()
    {
      bool showReflections = this.ShowReflections;

      foreach( Visual3DInfo visual3DInfo in m_visual3DInfos )
      {
        Visual3D reflectionVisual3D = visual3DInfo.ReflectionVisual3D;
        if( reflectionVisual3D == null )
          continue;

        if( showReflections )
        {
          if( !m_viewport3D.Children.Contains( reflectionVisual3D ) )
            m_viewport3D.Children.Add( reflectionVisual3D );
        }
        else
        {
          m_viewport3D.Children.Remove( reflectionVisual3D );
        }
      }
    }

    #endregion

    #region EmptySurfaceBrush Dependency Property

    public System.Windows.Media.Brush EmptySurfaceBrush
    {
      get
      {
        return m_emptySurfaceBrushCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.EmptySurfaceBrushProperty, value );
      }
    }

    private System.Windows.Media.Brush m_emptySurfaceBrushCache = System.Windows.Media.Brushes.Gray;

    public static readonly DependencyProperty EmptySurfaceBrushProperty =
        DependencyProperty.Register(
            "EmptySurfaceBrush",
            typeof( System.Windows.Media.Brush ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsMeasure, OnEmptySurfaceBrushChanged ));

    private static void OnEmptySurfaceBrushChanged( object sender, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = sender as CardflowItemsHost;
      if( host == null )
        return;

      // A value that is not a Brush becomes null here, and the shared empty-surface bitmap is
      // rebuilt from it.
      host.m_emptySurfaceBrushCache = e.NewValue as System.Windows.Media.Brush;
      // Retargeting the shared cache brush repaints every empty card and reflection that uses it,
      // without rebuilding their materials.
      host.UpdateEmptySurfaceBitmapCacheBrush();
    }

    #endregion

    #region EmptySurfaceBitmapCacheBrush Arranged Property

    /// <summary>
    /// Created lazily on first read, because GenerateVisual3D and the reset paths need it before
    /// any brush change has happened.
    /// </summary>
    internal System.Windows.Media.Brush EmptySurfaceBitmapCacheBrush
    {
      get
      {
        if( m_emptySurfaceBitmapCacheBrush == null )
        {
          this.UpdateEmptySurfaceBitmapCacheBrush();
        }

        return m_emptySurfaceBitmapCacheBrush;
      }
    }

    /// <summary>
    /// Paints a fixed 500 by 500 Border with the brush and caches it as a bitmap, so all empty
    /// cards share one rendered image instead of each drawing the brush. The first call creates the
    /// BitmapCacheBrush. Later calls only swap its Target, which keeps the same brush object that
    /// existing materials already point to.
    /// </summary>
    private void UpdateEmptySurfaceBitmapCacheBrush()
    {
      System.Windows.Media.Brush emptySurfaceBrush = this.EmptySurfaceBrush;

      Border border = new Border();
      border.Height = EmptySurfaceBitmapCacheSize;
      border.Width = EmptySurfaceBitmapCacheSize;
      border.Background = emptySurfaceBrush;

      if( m_emptySurfaceBitmapCacheBrush == null )
      {
        m_emptySurfaceBitmapCacheBrush = new System.Windows.Media.BitmapCacheBrush( border );
      }
      else
      {
        m_emptySurfaceBitmapCacheBrush.Target = border;
      }
    }

    private System.Windows.Media.BitmapCacheBrush m_emptySurfaceBitmapCacheBrush;

    #endregion

    #region CardHeightToViewportRatio Dependency Property

    /// <summary>
    /// The fraction of the arranged height used as each card's side length; CalculateContainerSize
    /// gives a worked example.
    /// </summary>
    public double CardHeightToViewportRatio
    {
      get
      {
        return m_cardHeightToViewportRatioCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CardHeightToViewportRatioProperty, value );
      }
    }

    private double m_cardHeightToViewportRatioCache = 0.75;

    public static readonly DependencyProperty CardHeightToViewportRatioProperty =
        DependencyProperty.Register(
            "CardHeightToViewportRatio",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.75, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCardHeightToViewportRatioChanged ) );

    private static void OnCardHeightToViewportRatioChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cardHeightToViewportRatioCache = (double)e.NewValue;
    }

    #endregion CardHeightToViewportRatio Dependency Property

    #region SideCardsCount Dependency Property

    /// <summary>
    /// The number of cards realized on each side of the centre. GenerateContainers covers up to 2 ×
    /// this + 1 items, and page scrolling moves by this amount.
    /// </summary>
    public int SideCardsCount
    {
      get
      {
        return m_sideCardsCountCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsCountProperty, value );
      }
    }

    private int m_sideCardsCountCache = 12;

    public static readonly DependencyProperty SideCardsCountProperty =
        DependencyProperty.Register(
            "SideCardsCount",
            typeof( int ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 12, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsCountChanged ),
            OnSideCardsCountValidateValue );

    private static void OnSideCardsCountChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsCountCache = (int)e.NewValue;
    }

    private static bool OnSideCardsCountValidateValue( object value )
    {
      int count = (int)value;
      // A negative count fails validation, so SetValue throws ArgumentException and the cache
      // never sees it. Zero is allowed and realizes only the centre card.
      return ( count >= 0 );
    }

    #endregion SideCardsCount Dependency Property

    #region SideCardsXOffset Dependency Property

    /// <summary>
    /// The X distance, in scene units, from the centre to the first side card; SideCardsXSpacing is
    /// added for each card beyond that one.
    /// </summary>
    public double SideCardsXOffset
    {
      get
      {
        return m_sideCardsXOffsetCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsXOffsetProperty, value );
      }
    }

    private double m_sideCardsXOffsetCache = 0.75;

    public static readonly DependencyProperty SideCardsXOffsetProperty =
        DependencyProperty.Register(
            "SideCardsXOffset",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.75, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsXOffsetChanged ) );

    private static void OnSideCardsXOffsetChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsXOffsetCache = (double)e.NewValue;
    }

    #endregion SideCardsXOffset Dependency Property

    #region SideCardsXSpacing Dependency Property

    public double SideCardsXSpacing
    {
      get
      {
        return m_sideCardsXSpacingCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsXSpacingProperty, value );
      }
    }

    private double m_sideCardsXSpacingCache = 0.2;

    public static readonly DependencyProperty SideCardsXSpacingProperty =
        DependencyProperty.Register(
            "SideCardsXSpacing",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.2, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsXSpacingChanged ) );

    private static void OnSideCardsXSpacingChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsXSpacingCache = (double)e.NewValue;
    }

    #endregion SideCardsXSpacing Dependency Property

    #region SideCardsZOffset Dependency Property

    /// <summary>
    /// The depth of the first side card relative to the centre card, which sits at Z 0; the default
    /// -1 places side cards one unit behind it.
    /// </summary>
    public double SideCardsZOffset
    {
      get
      {
        return m_sideCardsZOffsetCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsZOffsetProperty, value );
      }
    }

    private double m_sideCardsZOffsetCache = -1;

    public static readonly DependencyProperty SideCardsZOffsetProperty =
        DependencyProperty.Register(
            "SideCardsZOffset",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( -1d, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsZOffsetChanged ) );

    private static void OnSideCardsZOffsetChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsZOffsetCache = (double)e.NewValue;
    }

    #endregion SideCardsZOffset Dependency Property

    #region SideCardsZSpacing Dependency Property

    /// <summary>
    /// Extra depth for each card beyond the first side card, applied the same way on both sides.
    /// Its cache field has no initializer, and the default 0 matches the registered default.
    /// </summary>
    public double SideCardsZSpacing
    {
      get
      {
        return m_sideCardsZSpacingCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsZSpacingProperty, value );
      }
    }

    public static readonly DependencyProperty SideCardsZSpacingProperty =
        DependencyProperty.Register(
            "SideCardsZSpacing",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsZSpacingChanged ) );

    private static void OnSideCardsZSpacingChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsZSpacingCache = (double)e.NewValue;
    }

    #endregion SideCardsZSpacing Dependency Property

    #region SideCardsXAngle Dependency Property

    public double SideCardsXAngle
    {
      get
      {
        return m_sideCardsXAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsXAngleProperty, value );
      }
    }

    public static readonly DependencyProperty SideCardsXAngleProperty =
        DependencyProperty.Register(
            "SideCardsXAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsXAngleChanged ) );

    private static void OnSideCardsXAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsXAngleCache = (double)e.NewValue;
    }

    #endregion SideCardsXAngle Dependency Property

    #region SideCardsYAngle Dependency Property

    /// <summary>
    /// The Y rotation, in degrees, for side cards. Left cards use it as given and right cards use
    /// its negative, so the two sides are mirror images.
    /// </summary>
    public double SideCardsYAngle
    {
      get
      {
        return m_sideCardsYAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.SideCardsYAngleProperty, value );
      }
    }

    private double m_sideCardsYAngleCache = 75;

    public static readonly DependencyProperty SideCardsYAngleProperty =
        DependencyProperty.Register(
            "SideCardsYAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 75.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSideCardsYAngleChanged ) );

    private static void OnSideCardsYAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_sideCardsYAngleCache = (double)e.NewValue;
    }

    #endregion SideCardsYAngle Dependency Property

    #region CenterCardXAngle Dependency Property

    /// <summary>
    /// Affects only the centre card's angles; the centre card always stays at the origin.
    /// </summary>
    public double CenterCardXAngle
    {
      get
      {
        return m_centerCardXAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CenterCardXAngleProperty, value );
      }
    }

    public static readonly DependencyProperty CenterCardXAngleProperty =
        DependencyProperty.Register(
            "CenterCardXAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCenterCardXAngleChanged ) );


    private static void OnCenterCardXAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_centerCardXAngleCache = (double)e.NewValue;
    }

    #endregion CenterCardXAngle Dependency Property

    #region CenterCardYAngle Dependency Property

    public double CenterCardYAngle
    {
      get
      {
        return m_centerCardYAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CenterCardYAngleProperty, value );
      }
    }

    public static readonly DependencyProperty CenterCardYAngleProperty =
        DependencyProperty.Register(
            "CenterCardYAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCenterCardYAngleChanged ) );

    private static void OnCenterCardYAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_centerCardYAngleCache = (double)e.NewValue;
    }

    #endregion CenterCardYAngle Dependency Property

    #region CameraXOffset Dependency Property

    /// <summary>
    /// UpdateCameraPosition animates m_cameraTranslation to this value. It also feeds the look
    /// direction when CameraLooksAtOriginOnX is set.
    /// </summary>
    public double CameraXOffset
    {
      get
      {
        return m_cameraXOffsetCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraXOffsetProperty, value );
      }
    }

    public static readonly DependencyProperty CameraXOffsetProperty =
        DependencyProperty.Register(
            "CameraXOffset",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraXOffsetChanged ) );

    private static void OnCameraXOffsetChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraXOffsetCache = (double)e.NewValue;
    }

    #endregion CameraXOffset Dependency Property

    #region CameraYOffset Dependency Property

    public double CameraYOffset
    {
      get
      {
        return m_cameraYOffsetCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraYOffsetProperty, value );
      }
    }

    public static readonly DependencyProperty CameraYOffsetProperty =
        DependencyProperty.Register(
            "CameraYOffset",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraYOffsetChanged ) );

    private static void OnCameraYOffsetChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraYOffsetCache = (double)e.NewValue;
    }

    #endregion CameraYOffset Dependency Property

    #region CameraZOffset Dependency Property

    public double CameraZOffset
    {
      get
      {
        return m_cameraZOffsetCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraZOffsetProperty, value );
      }
    }

    public static readonly DependencyProperty CameraZOffsetProperty =
        DependencyProperty.Register(
            "CameraZOffset",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraZOffsetChanged ) );

    private static void OnCameraZOffsetChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraZOffsetCache = (double)e.NewValue;
    }

    #endregion CameraZOffset Dependency Property

    #region CameraLooksAtOriginOnX Dependency Property

    /// <summary>
    /// When true, the look direction keeps its X component, so a camera offset on X turns back
    /// toward the origin. When false, that component is zeroed.
    /// </summary>
    public bool CameraLooksAtOriginOnX
    {
      get
      {
        return m_cameraLooksAtOriginOnXCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraLooksAtOriginOnXProperty, value );
      }
    }

    public static readonly DependencyProperty CameraLooksAtOriginOnXProperty =
        DependencyProperty.Register(
            "CameraLooksAtOriginOnX",
            typeof( bool ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraLooksAtOriginOnXChanged ) );

    private static void OnCameraLooksAtOriginOnXChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraLooksAtOriginOnXCache = (bool)e.NewValue;
    }

    #endregion CameraLooksAtOriginOnX Dependency Property

    #region CameraLooksAtOriginOnY Dependency Property

    public bool CameraLooksAtOriginOnY
    {
      get
      {
        return m_cameraLooksAtOriginOnYCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraLooksAtOriginOnYProperty, value );
      }
    }

    public static readonly DependencyProperty CameraLooksAtOriginOnYProperty =
        DependencyProperty.Register(
            "CameraLooksAtOriginOnY",
            typeof( bool ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraLooksAtOriginOnYChanged ) );

    private static void OnCameraLooksAtOriginOnYChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraLooksAtOriginOnYCache = (bool)e.NewValue;
    }

    #endregion CameraLooksAtOriginOnY Dependency Property

    #region CameraRevolutionXAngle Dependency Property

    /// <summary>
    /// Drives m_cameraRevolutionX. That rotation comes after the translation in the camera
    /// transform, so the camera swings around the scene origin instead of turning in place.
    /// </summary>
    public double CameraRevolutionXAngle
    {
      get
      {
        return m_cameraRevolutionXAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraRevolutionXAngleProperty, value );
      }
    }

    public static readonly DependencyProperty CameraRevolutionXAngleProperty =
        DependencyProperty.Register(
            "CameraRevolutionXAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraRevolutionXAngleChanged ) );

    private static void OnCameraRevolutionXAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraRevolutionXAngleCache = (double)e.NewValue;
    }

    #endregion CameraRevolutionXAngle Dependency Property

    #region CameraRevolutionYAngle Dependency Property

    public double CameraRevolutionYAngle
    {
      get
      {
        return m_cameraRevolutionYAngleCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.CameraRevolutionYAngleProperty, value );
      }
    }

    public static readonly DependencyProperty CameraRevolutionYAngleProperty =
        DependencyProperty.Register(
            "CameraRevolutionYAngle",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnCameraRevolutionYAngleChanged ) );

    private static void OnCameraRevolutionYAngleChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_cameraRevolutionYAngleCache = (double)e.NewValue;
    }

    #endregion CameraRevolutionYAngle Dependency Property


    #region FieldOfView Dependency Property

    /// <summary>
    /// Degrees passed to the PerspectiveCamera, which in WPF is the horizontal angle. The camera
    /// distance is recalculated from it on every arrange, so card size on screen stays the same.
    /// </summary>
    public double FieldOfView
    {
      get
      {
        return m_fieldOfViewCache;
      }
      set
      {
        base.SetValue( CardflowItemsHost.FieldOfViewProperty, value );
      }
    }

    private double m_fieldOfViewCache = 45;

    public static readonly DependencyProperty FieldOfViewProperty =
        DependencyProperty.Register(
            "FieldOfView",
            typeof( double ),
            typeof( CardflowItemsHost ),
            new FrameworkPropertyMetadata( 45.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnFieldOfViewChanged ) );

    private static void OnFieldOfViewChanged( DependencyObject o, DependencyPropertyChangedEventArgs e )
    {
      CardflowItemsHost host = o as CardflowItemsHost;
      if( host == null )
        return;

      host.m_fieldOfViewCache = (double)e.NewValue;
    }

    #endregion CameraFieldOfView Dependency Property

    #endregion Dependency properties

    #region Properties

    /// <summary>
    /// Always one child, the Viewport3D; containers held in Children are never visual children of
    /// this panel.
    /// </summary>
    protected override int VisualChildrenCount
    {
      get
      {
        return 1;
      }
    }

    #endregion Properties

    #region Protected Methods

    protected override Visual GetVisualChild( int index )
    {
      if( index != 0 )
        throw new ArgumentOutOfRangeException( "index", index, "The CardViewItemsHost can only have one visual child." );

      return m_viewport3D;
    }

    /// <summary>
    /// Returns the whole available size, because cards are placed in 3D rather than by panel
    /// layout. Each pass resizes the Visual3DInfo list to match the item count, refreshes the
    /// scroll owner, and restarts the scroll animation and generator timer. So any property marked
    /// AffectsMeasure makes the cards glide to their new poses.
    /// </summary>
    protected override Size MeasureOverride( Size availableSize )
    {
      if( double.IsInfinity( availableSize.Width ) || double.IsInfinity( availableSize.Height ) )
      {
        throw new NotSupportedException( "The Cardflow 3D view can only be used in a size-constrained container. For example, placing the grid in a StackPanel or in a Grid.Row with its height set to 'Auto' will cause this exception to be thrown. Ideally, the grid should always be given a fixed height when using the Cardflow 3D view." );
      }

      m_viewport3D.Measure( availableSize );

      this.GenerateVisual3DInfos();

      this.InvalidateScrollInfo();

      this.ActivateScrollingAnimations();

      return availableSize;
    }

    /// <summary>
    /// Called each time the size of the container changes.
    /// </summary>
    /// <param name="availableSize"></param>
    private void CalculateContainerSize( Size availableSize )
    {
      // Cards are square, with side = height × CardHeightToViewportRatio and a floor of 1. A
      // 400-pixel-high host with ratio 0.75 gives 300 × 300, and a zero height still gives 1 × 1,
      // which keeps the division in UpdateCameraPosition finite.
      double containerSideLength = Math.Max( availableSize.Height * this.CardHeightToViewportRatio, 1 );
      m_containerSize = new Size( containerSideLength, containerSideLength );
    }

    /// <summary>
    /// The container size must be computed before the camera, because UpdateCameraPosition divides
    /// the width by it. PerformLayout then applies that size to every realized container.
    /// </summary>
    protected override Size ArrangeOverride( Size finalSize )
    {
      m_viewport3D.Arrange( new Rect( finalSize ) );

      this.CalculateContainerSize( finalSize );
      this.UpdateCameraPosition( finalSize );
      this.PerformLayout();

      return finalSize;
    }

    /// <summary>
    /// Only sets container sizes; 3D poses come from the scroll animation, not from arrange.
    /// </summary>
    private void PerformLayout()
    {
      IList<UIElement> children = this.Children;
      int childCount = children.Count;

      for( int i = 0; i < childCount; i++ )
      {
        this.SetContainerSize( children[ i ] );
      }
    }

    private void SetContainerSize( UIElement element )
    {
      FrameworkElement frameworkElement = element as FrameworkElement;
      if( frameworkElement != null )
      {
        frameworkElement.Width = m_containerSize.Width;
        frameworkElement.Height = m_containerSize.Height;
      }
    }

    /// <summary>
    /// A plain List rather than a UIElementCollection, so adding to Children never makes a
    /// container a visual child. GenerateContainers adds it to the logical tree instead.
    /// </summary>
    protected override IList<UIElement> CreateChildCollection()
    {
      return new List<UIElement>();
    }

    /// <summary>
    /// Any change to the collection breaks the link between items and cards, so every card is
    /// emptied and the next measure resizes m_visual3DInfos and restarts realization. The moved,
    /// replaced, removed and reset handlers below do the same.
    /// </summary>
    protected override void OnItemsAdded( GeneratorPosition position, int index, int itemCount )
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      this.ResetVisual3DInfos();
      base.InvalidateMeasure();
    }

    protected override void OnItemsMoved( GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers )
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      this.ResetVisual3DInfos();
      base.InvalidateMeasure();
    }

    protected override void OnItemsReplaced( GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers )
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      this.ResetVisual3DInfos();
      base.InvalidateMeasure();
    }

    protected override void OnItemsRemoved( GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers )
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      this.ResetVisual3DInfos();
      base.InvalidateMeasure();
    }

    protected override void OnItemsReset()
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      this.ResetVisual3DInfos();
      base.InvalidateMeasure();
    }

    /// <summary>
    /// Detaches each released container from everything this panel tracked it in: Children, the
    /// on-screen set, the logical tree and its coerced surface. Its surface context is then
    /// disposed.
    /// </summary>
    protected override void OnContainersRemoved( IList<DependencyObject> removedContainers )
    {
      foreach( DependencyObject dependencyObject in removedContainers )
      {
        UIElement removedElement = dependencyObject as UIElement;
        if( removedElement != null )
        {
          //Scrolling note Tue Mar 30 2010:
          //VirtualCustomItemContainerGenerator was invoking OnContainerRemoved without nessecarily first clearing the entire removed container from our items host.
          //(a.k.a not sending OnItemsRemoved for the container while we had children still created for it's descendants, this would cause data duplication
          //                                                                      or wierd recycling animation).
          //It was only releasing the top-level generated for this container (like the EntityControl, the ScrollViewer, part of whatever view, ...)
          //But not the 30 hiearchical layered views caused by the 30 recycling candidates it was tracking.  Calling CleanUpVirtualizedItem
          //recursively cleared it all and calls OnContainersRemoved for each generated container.  This is the resulting aggregated effect of these calls.
          base.Children.Remove( removedElement );
          m_visibleContainers.Remove( removedElement );
          base.RemoveLogicalChild( removedElement );

          MultiSurfaceViewBase.SetCoercedSurfaceConfiguration( removedElement, null );

          SurfaceConfigurationContext context = MultiSurfaceViewBase.GetSurfaceConfigurationContext( removedElement );
          if( context != null )
            context.Dispose();
        }
      }
    }

    //Scrolling note:  Converted Load Unload to priv methods
    private void UnloadViewport3D()
    {
      // Returns early when there is no viewport, so a second call does nothing.
      if( m_viewport3D == null )
        return;

      //Scrolling note: Surface data context contention.
      //If scrolled off Visual3DInfo containers aren't cleared
      //then following problems with surface data context ensue.

      //1. Scrolling off while expanded data context bindings remain on 30 containers
      // for detail definitions and expander.  The expander points to a DefinitionPath which
      // while not present on the surface is nontheless still referenced. Once scrolled off and filtered out
      //the expander's forever references an item that is no longer in the collection (GetItemAt crashes on index invalid).

      //2. The 30 recycled surface items remain bound.  When DataContext removed from one instance reflecting in UI, it removes it from
      //all bound items.  So while the data changes are reflected, the UI change (remove element) was never realized.

      //The below code clears all unrealized surface containers.

      this.ResetVisual3DInfos();
      // -1 never equals a real index, so the next GenerateContainers pass clears
      // m_visibleContainers and rebuilds it.
      m_lastFirstVisibleIndex = -1;

      base.RemoveVisualChild( m_viewport3D );
      m_viewport3D.Camera = null;

      int visual3dCount = m_visual3DInfos.Count;

      // Removes from the end, so RemoveAt never shifts the entries that remain.
      for( int i = visual3dCount - 1; i >= 0; i-- )
      {
        Visual3DInfo info = m_visual3DInfos[ i ];
        m_visual3DInfos.RemoveAt( i );
        info.Dispose();
      }

      m_viewport3D.Children.Clear();
      // From here until LoadViewport3D runs again, GetVisualChild returns null.
      m_viewport3D = null;
    }

    /// <summary>
    /// Replaces any existing viewport, so it also serves as a reset. The Visual3DInfo list is left
    /// empty, and the next measure pass fills it again.
    /// </summary>
    private void LoadViewport3D()
    {
      if( m_viewport3D != null )
      {
        this.UnloadViewport3D();
      }

      m_viewport3D = new Viewport3D();
      m_viewport3D.ClipToBounds = false;
      m_viewport3D.SetValue( RenderOptions.EdgeModeProperty, EdgeMode.Aliased );

      ModelVisual3D lightVisual = new ModelVisual3D();
      // Only an ambient light is used, so every face gets the same lighting whatever its angle.
      lightVisual.Content = new AmbientLight();
      m_viewport3D.Children.Add( lightVisual );

      // Transform3DGroup applies its children in order: first the offset translation, then the two
      // rotations about axes through the origin. The offset camera therefore revolves around the
      // scene centre.
      Transform3DGroup cameraTransform = new Transform3DGroup();
      cameraTransform.Children.Add( m_cameraTranslation );
      cameraTransform.Children.Add( new RotateTransform3D( m_cameraRevolutionX ) );
      cameraTransform.Children.Add( new RotateTransform3D( m_cameraRevolutionY ) );

      // Looks along -Z by default; UpdateCameraPosition animates this direction toward the origin
      // when the LooksAtOrigin flags ask for it.
      m_camera.LookDirection = new Vector3D( 0, 0, -1 );
      m_camera.Transform = cameraTransform;

      m_viewport3D.Camera = m_camera;
      base.AddVisualChild( m_viewport3D );
    }

    private void UpdateCameraPosition( Size finalSize )
    {
      // Each camera position must be calculated according to the desired field of view, because we
      // want all the cards to have the exact same width and height, but also want to have available
      // space in the viewport for the future transposed cards.

      double fieldOfView = this.FieldOfView;
      // Places the camera so that one scene unit of width at Z 0 spans exactly one container side.
      // Example: width 800 and container 300 give 800 / 300 / 2 ≈ 1.333. With a 45° field of view,
      // tan(22.5°) ≈ 0.414, so distance ≈ 3.22. The visible width at Z 0 is then 2 × 3.22 × 0.414
      // ≈ 2.667 units across 800 pixels, which is 300 pixels per unit.
      double newViewportRelativeContainerSize = finalSize.Width / m_containerSize.Width / 2;

      // Divide by two, because it has to also fit behind the card.
      double halfFieldOfView = fieldOfView / 2;
      double halfFieldOfViewInRadians = halfFieldOfView * ( Math.PI / 180 );
      double distance = newViewportRelativeContainerSize / Math.Tan( halfFieldOfViewInRadians );

      m_camera.FieldOfView = fieldOfView;
      m_camera.Position = new Point3D( 0, 0, distance );

      // Points from the offset camera position (the offsets plus the base distance on Z) back
      // toward the origin; components excluded by the LooksAtOrigin flags are zeroed below.
      Vector3D newCameraScreenCenter = -( new Vector3D( this.CameraXOffset, this.CameraYOffset, this.CameraZOffset + distance ) );

      if( !this.CameraLooksAtOriginOnX )
      {
        newCameraScreenCenter.X = 0;
      }

      if( !this.CameraLooksAtOriginOnY )
      {
        newCameraScreenCenter.Y = 0;
      }

      // One animation object serves every axis that changed. Each BeginAnimation call happens only
      // when the current value differs from the target, so an unchanged setting does not restart
      // its animation on every arrange.
      DoubleAnimation doubleAnimation = new DoubleAnimation();
      doubleAnimation.Duration = CardflowItemsHost.AnimationDuration;
      doubleAnimation.AccelerationRatio = CardflowItemsHost.AnimationAccelerationRatio;
      doubleAnimation.DecelerationRatio = CardflowItemsHost.AnimationDecelerationRatio;

      if( m_cameraTranslation.OffsetX != this.CameraXOffset )
      {
        doubleAnimation.To = this.CameraXOffset;
        m_cameraTranslation.BeginAnimation( TranslateTransform3D.OffsetXProperty, doubleAnimation );
      }

      if( m_cameraTranslation.OffsetY != this.CameraYOffset )
      {
        doubleAnimation.To = this.CameraYOffset;
        m_cameraTranslation.BeginAnimation( TranslateTransform3D.OffsetYProperty, doubleAnimation );
      }

      if( m_cameraTranslation.OffsetZ != this.CameraZOffset )
      {
        doubleAnimation.To = this.CameraZOffset;
        m_cameraTranslation.BeginAnimation( TranslateTransform3D.OffsetZProperty, doubleAnimation );
      }

      if( m_cameraRevolutionX.Angle != this.CameraRevolutionXAngle )
      {
        doubleAnimation.To = this.CameraRevolutionXAngle;
        m_cameraRevolutionX.BeginAnimation( AxisAngleRotation3D.AngleProperty, doubleAnimation );
      }

      if( m_cameraRevolutionY.Angle != this.CameraRevolutionYAngle )
      {
        doubleAnimation.To = this.CameraRevolutionYAngle;
        m_cameraRevolutionY.BeginAnimation( AxisAngleRotation3D.AngleProperty, doubleAnimation );
      }

      // LookDirection needs a Vector3DAnimation but uses the same duration and easing ratios as
      // the other camera animations.
      if( m_camera.LookDirection != newCameraScreenCenter )
      {
        Vector3DAnimation vector3DAnimation = new Vector3DAnimation();
        vector3DAnimation.Duration = CardflowItemsHost.AnimationDuration;
        vector3DAnimation.AccelerationRatio = CardflowItemsHost.AnimationAccelerationRatio;
        vector3DAnimation.DecelerationRatio = CardflowItemsHost.AnimationDecelerationRatio;

        vector3DAnimation.To = newCameraScreenCenter;
        m_camera.BeginAnimation( PerspectiveCamera.LookDirectionProperty, vector3DAnimation );
      }
    }

    //Scrolling note:  Generator timeout timers moved to OnLoaded
    private void GeneratorTimerTick( object sender, EventArgs e )
    {
      // The first tick fires 250 ms after the last scroll; after that ticks come every 50 ms. Each
      // tick does one unit of work: it realizes one missing container if there is one, otherwise
      // it releases one stale container. The timer stops once neither step has anything to do.
      m_generatorTimer.Interval = CardflowItemsHost.GeneratorAndClenupInterval;

      if( !this.GenerateContainers() )
      {
        if( !this.CleanupContainers() )
          m_generatorTimer.Stop();
      }
    }

    /// <summary>
    /// Returns true only right after realizing one newly created container, so realization is
    /// spread over several timer ticks. Containers already realized in the window are refreshed in
    /// the same pass (size, reflection, surface) before the loop reaches a new one.
    /// </summary>
    private bool GenerateContainers()
    {
      ICustomItemContainerGenerator generator = this.CustomItemContainerGenerator;
      if( generator == null )
        return false;

      int sideCardsCount = this.SideCardsCount;
      // The window starts SideCardsCount items before the centre, clamped at 0, and spans 2 ×
      // SideCardsCount + 1 items, cut off at the item count. Example: centre 5 with side 12 gives
      // start 0 and 25 items (0 to 24); with only 10 items, the count drops to 10.
      int firstItemIndex = Math.Max( 0, m_firstVisibleIndex - sideCardsCount );

      int searchCount = sideCardsCount * 2 + 1;

      int itemCount = generator.ItemCount;
      if( firstItemIndex + searchCount > itemCount )
      {
        searchCount = itemCount - firstItemIndex;
      }

      // When the centre has moved, the on-screen set is rebuilt from scratch during this pass;
      // this is how CleanupContainers tells stale children apart.
      if( m_lastFirstVisibleIndex != m_firstVisibleIndex )
      {
        m_visibleContainers.Clear();
        m_lastFirstVisibleIndex = m_firstVisibleIndex;
      }

      if( searchCount > 0 )
      {
        GeneratorPosition itemContainer = generator.GeneratorPositionFromIndex( firstItemIndex );

        IList<UIElement> children = this.Children;
        Visual3DCollection visuals = m_viewport3D.Children;

        bool showReflections = this.ShowReflections;

        using( generator.StartAt( itemContainer, GeneratorDirection.Forward, true ) )
        {
          for( int i = 0; i < searchCount; i++ )
          {
            int itemIndex = i + firstItemIndex;

            int visibleIndex = itemIndex - m_firstVisibleIndex;
            // m_visual3DInfos is indexed by item position, so this depends on measure having
            // already matched the list to the generator's item count.
            Visual3DInfo info = m_visual3DInfos[ itemIndex ];

            bool isNewlyRealized;
            UIElement elementGenerated = (UIElement)generator.GenerateNext( out isNewlyRealized );
            // A null container ends the loop early, and the method then returns false.
            if( elementGenerated == null )
              break;

            // Since we scale the card to fit the viewport, we are forced to use alliased rendering
            // and so, we need to turn on ClearType rendering.
            if( elementGenerated.CacheMode == null )
            {
              // Each container gets its own cache instance, created by
              // CreateConfiguredBitmapCache.
              elementGenerated.CacheMode = CardflowItemsHost.CreateConfiguredBitmapCache();
            }

            this.SetContainerSize( elementGenerated );

            // Containers already counted for this centre skip the reflection reordering below.
            if( !m_visibleContainers.Contains( elementGenerated ) )
            {
              m_visibleContainers.Add( elementGenerated );

              if( showReflections )
              {
                ModelVisual3D modelVisual3D = info.ReflectionVisual3D;

                // Add the reflection in the proper order in the Visual3DCollection
                // so they are always displayed the proper way in the 3D render
                visuals.Remove( modelVisual3D );

                // Reflections of the centre and left cards are inserted at the front of the
                // collection, and right-side ones are appended at the back.
                if( visibleIndex <= 0 )
                {
                  visuals.Insert( 0, modelVisual3D );
                }
                else
                {
                  visuals.Add( modelVisual3D );
                }
              }
            }

            // A new VisualBrush is built only when a different container lands on this card, so
            // repeated passes keep the existing reflection brush.
            if( info.Container != elementGenerated )
            {
              info.Container = elementGenerated;

              System.Windows.Media.Brush brush = showReflections ? CardflowItemsHost.GetOptimizedVisualBrush( elementGenerated ) : null;
              info.UpdateReflectionBrush( brush );
            }

            // A newly realized container is prepared, given its surface, and added to Children and
            // the logical tree once. The pass then ends so the next tick can continue.
            if( isNewlyRealized )
            {
              generator.PrepareItemContainer( elementGenerated );

              this.SetSurfaceConfigurationAccordingToVisibleIndex( elementGenerated, visibleIndex );

              if( !children.Contains( elementGenerated ) )
              {
                children.Add( elementGenerated );
                this.AddLogicalChild( elementGenerated );
              }

              if( visibleIndex == 0 )
              {
                // The centre card gets focus back when the generator has focus to restore.
                generator.RestoreFocus( elementGenerated );
              }

              return true;
            }
            else
            {
              // Containers that were already realized still get their surface recomputed, because
              // a card that stays realized can move between side and centre.
              this.SetSurfaceConfigurationAccordingToVisibleIndex( elementGenerated, visibleIndex );
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Releases at most one child per call: the first child outside the on-screen set that the
    /// generator still maps to an index. That card is reset to the empty surface. Returns false
    /// when every child is on-screen or unknown to the generator, which lets the timer stop.
    /// </summary>
    private bool CleanupContainers()
    {
      ICustomItemContainerGenerator generator = this.CustomItemContainerGenerator;

      IList<UIElement> children = this.Children;
      int childrenCount = children.Count;

      for( int i = 0; i < childrenCount; i++ )
      {
        UIElement child = children[ i ];

        if( !m_visibleContainers.Contains( child ) )
        {
          // The child is a realized container.
          int realizedIndex = generator.GetRealizedIndexForContainer( child );
          if( realizedIndex != -1 )
          {
            GeneratorPosition itemContainer = generator.GeneratorPositionFromIndex( realizedIndex );
            // The realized index is mapped back to a data item index through the generator
            // position, because m_visual3DInfos is indexed by item. A value of -1 means there is
            // no item, and the card is left as it is.
            int databoundItemIndex = generator.IndexFromGeneratorPosition( itemContainer );
            generator.Remove( itemContainer, 1 );

            if( databoundItemIndex != -1 )
            {
              Visual3DInfo info = m_visual3DInfos[ databoundItemIndex ];
              info.Container = null;
              info.ClearReflection( false );
              info.UpdateReflectionBrush( this.EmptySurfaceBitmapCacheBrush );
            }

            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Keeps exactly one Visual3DInfo per item and returns early when the counts already match. On
    /// any change, every card is first emptied. New cards are appended already posed at their
    /// target location, so they do not animate in from the origin. When the list shrinks, entries
    /// are removed from the front.
    /// </summary>
    private void GenerateVisual3DInfos()
    {
      int itemCount = this.CustomItemContainerGenerator.ItemCount;
      int visual3DInfosCount = m_visual3DInfos.Count;

      if( visual3DInfosCount == itemCount )
        return;

      bool showReflections = this.ShowReflections;

      this.ResetVisual3DInfos();

      if( itemCount > visual3DInfosCount )
      {
        for( int i = visual3DInfosCount; i < itemCount; i++ )
        {
          Visual3DInfo visual3DInfo = this.GenerateVisual3D();
          m_visual3DInfos.Add( visual3DInfo );

          // The new entry's position minus the centre index. With centre 3, the entry at position
          // 1 gets -2 and is placed on the left.
          int visibleIndex = ( m_visual3DInfos.Count - 1 ) - m_firstVisibleIndex;
          Point3D location;
          double angleX, angleY;

          this.CalculateTargetLocation( visibleIndex, out location, out angleX, out angleY );

          visual3DInfo.Translation.OffsetX = location.X;
          visual3DInfo.Translation.OffsetY = location.Y;
          visual3DInfo.Translation.OffsetZ = location.Z;
          visual3DInfo.RotationX.Angle = angleX;
          visual3DInfo.RotationY.Angle = angleY;

          m_viewport3D.Children.Add( visual3DInfo.Visual3D );

          // Reflections are added only while enabled; otherwise ShowOrHideReflections adds them
          // later.
          if( showReflections )
          {
            m_viewport3D.Children.Add( visual3DInfo.ReflectionVisual3D );
          }
        }
      }
      else
      {
        for( int i = visual3DInfosCount; i > itemCount; i-- )
        {
          Visual3DInfo visual3DInfo = m_visual3DInfos[ 0 ];
          m_viewport3D.Children.Remove( visual3DInfo.Visual3D );
          m_viewport3D.Children.Remove( visual3DInfo.ReflectionVisual3D );
          m_visual3DInfos.RemoveAt( 0 );
          visual3DInfo.Dispose();
        }
      }
    }

    /// <summary>
    /// Stops realization and the scroll animation first, so no tick or frame touches cards during
    /// the reset. It then detaches every card from its container and points its reflection brush at
    /// the empty surface.
    /// </summary>
    private void ResetVisual3DInfos()
    {
      m_generatorTimer.Stop();
      this.DeactivateScrollingAnimations();

      foreach( Visual3DInfo info in m_visual3DInfos )
      {
        info.Container = null;
        info.ClearReflection( false );
        info.UpdateReflectionBrush( this.EmptySurfaceBitmapCacheBrush );
      }
    }

    /// <summary>
    /// Builds one card: a Viewport2DVisual3D with the shared plane geometry, plus a reflection
    /// ModelVisual3D. The transforms apply in order (tilt on X, turn on Y, flip on Y, then
    /// translation), so the card rotates about its own centre before it is moved into place.
    /// </summary>
    private Visual3DInfo GenerateVisual3D()
    {
      Viewport2DVisual3D viewport2DVisual3D = new Viewport2DVisual3D();
      ModelVisual3D reflectionVisual3D = new ModelVisual3D();

      Visual3DInfo info = new Visual3DInfo( this, viewport2DVisual3D, reflectionVisual3D );

      Transform3DGroup objectTransform = new Transform3DGroup();

      info.RotationX.Axis = new Vector3D( 1, 0, 0 );
      info.RotationX.Angle = 0;

      info.RotationY.Axis = new Vector3D( 0, 1, 0 );
      info.RotationY.Angle = 0;

      info.ReflectionRotationX.Axis = new Vector3D( 1, 0, 0 );
      info.ReflectionRotationX.Angle = 0;

      info.FlipRotation.Axis = new Vector3D( 0, 1, 0 );
      info.FlipRotation.Angle = 0;

      RotateTransform3D rotationY = new RotateTransform3D( info.RotationY );
      RotateTransform3D flip = new RotateTransform3D( info.FlipRotation );

      objectTransform.Children.Add( new RotateTransform3D( info.RotationX ) );
      objectTransform.Children.Add( rotationY );
      objectTransform.Children.Add( flip );
      objectTransform.Children.Add( info.Translation );

      MaterialGroup materialGroup = new MaterialGroup();

      // The empty-surface material sits under the material that hosts the 2D visual, so the card
      // shows the empty brush wherever the hosted visual does not draw over it.
      DiffuseMaterial emptySurface = new DiffuseMaterial( this.EmptySurfaceBitmapCacheBrush );
      DiffuseMaterial viewportMaterial = new DiffuseMaterial();

      Viewport2DVisual3D.SetIsVisualHostMaterial( viewportMaterial, true );

      materialGroup.Children.Add( emptySurface );
      materialGroup.Children.Add( viewportMaterial );

      viewport2DVisual3D.Geometry = Geometries.Plane;
      viewport2DVisual3D.Material = materialGroup;
      viewport2DVisual3D.Transform = objectTransform;

      info.UpdateReflectionBrush( this.EmptySurfaceBitmapCacheBrush );

      // Same transform as the Visual3D, but inverted for the reflection effect (flip Y-axis, and moving it a little back)
      Transform3DGroup reflectionObjectTransform = new Transform3DGroup();

      reflectionObjectTransform.Children.Add( new RotateTransform3D( info.ReflectionRotationX ) );
      // The reflection shares the card's Y rotation, flip and translation objects, so every
      // animation of the card also moves its reflection. Only its X rotation is separate, and the
      // last translation places it one unit lower.
      reflectionObjectTransform.Children.Add( rotationY );
      reflectionObjectTransform.Children.Add( flip );
      reflectionObjectTransform.Children.Add( info.Translation );
      reflectionObjectTransform.Children.Add( new TranslateTransform3D( 0, -1, 0 ) );

      reflectionVisual3D.Transform = reflectionObjectTransform;

      return info;
    }

    /// <summary>
    /// Records each card's current pose as the start and its pose for the current centre as the
    /// target, so an interrupted scroll continues from where the cards are. It then restarts the
    /// ratio storyboard and schedules realization 250 ms later.
    /// </summary>
    private void ActivateScrollingAnimations()
    {
      //Scrolling note: Each item gets the requested transition
      int itemCount = m_visual3DInfos.Count;
      for( int i = 0; i < itemCount; i++ )
      {
        Visual3DInfo info = m_visual3DInfos[ i ];

        int visibleIndex = i - m_firstVisibleIndex;

        Point3D interimLocation;
        double interimAngleX, interimAngleY;
        this.CalculateTargetLocation( visibleIndex, out interimLocation, out interimAngleX, out interimAngleY );
        info.InitializeAnimationParameters( interimLocation, interimAngleX, interimAngleY );
      }

      m_scrollStoryboardManager.Restart();

      m_generatorTimer.Stop();
      m_generatorTimer.Interval = CardflowItemsHost.AfterScrollChangedInterval;
      m_generatorTimer.Start();
    }

    private void DeactivateScrollingAnimations()
    {
      m_scrollStoryboardManager.Stop();
    }

    /// <summary>
    /// Runs for each animated ratio value. Ratios of exactly 0 and 1 snap to the stored start and
    /// target; values in between interpolate linearly, since the easing is already in the ratio.
    /// Example: start X 0.95, target 0.75 and ratio 0.875 give 0.95 − 0.2 × 0.875 = 0.775.
    /// </summary>
    private void ScrollStoryboardManager_ScrollRatioChanged( double scrollRatio )
    {//Scrolling note: Callback for the animation loop (which I added to make spring like or asymptotic easing function work)

      foreach( Visual3DInfo info in m_visual3DInfos )
      {
        if( scrollRatio == 0 )
        {//Scrolling note: First Frame (DependencyProp frame 0)
          info.Translation.OffsetX = info.TranslationAnimStart.X;
          info.Translation.OffsetY = info.TranslationAnimStart.Y;
          info.Translation.OffsetZ = info.TranslationAnimStart.Z;

          info.RotationX.Angle = info.RotationXAnimStart;
          info.RotationY.Angle = info.RotationYAnimStart;
        }
        else if( scrollRatio == 1 )
        {//Scrolling note: Last Frame (DependencyProp frame 1)
          info.Translation.OffsetX = info.TranslationAnimTarget.X;
          info.Translation.OffsetY = info.TranslationAnimTarget.Y;
          info.Translation.OffsetZ = info.TranslationAnimTarget.Z;

          info.RotationX.Angle = info.RotationXAnimTarget;
          info.RotationY.Angle = info.RotationYAnimTarget;
        }
        else
        {//Scrolling note: Frames 0.1 through 0.9
          Vector3D interpolatedValues = ( info.TranslationAnimTarget - info.TranslationAnimStart );
          double interpolatedRotationX = ( info.RotationXAnimTarget - info.RotationXAnimStart );
          double interpolatedRotationY = ( info.RotationYAnimTarget - info.RotationYAnimStart );

          info.Translation.OffsetX = ( interpolatedValues.X * scrollRatio ) + info.TranslationAnimStart.X;
          info.Translation.OffsetY = ( interpolatedValues.Y * scrollRatio ) + info.TranslationAnimStart.Y;
          info.Translation.OffsetZ = ( interpolatedValues.Z * scrollRatio ) + info.TranslationAnimStart.Z;

          info.RotationX.Angle = ( interpolatedRotationX * scrollRatio ) + info.RotationXAnimStart;
          info.RotationY.Angle = ( interpolatedRotationY * scrollRatio ) + info.RotationYAnimStart;
        }
      }
    }

    /// <summary>
    /// With the defaults (XOffset 0.75, XSpacing 0.2, ZOffset -1, ZSpacing 0, YAngle 75), visible
    /// index -3 gives X = -0.75 + (-2)(0.2) = -1.15, Z = -1 and Y angle 75. Index 2 gives X = 0.75
    /// + 0.2 = 0.95, Z = -1 and Y angle -75. Index 0 stays at the origin with the centre-card
    /// angles, and Y is always 0.
    /// </summary>
    private void CalculateTargetLocation( int visibleIndex, out Point3D location, out double angleX, out double angleY )
    {
      location = new Point3D();

      if( visibleIndex < 0 )
      {
        location.X = -this.SideCardsXOffset + ( visibleIndex + 1 ) * this.SideCardsXSpacing;
        location.Z = this.SideCardsZOffset + ( visibleIndex + 1 ) * this.SideCardsZSpacing;

        angleX = this.SideCardsXAngle;
        angleY = this.SideCardsYAngle;
      }
      else if( visibleIndex > 0 )
      {
        location.X = this.SideCardsXOffset + ( visibleIndex - 1 ) * this.SideCardsXSpacing;
        location.Z = this.SideCardsZOffset - ( visibleIndex - 1 ) * this.SideCardsZSpacing;

        angleX = this.SideCardsXAngle;
        angleY = -this.SideCardsYAngle;
      }
      else
      {
        angleX = this.CenterCardXAngle;
        angleY = this.CenterCardYAngle;
      }
    }

    private void HandleFlipCenterCardCanExecute( object sender, CanExecuteRoutedEventArgs e )
    {
      // Checks only that cards exist, not that the centre card is realized; the Execute handler
      // checks that.
      e.CanExecute = this.IsCardFlippingEnabled && ( m_visual3DInfos.Count > 0 );
    }

    private void HandleFlipCenterCardExecute( object sender, ExecutedRoutedEventArgs e )
    {
      // Ignored while a flip is already running.
      if( m_isFlipping )
        return;

      if( m_visual3DInfos.Count <= m_firstVisibleIndex )
      {
        return;
      }

      Visual3DInfo info = m_visual3DInfos[ m_firstVisibleIndex ];
      UIElement element = info.Container;

      if( element == null )
      {
        return;
      }

      AxisAngleRotation3D flipRotation3D = info.FlipRotation;

      // The flip runs in two halves. anim1 turns the card from 0° to ±90° with acceleration,
      // leaving it edge-on. Its Completed handler toggles the flag, swaps the surface and starts
      // anim2 from the opposite edge back to 0°. Unflipped example: anim1 goes to 90 and anim2
      // runs from -90 to 0, so the turn keeps one direction. anim2.From is computed now, before
      // the flag changes.
      DoubleAnimation anim1 = new DoubleAnimation();
      DoubleAnimation anim2 = new DoubleAnimation();

      anim1.Duration = TimeSpan.FromMilliseconds( 500 );
      anim1.To = m_isCenterCardFlipped ? -90 : 90;
      anim1.AccelerationRatio = 1.0;
      anim1.Completed += ( _sender, _e ) =>
        {
          m_isCenterCardFlipped = !m_isCenterCardFlipped;

          // A flipped card drops its bitmap caches and an unflipped one gets fresh ones. The
          // surface swap that follows happens while the card is edge-on.
          if( m_isCenterCardFlipped )
          {
            info.Container.CacheMode = null;
            info.Visual3D.CacheMode = null;
          }
          else
          {
            info.Container.CacheMode = CardflowItemsHost.CreateConfiguredBitmapCache();
            info.Visual3D.CacheMode = CardflowItemsHost.CreateConfiguredBitmapCache();
          }
          this.SetSurfaceConfigurationAccordingToVisibleIndex( element, 0 );
          flipRotation3D.BeginAnimation( AxisAngleRotation3D.AngleProperty, anim2 );
        };

      anim2.Duration = TimeSpan.FromMilliseconds( 500 );
      anim2.From = m_isCenterCardFlipped ? 90 : -90;
      anim2.To = 0;
      anim2.DecelerationRatio = 1.0;
      // FillBehavior.Stop releases the flip angle when anim2 ends, so it falls back to its base
      // value of 0 for later scrolls.
      anim2.FillBehavior = FillBehavior.Stop;
      anim2.Completed += ( _sender, _e ) =>
        {
          m_isFlipping = false;
        };

      m_isFlipping = true;
      flipRotation3D.BeginAnimation( AxisAngleRotation3D.AngleProperty, anim1 );
    }

    /// <summary>
    /// Sets the surface configuration of a container according to its visible index.
    /// The surface configuration is set through MultiSurfaceViewBase.CoercedSurfaceConfigurationProperty.
    /// You must display the SurfaceConfiguration you're coercing by overriding CardflowView3D.SurfaceStyleNameSelector,
    /// which receives the coerced surface configuration as input.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="visibleIndex"></param>
    private void SetSurfaceConfigurationAccordingToVisibleIndex( UIElement element, int visibleIndex )
    {
      if( element == null )
      {
        return;
      }

      // A null result from GetSurfaceConfiguration is passed on as is and clears the coerced
      // configuration.
      SurfaceConfiguration surfaceConfiguration = null;

      if( visibleIndex < 0 )
      {
        surfaceConfiguration = GetSurfaceConfiguration( element, CardflowView3DSurfaces.Left );
      }
      else if( visibleIndex > 0 )
      {
        surfaceConfiguration = GetSurfaceConfiguration( element, CardflowView3DSurfaces.Right );
      }
      else if( m_isCenterCardFlipped )
      {
        surfaceConfiguration = GetSurfaceConfiguration( element, CardflowView3DSurfaces.Back );

        // This is optional, but provides a better user experience if it exists since the area
        // that the user would click to flip back to the center card is much larger. 
        if( surfaceConfiguration == null )
        {
          surfaceConfiguration = GetSurfaceConfiguration( element, CardflowView3DSurfaces.Center );
        }
      }
      else
      {
        // Notice that there should always be a surface configuration available for the center card.
        surfaceConfiguration = GetSurfaceConfiguration( element, CardflowView3DSurfaces.Center );
      }

      MultiSurfaceViewBase.SetCoercedSurfaceConfiguration( element, surfaceConfiguration );
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Moves the centre only if the grid accepts the index as its current one. A scroll-info
    /// refresh is queued at ContextIdle, and the flip flag is cleared, before that attempt is made.
    /// On success, the scroll animation and realization restart from the new centre.
    /// </summary>
    private void SetFirstVisibleIndex( int firstVisibleIndex )
    {
      if( m_firstVisibleIndex != firstVisibleIndex )
      {
        base.Dispatcher.BeginInvoke(
          DispatcherPriority.ContextIdle,
          new Action( this.InvalidateScrollInfo ) );

        m_isCenterCardFlipped = false;
        bool couldSetCurrentIndex = this.UpdateParentDataGridControlCurrentItem( firstVisibleIndex );
        if( couldSetCurrentIndex )
        {
          m_firstVisibleIndex = firstVisibleIndex;
          this.ActivateScrollingAnimations();
        }
      }
    }

    /// <summary>
    /// Sets the grid's current index with m_updatingFirstVisibleIndex raised, so the CurrentItem
    /// change this causes is ignored by OnParentDataGridControlPropertyChanged instead of scrolling
    /// a second time. Only DataGridException is caught, and it means failure; the finally block
    /// always lowers the flag.
    /// </summary>
    private bool UpdateParentDataGridControlCurrentItem( int firstVisibleIndex )
    {
      m_updatingFirstVisibleIndex = true;

      bool success = false;

      try
      {
        base.CustomItemContainerGenerator.SetCurrentIndex( firstVisibleIndex );

        success = true;
      }
      catch( DataGridException )
      {
        // Unfortunately, we can't check if the currentIndex can be set or not
        // when we change the first visible index.
        // When the ItemsSource is invalid (i.e : when using XmlItemsSource with a wrong XPath)
        // we can still change the first visible index, but we can't change the current item.
        // So we simply ignore the exception in this case.
        // In all other cases, an error occurs when we set the current index.
      }
      finally
      {
        m_updatingFirstVisibleIndex = false;
      }

      return success;
    }

    /// <summary>
    /// Reacts only to CurrentItem. UpdateCurrentItem is queued at Normal priority, so the index is
    /// read after the current handler has returned.
    /// </summary>
    private void OnParentDataGridControlPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if( m_updatingFirstVisibleIndex )
        return;

      DataGridContext dataGridContext = DataGridControl.GetDataGridContext( this );
      if( dataGridContext == null )
        return;

      DataGridControl dataGridControl = dataGridContext.DataGridControl;
      if( dataGridControl == null )
        return;

      if( e.PropertyName == "CurrentItem" )
      {
        base.Dispatcher.BeginInvoke(
          DispatcherPriority.Normal,
          new Action( this.UpdateCurrentItem ) );
      }
    }

    private void UpdateCurrentItem()
    {
      // -1 means there is no current item, and the centre stays where it is.
      int currentIndex = base.CustomItemContainerGenerator.GetCurrentIndex();
      if( currentIndex != -1 )
      {
        this.SetFirstVisibleIndex( currentIndex );
      }
    }

    /// <summary>
    /// Asks the grid view's theme for a configuration whose Surfaces flags contain every requested
    /// bit; for example, one marked Left | Right matches a request for Right. Views without a
    /// MultiSurfaceTheme use a single ElementalBlackTheme, created lazily and shared by all hosts.
    /// Returns null when there is no grid, no multi-surface view or no match.
    /// </summary>
    private static SurfaceConfiguration GetSurfaceConfiguration( DependencyObject element, CardflowView3DSurfaces cardFlowView3DSurfaces )
    {
      SurfaceConfiguration surfaceConfiguration = null;

      DataGridContext dataGridContext = DataGridControl.GetDataGridContext( element );
      DataGridControl dataGridControl = ( dataGridContext != null ) ? dataGridContext.DataGridControl : null;

      if( dataGridControl != null )
      {
        MultiSurfaceViewBase multiSurfaceView = dataGridControl.View as MultiSurfaceViewBase;

        if( multiSurfaceView != null )
        {
          MultiSurfaceTheme multiSurfaceTheme = multiSurfaceView.Theme as MultiSurfaceTheme;

          if( multiSurfaceTheme == null )
          {
            if( CardflowItemsHost.DefaultTheme == null )
            {
              CardflowItemsHost.DefaultTheme = new ElementalBlackTheme();
            }

            multiSurfaceTheme = CardflowItemsHost.DefaultTheme;
          }

          if( multiSurfaceTheme != null )
          {
            surfaceConfiguration = multiSurfaceTheme.GetSurfaceConfiguration( ( surfaceConfigurationParam ) =>
            {
              return ( ( CardflowView3D.GetSurfaces( surfaceConfigurationParam ) & cardFlowView3DSurfaces ) == cardFlowView3DSurfaces );
            } );
          }
        }
      }

      return surfaceConfiguration;
    }

    /// <summary>
    /// Gets the top-level container fitting the requirement based on whatever is visible
    /// and whatever the screen cannot display (relatively).
    /// </summary>
    /// <param name="container"></param>
    /// <returns></returns>
    private DependencyObject GetTopLevelContainerHelper( DependencyObject container )
    {
      // From outside to inside
      foreach( UIElement visibleContainer in m_visibleContainers )
      {
        // Returns the on-screen container that is an ancestor of the given object, or null when
        // there is none.
        if( visibleContainer.IsAncestorOf( container ) )
        {
          return visibleContainer;
        }
      }

      return null;
    }

    #endregion

    #region Help methods

    /// <summary>
    /// Builds the reflection brush over a live container, with no tiling, so the visual is drawn
    /// once across the reflection plane.
    /// </summary>
    internal static VisualBrush GetOptimizedVisualBrush( Visual visual )
    {
      VisualBrush visualBrush = new VisualBrush( visual );
      visualBrush.TileMode = TileMode.None;

      // Optimization when reflections are enabled
      RenderOptions.SetCachingHint( visualBrush, CachingHint.Cache );

      // Never update if changes are between 0.5 and 2.0, since we always generate
      // bitmap image of the size of 500x500.
      RenderOptions.SetCacheInvalidationThresholdMinimum( visualBrush, InvalidationThresholdMinValue );
      RenderOptions.SetCacheInvalidationThresholdMaximum( visualBrush, InvalidationThresholdMaxValue );

      return visualBrush;
    }

    /// <summary>
    /// Returns a new cache on every call, so no two elements share one. RenderAtScale 1.75
    /// rasterizes at 1.75 times the size, so a 300-pixel card becomes a 525-pixel bitmap.
    /// </summary>
    private static System.Windows.Media.BitmapCache CreateConfiguredBitmapCache()
    {
      return new BitmapCache()
        {
          RenderAtScale = 1.75,
          EnableClearType = true
        };
    }

    #endregion

    #region IScrollInfo members

    /// <summary>
    /// Line and page moves are counted in cards. The vertical and horizontal variants both move the
    /// centre, with down and right going forward.
    /// </summary>
    void IScrollInfo.LineDown()
    {
      this.ScrollByOffset( 1 );
    }

    void IScrollInfo.LineUp()
    {
      this.ScrollByOffset( -1 );
    }

    void IScrollInfo.LineLeft()
    {
      this.ScrollByOffset( -1 );
    }

    void IScrollInfo.LineRight()
    {
      this.ScrollByOffset( 1 );
    }

    void IScrollInfo.PageDown()
    {
      // Pages by SideCardsCount but by at least one, so a count of 0 still moves one card.
      this.ScrollByOffset( Math.Max( this.SideCardsCount, 1 ) );
    }

    void IScrollInfo.PageUp()
    {
      this.ScrollByOffset( Math.Min( -this.SideCardsCount, -1 ) );
    }

    void IScrollInfo.PageLeft()
    {
      this.ScrollByOffset( Math.Min( -this.SideCardsCount, -1 ) );
    }

    void IScrollInfo.PageRight()
    {
      this.ScrollByOffset( Math.Max( this.SideCardsCount, 1 ) );
    }

    void IScrollInfo.MouseWheelDown()
    {
      // Uses the system wheel-scroll-lines setting as a card count; with 3 lines, one wheel notch
      // moves three cards.
      this.ScrollByOffset( SystemParameters.WheelScrollLines );
    }

    void IScrollInfo.MouseWheelUp()
    {
      this.ScrollByOffset( -SystemParameters.WheelScrollLines );
    }

    void IScrollInfo.MouseWheelLeft()
    {
      this.ScrollByOffset( -SystemParameters.WheelScrollLines );
    }

    void IScrollInfo.MouseWheelRight()
    {
      this.ScrollByOffset( SystemParameters.WheelScrollLines );
    }

    /// <summary>
    /// Moves the centre to the container that holds the visual and returns the rectangle unchanged.
    /// </summary>
    Rect IScrollInfo.MakeVisible( Visual visual, Rect rectangle )
    {
      ICustomItemContainerGenerator generator = this.CustomItemContainerGenerator;

      // Look if we have a container as a parent or as the visual itself.
      DependencyObject container = visual;
      // When the visual is not a UIElement, Contains receives null and returns false, so the
      // ancestor search runs instead.
      if( !m_visibleContainers.Contains( container as UIElement ) )
      {
        // Look for a parent
        container = this.GetTopLevelContainerHelper( container );
      }

      if( container != null )
      {
        int realizedItemIndex = generator.GetRealizedIndexForContainer( container );
        if( realizedItemIndex != -1 )
        {
          this.ScrollToIndex( realizedItemIndex );
        }
      }

      return rectangle;
    }

    /// <summary>
    /// Turns an absolute index into a relative move, so the clamping in ScrollByOffset applies.
    /// </summary>
    protected void ScrollToIndex( int index )
    {
      this.ScrollByOffset( index - m_firstVisibleIndex );
    }

    /// <summary>
    /// Clamps the new centre into the item range. With 10 items, centre 8 and offset +5, the result
    /// 13 becomes 9; an offset of -20 gives 0. Does nothing when there are no items.
    /// </summary>
    protected void ScrollByOffset( int offset )
    {
      int itemCount = base.CustomItemContainerGenerator.ItemCount;
      if( itemCount == 0 )
        return;

      int firstVisibleIndex = m_firstVisibleIndex + offset;

      if( firstVisibleIndex < 0 )
      {
        firstVisibleIndex = 0;
      }

      if( firstVisibleIndex >= itemCount )
      {
        firstVisibleIndex = ( itemCount - 1 );
      }

      this.SetFirstVisibleIndex( firstVisibleIndex );
    }

    System.Windows.Controls.ScrollViewer IScrollInfo.ScrollOwner
    {
      get
      {
        return m_scrollOwner;
      }
      set
      {
        m_scrollOwner = value;
      }
    }

    bool IScrollInfo.CanHorizontallyScroll
    {
      get
      {
        return m_canHorizontallyScroll;
      }
      set
      {
        m_canHorizontallyScroll = value;
      }
    }

    bool IScrollInfo.CanVerticallyScroll
    {
      get
      {
        return m_canVerticallyScroll;
      }
      set
      {
        m_canVerticallyScroll = value;
      }
    }

    /// <summary>
    /// Vertically the extent equals the viewport, so a scroll viewer finds nothing to scroll that
    /// way.
    /// </summary>
    double IScrollInfo.ViewportHeight
    {
      get
      {
        return base.ActualHeight;
      }
    }

    /// <summary>
    /// Horizontally each item is one unit: extent = item count, viewport = 1 and offset = centre
    /// index, so a scrollbar position maps straight to a card.
    /// </summary>
    double IScrollInfo.ViewportWidth
    {
      get
      {
        return 1;
      }
    }

    double IScrollInfo.ExtentHeight
    {
      get
      {
        return base.ActualHeight;
      }
    }

    double IScrollInfo.ExtentWidth
    {
      get
      {
        ICustomItemContainerGenerator generator = this.CustomItemContainerGenerator;
        return ( generator != null ) ? base.CustomItemContainerGenerator.ItemCount : 0;
      }
    }

    double IScrollInfo.HorizontalOffset
    {
      get
      {
        return m_firstVisibleIndex;
      }
    }

    void IScrollInfo.SetHorizontalOffset( double offset )
    {
      if( double.IsNegativeInfinity( offset ) )
      {
        offset = 0;
      }
      else if( double.IsPositiveInfinity( offset ) )
      {
        // Infinities map to the first and last item. Finite values go through Convert.ToInt32,
        // which rounds halves to even, so 2.5 selects item 2 and 3.5 selects item 4.
        offset = ( base.CustomItemContainerGenerator.ItemCount - 1 );
      }

      this.ScrollToIndex( Convert.ToInt32( offset ) );
    }

    double IScrollInfo.VerticalOffset
    {
      get
      {
        return m_verticalOffset;
      }
    }

    /// <summary>
    /// Stored only so that VerticalOffset returns it; no card moves.
    /// </summary>
    void IScrollInfo.SetVerticalOffset( double offset )
    {
      m_verticalOffset = offset;
    }

    protected void InvalidateScrollInfo()
    {
      if( m_scrollOwner != null )
        m_scrollOwner.InvalidateScrollInfo();
    }
    #endregion IScrollInfo members

    #region Hidden method

    /// <summary>
    /// Does nothing until both a generator and a parent grid exist; otherwise it centres the given
    /// index.
    /// </summary>
    protected override void BringIntoViewCore( int index )
    {
      if( ( this.CustomItemContainerGenerator == null ) || ( this.ParentDataGridControl == null ) )
        return;

      this.ScrollToIndex( index );
    }

    #endregion

    #region IWeakEventListener Members

    bool IWeakEventListener.ReceiveWeakEvent( Type managerType, object sender, EventArgs e )
    {
      // Handles only the display-settings manager's events; returning false for any other manager
      // marks the event as not handled.
      if( managerType == typeof( DisplaySettingsChangedEventManager ) )
      {
        this.SystemEvents_DisplaySettingsChanged( sender, e );
        return true;
      }

      return false;
    }

    /// <summary>
    /// A display change rebuilds the 3D scene from scratch. The old viewport and every card are
    /// discarded, and the next measure pass recreates cards for all items.
    /// </summary>
    private void SystemEvents_DisplaySettingsChanged( object sender, EventArgs e )
    {
      this.UnloadViewport3D();
      this.LoadViewport3D();

      base.InvalidateMeasure();
    }

    #endregion

    /// <summary>
    /// Relays the static SystemEvents.DisplaySettingsChanged event to listeners added through
    /// AddListener. One shared instance is registered in the static constructor.
    /// </summary>
    private class DisplaySettingsChangedEventManager : WeakStaticEventManager
    {
      #region Static Fields

      // Singleton instance
      private static DisplaySettingsChangedEventManager Instance;

      #endregion

      #region Constructors

      static DisplaySettingsChangedEventManager()
      {
        if( Instance == null )
        {
          Instance = new DisplaySettingsChangedEventManager();

          WeakStaticEventManager.SetCurrentManager( typeof( DisplaySettingsChangedEventManager ), Instance );
        }
      }

      private DisplaySettingsChangedEventManager()
      {
      }

      #endregion

      #region Public methods

      public static void AddListener( IWeakEventListener listener )
      {
        Instance.AddListenerProtected( Instance, listener );
      }

      public static void RemoveListener( IWeakEventListener listener )
      {
        Instance.RemoveListenerProtected( Instance, listener );
      }

      #endregion

      #region Overriden methods

      protected override void StartListening()
      {
        // Hooks the static system event; StopListening removes the same handler.
        SystemEvents.DisplaySettingsChanged += this.OnDisplaySettingsChanged;
      }

      protected override void StopListening()
      {
        SystemEvents.DisplaySettingsChanged -= this.OnDisplaySettingsChanged;
      }

      #endregion

      #region OnDisplaySettingsChanged Method

      private void OnDisplaySettingsChanged( object sender, EventArgs e )
      {
        DeliverStaticEvent( sender, e );
      }

      #endregion
    }

    /// <summary>
    /// Is a DependencyObject only so a Storyboard can animate its ScrollRatioAnimatedValue. Every
    /// animated value is forwarded to the callback, so all cards are driven from one clock.
    /// </summary>
    private class ScrollStoryboardManager : DependencyObject
    {
      #region ScrollRatioAnimatedValue Dependency Property

      public double ScrollRatioAnimatedValue
      {
        get
        {
          return (double)GetValue( ScrollRatioAnimatedValueProperty );
        }
        set
        {
          SetValue( ScrollRatioAnimatedValueProperty, value );
        }
      }

      public static readonly DependencyProperty ScrollRatioAnimatedValueProperty =
          DependencyProperty.Register( "ScrollRatioAnimatedValue", typeof( double ), typeof( ScrollStoryboardManager ), new PropertyMetadata( 0.0, new PropertyChangedCallback( OnScrollRatioAnimatedValueChanged ) ) );

      /// <summary>
      /// Runs on every value change, whether it comes from the animation or from any other set.
      /// </summary>
      private static void OnScrollRatioAnimatedValueChanged( object sender, DependencyPropertyChangedEventArgs e )
      {
        ( (ScrollStoryboardManager)sender ).m_scrollRatioChangedCallback( (double)( e.NewValue ) );
      }

      #endregion

      public ScrollStoryboardManager( Action<double> scrollRatioChangedCallback )
      {
        if( scrollRatioChangedCallback == null )
          throw new ArgumentNullException( "scrollRatioChangedCallback" );

        m_scrollRatioChangedCallback = scrollRatioChangedCallback;
        this.CreateStoryboard();
      }


      /// <summary>
      /// Builds a single animation from 0 to 1 over 700 ms with a cubic ease-out. Halfway through
      /// the time the ratio is 1 − 0.5³ = 0.875, so cards cover most of the distance early and then
      /// settle. Calling it a second time throws.
      /// </summary>
      private void CreateStoryboard()
      {
        if( m_storyboard != null )
          throw new InvalidOperationException();

        m_storyboard = new Storyboard();
        m_scrollRatioAnimation = new DoubleAnimation();

        m_scrollRatioAnimation.From = 0;
        m_scrollRatioAnimation.To = 1;
        m_scrollRatioAnimation.Duration = CardflowItemsHost.AnimationDuration;
        m_scrollRatioAnimation.EasingFunction = CardflowItemsHost.AnimationEasingFunction;

        Storyboard.SetTarget( m_scrollRatioAnimation, this );
        Storyboard.SetTargetProperty( m_scrollRatioAnimation, new PropertyPath( CardflowItemsHost.ScrollStoryboardManager.ScrollRatioAnimatedValueProperty ) );
        m_storyboard.Children.Add( m_scrollRatioAnimation );       
      }
      public void Restart()
      {
        // Stop drops the ratio back to its base value 0, so Begin starts over.
        // ActivateScrollingAnimations records the start poses before this call, so the reset to 0
        // puts cards where they already are.
        this.Stop();
        this.Begin();
      }

     public void Stop()
      {
        m_storyboard.Stop();
      }

     private void Begin()
      {
        m_storyboard.Begin();
      }

      private Storyboard m_storyboard;
      private DoubleAnimation m_scrollRatioAnimation;
      private Action<double> m_scrollRatioChangedCallback;
    }

    #region Private Fields

    /// <summary>
    /// The grid subscribed to in Loaded; null while unloaded.
    /// </summary>
    private Xceed.Wpf.DataGrid.DataGridControl m_listenedDataGridControl;
    private bool m_canHorizontallyScroll;
    private bool m_canVerticallyScroll;
    private double m_verticalOffset;

    private ScrollViewer m_scrollOwner;

    //Scrolling note: Local scroll transition manager.
    private ScrollStoryboardManager m_scrollStoryboardManager;

    //Scrolling note: Moved below mutable state from the property fields.
    private double m_sideCardsZSpacingCache;
    private double m_sideCardsXAngleCache;
    private double m_centerCardXAngleCache;
    private double m_centerCardYAngleCache;
    private double m_cameraXOffsetCache;
    private double m_cameraYOffsetCache;
    private double m_cameraZOffsetCache;
    private bool m_cameraLooksAtOriginOnXCache = false;
    private bool m_cameraLooksAtOriginOnYCache = false;
    private double m_cameraRevolutionXAngleCache;
    private double m_cameraRevolutionYAngleCache;

    /// <summary>
    /// The camera and its transforms survive viewport rebuilds; LoadViewport3D wraps the same
    /// objects again.
    /// </summary>
    private PerspectiveCamera m_camera = new PerspectiveCamera();
    private AxisAngleRotation3D m_cameraRevolutionX = new AxisAngleRotation3D( new Vector3D( 0, 1, 0 ), 0 );
    private AxisAngleRotation3D m_cameraRevolutionY = new AxisAngleRotation3D( new Vector3D( 1, 0, 0 ), 0 );
    private TranslateTransform3D m_cameraTranslation = new TranslateTransform3D();
    private Viewport3D m_viewport3D;
    /// <summary>
    /// One entry per item, in item order; a card's visible index is its list position minus
    /// m_firstVisibleIndex.
    /// </summary>
    private List<CardflowItemsHost.Visual3DInfo> m_visual3DInfos = new List<Visual3DInfo>( 128 );
    private HashSet<UIElement> m_visibleContainers = new HashSet<UIElement>(); // Containers on-screen, in-relation to the current first visible index
    /// <summary>
    /// The centre index seen by the last GenerateContainers pass; -1 forces the on-screen set to be
    /// rebuilt.
    /// </summary>
    private int m_lastFirstVisibleIndex = -1;
    /// <summary>
    /// The index of the centre card, which is also the horizontal scroll offset.
    /// </summary>
    private int m_firstVisibleIndex;
    /// <summary>
    /// The square card size set by CalculateContainerSize.
    /// </summary>
    private Size m_containerSize;
    /// <summary>
    /// True from the start of a flip until anim2 completes.
    /// </summary>
    private bool m_isFlipping;
    /// <summary>
    /// Cleared on every centre move; it makes the centre card use Back instead of Center.
    /// </summary>
    private bool m_isCenterCardFlipped;
    /// <summary>
    /// Raised only while this panel is setting the grid's current index.
    /// </summary>
    private bool m_updatingFirstVisibleIndex;
    private DispatcherTimer m_generatorTimer;
    #endregion Private Fields

    #region Local classes

    /// <summary>
    /// Holds the state of one item's card: the 3D plane, its reflection, the transform objects they
    /// share, the realized container if any, and the start and target pose for the current scroll
    /// animation.
    /// </summary>
    private class Visual3DInfo : IDisposable
    {
      public Visual3DInfo( CardflowItemsHost owner, Viewport2DVisual3D visual3D, ModelVisual3D reflectionVisual3D )
      {
        if( visual3D == null )
          throw new ArgumentNullException( "visual3D" );

        if( reflectionVisual3D == null )
          throw new ArgumentNullException( "reflectionVisual3D" );

        m_owner = owner;
        m_visual3D = visual3D;
        m_reflectionVisual3D = reflectionVisual3D;

        m_translation = new TranslateTransform3D();
        m_rotationX = new AxisAngleRotation3D();
        m_rotationY = new AxisAngleRotation3D();
        m_reflectionRotationX = new AxisAngleRotation3D();
        m_flipRotation = new AxisAngleRotation3D();
      }

      #region IDisposable Members

      public void Dispose()
      {
        GC.SuppressFinalize( this );
        m_isDisposed = true;
      }

      #endregion

      #region FlipRotation

      public AxisAngleRotation3D FlipRotation
      {
        get
        {
          return m_flipRotation;
        }
      }

      #endregion

      #region ReflectionVisual3D

      public ModelVisual3D ReflectionVisual3D
      {
        get
        {
          return m_reflectionVisual3D;
        }
      }

      #endregion ReflectionVisual3D

      #region ReflectionRotationX Property

      public AxisAngleRotation3D ReflectionRotationX
      {
        get
        {
          return m_reflectionRotationX; ;
        }
      }

      #endregion ReflectionRotationX Property

      #region Container Property

      public UIElement Container
      {
        get
        {
          return m_container;
        }
        // Assigning a container applies the stored reflection brush again; clearing it leaves the
        // reflection model as it was.
        set
        {
          m_container = value;
          if( m_container != null && m_brush != null )
          {
            this.SetBrush( m_brush );
          }
        }
      }

      #endregion Container Property

      #region Brush Arranged Property

      /// <summary>
      /// Ignores the same brush instance. While no container is assigned, the brush is only stored,
      /// and it takes effect when a container is next assigned.
      /// </summary>
      public void UpdateReflectionBrush( Brush brush )
      {
        if( Object.ReferenceEquals( m_brush, brush ) )
          return;

        if( m_container != null )
        {
          this.SetBrush( brush );
        }

        m_brush = brush;
      }

      /// <summary>
      /// Builds a new frozen material and model on each call instead of changing the old ones.
      /// </summary>
      private void SetBrush( Brush brush )
      {
        DiffuseMaterial diffuseMaterial = new DiffuseMaterial( brush );
        diffuseMaterial.Freeze();
        m_reflectionVisual3D.Content = new GeometryModel3D( Geometries.ReflectionPlane, diffuseMaterial );
      }

      #endregion

      #region RotationX Property

      public AxisAngleRotation3D RotationX
      {
        get
        {
          return m_rotationX;
        }
      }

      #endregion RotationX Property

      #region RotationY Property

      public AxisAngleRotation3D RotationY
      {
        get
        {
          return m_rotationY;
        }
      }

      #endregion RotationY Property

      #region Translation Property

      public TranslateTransform3D Translation
      {
        get
        {
          return m_translation;
        }
      }

      #endregion Translation Property

      #region Visual3D Property

      public Viewport2DVisual3D Visual3D
      {
        get
        {
          return m_visual3D;
        }
      }

      #endregion Visual3D Property

      #region Vector3D Methods

      /// <summary>
      /// Start values are read from the live transforms, including values part-way through an
      /// earlier scroll; the targets come from CalculateTargetLocation.
      /// </summary>
      public void InitializeAnimationParameters( Point3D target, double xAngle, double yAngle )
      {
        // Value is the transform's matrix, and its offsets equal the translation.
        m_translationStart = new Vector3D( m_translation.Value.OffsetX, m_translation.Value.OffsetY, m_translation.Value.OffsetZ );
        m_translationTarget = new Vector3D( target.X, target.Y, target.Z );

        m_rotationXAngleStart = m_rotationX.Angle;
        m_rotationXAngleTarget = xAngle;

        m_rotationYAngleStart = m_rotationY.Angle;
        m_rotationYAngleTarget = yAngle;
      }

      public Vector3D TranslationAnimStart
      {
        get { return m_translationStart; }
      }

      public Vector3D TranslationAnimTarget
      {
        get { return m_translationTarget; }
      }

      public double RotationXAnimStart
      {
        get { return m_rotationXAngleStart; }
      }

      public double RotationXAnimTarget
      {
        get { return m_rotationXAngleTarget; }
      }

      public double RotationYAnimStart
      {
        get { return m_rotationYAngleStart; }
      }

      public double RotationYAnimTarget
      {
        get { return m_rotationYAngleTarget; }
      }

      public void ClearReflection( bool finalValue )
      {
        double finalValueAsDouble = Convert.ToDouble( finalValue );
        m_translationStart = new Vector3D( 0, 0, 0 );
        m_translationTarget = new Vector3D( 0, 0, 0 );
        m_rotationXAngleStart = 0;
        m_rotationXAngleTarget = 0;
        m_rotationYAngleStart = 0;
        m_rotationYAngleTarget = 180 * finalValueAsDouble;
      }
      #endregion

      #region Private Fields
      private CardflowItemsHost m_owner; // Not used at this point, but might be useful in the future.

      private TranslateTransform3D m_translation;

      private AxisAngleRotation3D m_rotationX;
      private AxisAngleRotation3D m_rotationY;
      private AxisAngleRotation3D m_reflectionRotationX;
      private AxisAngleRotation3D m_flipRotation;

      private Viewport2DVisual3D m_visual3D;
      private UIElement m_container;

      private ModelVisual3D m_reflectionVisual3D;

      private Brush m_brush;
    
      private Vector3D m_translationStart;
      private Vector3D m_translationTarget;

      private double m_rotationXAngleStart;
      private double m_rotationXAngleTarget;

      private double m_rotationYAngleStart;
      private double m_rotationYAngleTarget;

      //Scrolling note: might be needed in the future
      private bool m_isDisposed = false;
      #endregion Private Fields
    }
    #endregion

    #region Scroll Transition Parameters

    //Scrolling note:  Minted constants for the scroll transition animation and timing

    #region Timing Parameters

    internal readonly static Duration AnimationDuration = new Duration( TimeSpan.FromMilliseconds( 700 ) );
    /// <summary>
    /// The delay after a scroll before the first realization tick.
    /// </summary>
    private readonly static TimeSpan AfterScrollChangedInterval = TimeSpan.FromMilliseconds( 250 );
    /// <summary>
    /// The interval between later ticks while realization or cleanup still has work.
    /// </summary>
    private readonly static TimeSpan GeneratorAndClenupInterval = TimeSpan.FromMilliseconds( 50 );
    /// <summary>
    /// A cubic ease-out, used only by the scroll-ratio storyboard.
    /// </summary>
    internal readonly static IEasingFunction AnimationEasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3.0 };
    internal const double AnimationAccelerationRatio = 0d;
    /// <summary>
    /// With acceleration 0 and deceleration 1, the camera animations slow down across their whole
    /// duration.
    /// </summary>
    internal const double AnimationDecelerationRatio = 1d;
    internal readonly static Duration OpacityAnimationDuration = new Duration( TimeSpan.FromMilliseconds( 100 ) );

    #endregion

    #region Bitmap Caching

    /// <summary>
    /// The side length of the Border rasterized for the empty surface.
    /// </summary>
    private const double EmptySurfaceBitmapCacheSize = 500d;
    /// <summary>
    /// Scale bounds for reflection cache invalidation, used by GetOptimizedVisualBrush.
    /// </summary>
    private const double InvalidationThresholdMinValue = 0.5;
    private const double InvalidationThresholdMaxValue = 2d;

    #endregion

    #endregion

    #region DefaultTheme Static Attached Property

    /// <summary>
    /// Created lazily by GetSurfaceConfiguration and shared by every host in the application
    /// domain.
    /// </summary>
    private static MultiSurfaceTheme DefaultTheme = null;

    #endregion
  }

}
