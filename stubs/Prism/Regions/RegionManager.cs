// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions), written for this project from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>The regions of a region manager, by name.</summary>
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void AddToRegion(string regionName, object view);
    }

    /// <summary>
    /// Holds regions by name. Its attached properties mark an element as the host of a region
    /// (RegionName: the region is created through DelayedRegionCreationBehavior and added to the
    /// manager set on the element or its nearest ancestor through the RegionManager property), and
    /// keep the region an element hosts (GetObservableRegion) and a context given to a host.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        public static readonly DependencyProperty RegionContextProperty =
            DependencyProperty.RegisterAttached("RegionContext", typeof(object), typeof(RegionManager), null);

        private static readonly DependencyProperty ObservableRegionProperty =
            DependencyProperty.RegisterAttached("ObservableRegion", typeof(ObservableObject<IRegion>), typeof(RegionManager), null);

        public RegionManager()
        {
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; private set; }

        public void AddToRegion(string regionName, object view)
        {
            Regions[regionName].Add(view);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static void SetRegionContext(DependencyObject target, object value)
        {
            target.SetValue(RegionContextProperty, value);
        }

        /// <summary>The holder of the region that the element hosts; its Value stays null until a region is made.</summary>
        public static ObservableObject<IRegion> GetObservableRegion(DependencyObject view)
        {
            var holder = (ObservableObject<IRegion>)view.GetValue(ObservableRegionProperty);
            if (holder == null)
            {
                holder = new ObservableObject<IRegion>();
                view.SetValue(ObservableRegionProperty, holder);
            }
            return holder;
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
                return;
            var behavior = ServiceLocator.Current.GetInstance<DelayedRegionCreationBehavior>();
            behavior.TargetElement = element;
            behavior.Attach();
        }

        private class RegionCollection : IRegionCollection
        {
            private readonly List<IRegion> regions = new List<IRegion>();
            private readonly IRegionManager owner;

            public RegionCollection(IRegionManager owner)
            {
                this.owner = owner;
            }

            public IRegion this[string regionName]
            {
                get
                {
                    IRegion region = Find(regionName);
                    if (region == null)
                        throw new KeyNotFoundException("The region manager does not hold the region " + regionName + ".");
                    return region;
                }
            }

            public void Add(IRegion region)
            {
                if (Find(region.Name) != null)
                    throw new ArgumentException("The region manager already holds a region named " + region.Name + ".");
                region.RegionManager = owner;
                regions.Add(region);
            }

            public bool Remove(string regionName)
            {
                IRegion region = Find(regionName);
                if (region == null)
                    return false;
                regions.Remove(region);
                region.RegionManager = null;
                return true;
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return Find(regionName) != null;
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return regions.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            private IRegion Find(string regionName)
            {
                return regions.FirstOrDefault(r => r.Name == regionName);
            }
        }
    }
}
