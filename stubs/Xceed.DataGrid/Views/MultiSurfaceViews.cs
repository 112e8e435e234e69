// Stand-in for the Xceed DataGrid for WPF, written for this project: the base of the views and
// themes that show each item as a card with several surfaces (image, title, data), and the
// items host base such views lay their cards out with. This stand-in draws no 3D itself: a grid
// shows a CardflowView3D as a table unless its ItemsPanel is set to a card host.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Xceed.Wpf.DataGrid.Views.Surfaces;

namespace Xceed.Wpf.DataGrid.Views
{
    [Flags]
    public enum CardflowView3DSurfaces
    {
        None = 0,
        Left = 1,
        Right = 2,
        Center = 4,
        Back = 8
    }

    public enum ElementalTitleRegionPosition
    {
        Top,
        Bottom
    }

    /// <summary>The view a theme class is made for.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TargetViewAttribute : Attribute
    {
        public TargetViewAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; private set; }
    }

    /// <summary>A surface configuration a multi-surface theme supplies.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TargetSurfaceConfigurationAttribute : Attribute
    {
        public TargetSurfaceConfigurationAttribute(Type surfaceConfigurationType)
        {
            SurfaceConfigurationType = surfaceConfigurationType;
        }

        public Type SurfaceConfigurationType { get; private set; }
    }

    /// <summary>The name of the presenter in a card's template that a region configuration applies to.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class TargetRegionPresenterNameAttribute : Attribute
    {
        public TargetRegionPresenterNameAttribute(string presenterName)
        {
            PresenterName = presenterName;
        }

        public string PresenterName { get; private set; }
    }

    /// <summary>A view whose containers show one surface configuration at a time.</summary>
    public abstract class MultiSurfaceViewBase : ViewBase
    {
        public static readonly DependencyProperty CoercedSurfaceConfigurationProperty = DependencyProperty.RegisterAttached(
            "CoercedSurfaceConfiguration", typeof(SurfaceConfiguration), typeof(MultiSurfaceViewBase),
            new FrameworkPropertyMetadata(null, OnCoercedSurfaceConfigurationChanged));

        private static readonly DependencyPropertyKey SurfaceConfigurationContextPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
            "SurfaceConfigurationContext", typeof(SurfaceConfigurationContext), typeof(MultiSurfaceViewBase), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SurfaceConfigurationContextProperty = SurfaceConfigurationContextPropertyKey.DependencyProperty;

        public static SurfaceConfiguration GetCoercedSurfaceConfiguration(DependencyObject obj)
        {
            return (SurfaceConfiguration)obj.GetValue(CoercedSurfaceConfigurationProperty);
        }

        /// <summary>Makes the container show the given surface; null shows none.</summary>
        public static void SetCoercedSurfaceConfiguration(DependencyObject obj, SurfaceConfiguration value)
        {
            obj.SetValue(CoercedSurfaceConfigurationProperty, value);
        }

        public static SurfaceConfigurationContext GetSurfaceConfigurationContext(DependencyObject obj)
        {
            return (SurfaceConfigurationContext)obj.GetValue(SurfaceConfigurationContextProperty);
        }

        private static void OnCoercedSurfaceConfigurationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var old = GetSurfaceConfigurationContext(d);
            if (old != null && old.SurfaceConfiguration == e.NewValue)
                return;

            var configuration = e.NewValue as SurfaceConfiguration;
            d.SetValue(SurfaceConfigurationContextPropertyKey, configuration == null ? null : new SurfaceConfigurationContext(d, configuration));
        }
    }

    public class CardflowView3D : MultiSurfaceViewBase
    {
        public static readonly DependencyProperty SurfacesProperty = DependencyProperty.RegisterAttached(
            "Surfaces", typeof(CardflowView3DSurfaces), typeof(CardflowView3D), new FrameworkPropertyMetadata(CardflowView3DSurfaces.None));

        /// <summary>Turns the center card over; handled by the card host.</summary>
        public static readonly RoutedCommand FlipCenterCard = new RoutedCommand("FlipCenterCard", typeof(CardflowView3D));

        /// <summary>The card places (left, right, center, back) a surface configuration is shown on.</summary>
        public static CardflowView3DSurfaces GetSurfaces(DependencyObject obj)
        {
            return (CardflowView3DSurfaces)obj.GetValue(SurfacesProperty);
        }

        public static void SetSurfaces(DependencyObject obj, CardflowView3DSurfaces value)
        {
            obj.SetValue(SurfacesProperty, value);
        }
    }

    /// <summary>A theme that tells which surface configuration each card place shows.</summary>
    public abstract class MultiSurfaceTheme : Theme
    {
        private readonly ObservableCollection<SurfaceConfiguration> _defaultSurfaceConfigurations = new ObservableCollection<SurfaceConfiguration>();

        public ObservableCollection<SurfaceConfiguration> DefaultSurfaceConfigurations
        {
            get { return _defaultSurfaceConfigurations; }
        }

        /// <summary>The first of the theme's configurations that matches, or null.</summary>
        public SurfaceConfiguration GetSurfaceConfiguration(Predicate<SurfaceConfiguration> match)
        {
            if (match == null)
                throw new ArgumentNullException("match");
            return _defaultSurfaceConfigurations.FirstOrDefault(c => match(c));
        }
    }

    /// <summary>The plain card theme used when a card view has no theme of its own.</summary>
    [TargetView(typeof(CardflowView3D))]
    public class ElementalBlackTheme : MultiSurfaceTheme
    {
        public ElementalBlackTheme()
        {
            var image = new ImageSurfaceConfiguration();
            CardflowView3D.SetSurfaces(image, CardflowView3DSurfaces.Left | CardflowView3DSurfaces.Right);
            DefaultSurfaceConfigurations.Add(image);

            var imageAndTitle = new ImageAndTitleSurfaceConfiguration();
            CardflowView3D.SetSurfaces(imageAndTitle, CardflowView3DSurfaces.Center);
            DefaultSurfaceConfigurations.Add(imageAndTitle);

            var complete = new CompleteSurfaceConfiguration();
            CardflowView3D.SetSurfaces(complete, CardflowView3DSurfaces.Back);
            DefaultSurfaceConfigurations.Add(complete);
        }
    }
}

namespace Xceed.Wpf.DataGrid.Views.Surfaces
{
    /// <summary>How a region of a card (its image, title or data) is shown.</summary>
    public class RegionConfiguration : DependencyObject
    {
        public DataTemplate ContentTemplate { get; set; }

        public Style Style { get; set; }
    }

    /// <summary>Which regions a card surface shows.</summary>
    public abstract class SurfaceConfiguration : DependencyObject
    {
        protected SurfaceConfiguration(bool showsImage, bool showsTitle, bool showsData)
        {
            ShowsImage = showsImage;
            ShowsTitle = showsTitle;
            ShowsData = showsData;
        }

        public bool ShowsImage { get; private set; }

        public bool ShowsTitle { get; private set; }

        public bool ShowsData { get; private set; }
    }

    public class ImageSurfaceConfiguration : SurfaceConfiguration
    {
        public ImageSurfaceConfiguration() : base(true, false, false) { }
    }

    public class TitleSurfaceConfiguration : SurfaceConfiguration
    {
        public TitleSurfaceConfiguration() : base(false, true, false) { }
    }

    public class DataSurfaceConfiguration : SurfaceConfiguration
    {
        public DataSurfaceConfiguration() : base(false, false, true) { }
    }

    public class ImageAndTitleSurfaceConfiguration : SurfaceConfiguration
    {
        public ImageAndTitleSurfaceConfiguration() : base(true, true, false) { }
    }

    public class ImageAndDataSurfaceConfiguration : SurfaceConfiguration
    {
        public ImageAndDataSurfaceConfiguration() : base(true, false, true) { }
    }

    public class TitleAndDataSurfaceConfiguration : SurfaceConfiguration
    {
        public TitleAndDataSurfaceConfiguration() : base(false, true, true) { }
    }

    public class CompleteSurfaceConfiguration : SurfaceConfiguration
    {
        public CompleteSurfaceConfiguration() : base(true, true, true) { }
    }

    /// <summary>
    /// A container's current surface: while it lives, the container's regions that the surface
    /// does not show are collapsed; disposing it shows them all again.
    /// </summary>
    public sealed class SurfaceConfigurationContext : IDisposable
    {
        private static readonly string[] RegionNames = { "REGION_Image", "REGION_Title", "REGION_Data" };

        internal SurfaceConfigurationContext(DependencyObject container, SurfaceConfiguration surfaceConfiguration)
        {
            Container = container;
            SurfaceConfiguration = surfaceConfiguration;
            Apply(new[] { surfaceConfiguration.ShowsImage, surfaceConfiguration.ShowsTitle, surfaceConfiguration.ShowsData });
        }

        public DependencyObject Container { get; private set; }

        public SurfaceConfiguration SurfaceConfiguration { get; private set; }

        public void Dispose()
        {
            if (Container == null)
                return;
            Apply(new[] { true, true, true });
            Container = null;
        }

        private void Apply(bool[] shown)
        {
            var element = Container as FrameworkElement;
            if (element == null)
                return;
            for (int i = 0; i < RegionNames.Length; i++)
            {
                var control = element as Control;
                var region = (control != null && control.Template != null ? control.Template.FindName(RegionNames[i], control) as UIElement : null)
                             ?? element.FindName(RegionNames[i]) as UIElement;
                if (region != null)
                    region.Visibility = shown[i] ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
