// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Handed to every region adapter. The regions of this stand-in take no extra behaviors (the
    /// host's region manager is found by DelayedRegionCreationBehavior), so it carries none.
    /// </summary>
    public interface IRegionBehaviorFactory
    {
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
    }

    /// <summary>Makes a control the host of a region.</summary>
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    /// <summary>
    /// Creates the region typical of the adapter (CreateRegion), names it, records it as the region
    /// the control hosts and lets the subclass tie the control to it (Adapt).
    /// </summary>
    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
        }

        public IRegion Initialize(object regionTarget, string regionName)
        {
            T target = (T)regionTarget;
            IRegion region = CreateRegion();
            region.Name = regionName;
            var element = regionTarget as DependencyObject;
            if (element != null)
                RegionManager.GetObservableRegion(element).Value = region;
            Adapt(region, target);
            return region;
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();
    }

    /// <summary>The adapter for each type of host control; a type without one uses its base type's.</summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            mappings[controlType] = adapter;
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            for (Type type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (mappings.TryGetValue(type, out adapter))
                    return adapter;
            }
            throw new KeyNotFoundException("No region adapter is registered for " + controlType + ".");
        }
    }
}
