using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Windows.DockManager;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Docking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Template;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WorkspaceManagerInfrastructure.Linking;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking
{
    /// <summary>
    /// Adapts a <see cref="XamDockManager"/> used as a Prism Region: each active view is shown in a
    /// <see cref="TNContentPane"/> placed in the dock manager's last split pane, and closing a pane
    /// removes its view from the region.
    /// </summary>
    public class XamDockManagerRegionAdapter : RegionAdapterBase<XamDockManager>
    {
        public XamDockManagerRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, XamDockManager regionTarget)
        {
            foreach (object existingView in region.ActiveViews)
            {
                AddViewToRegion(region, existingView, regionTarget);
            }

            region.ActiveViews.CollectionChanged += delegate(object s, NotifyCollectionChangedEventArgs args)
            {
                switch (args.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (object newItem in args.NewItems)
                        {
                            AddViewToRegion(region, newItem, regionTarget);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (object oldItem in args.OldItems)
                        {
                            RemoveViewFromRegion(oldItem, regionTarget);
                        }
                        break;
                }
            };
        }

        private void AddViewToRegion(IRegion region, object view, XamDockManager regionTarget)
        {
            UserControl viewAsControl = view as UserControl;
            if (viewAsControl == null) throw new Exception("This is not a View");

            TNContentPane pane = new TNContentPane();
            pane.Content = view;
            pane.CloseAction = PaneCloseAction.RemovePane;
            var viewMetaData = viewAsControl.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData != null && viewMetaData.View != null && viewMetaData.View.Model != null)
            {
                pane.Name = viewMetaData.ID;
                pane.SetBinding(HeaderedContentControl.HeaderProperty,
                    new Binding("DisplayName") { Source = viewMetaData.View.Model, Mode = BindingMode.OneWay });
            }
            // The header carries the linking handle; a handle dropped on the pane links its screen.
            pane.HeaderTemplate = (DataTemplate)new HeaderTemplates()["DockHeaderTemplate"];
            pane.AllowDrop = true;
            pane.Drop += DraggingData.LinkOnDrop;
            pane.Closed += (sender, e) =>
            {
                if (region.Views.Contains(view))
                    region.Remove(view);
            };

            SplitPane target = regionTarget.Panes.LastOrDefault();
            if (target == null)
            {
                target = new SplitPane();
                regionTarget.Panes.Add(target);
            }
            target.Panes.Add(pane);
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ViewAddedEvent>().Publish(new ViewEventArgs() { ViewMetaData = viewMetaData });
        }

        private void RemoveViewFromRegion(object view, XamDockManager regionTarget)
        {
            foreach (SplitPane splitPane in regionTarget.Panes.ToList())
            {
                if (RemovePaneOfView(splitPane.Panes, view))
                    break;
            }

            ViewMetaData viewMetaData = null;
            if (view is DependencyObject)
            {
                viewMetaData = (view as DependencyObject).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
                if (viewMetaData != null && viewMetaData.View != null && viewMetaData.View.Model != null)
                {
                    viewMetaData.View.Model.ViewClosing();
                }
            }
            if (viewMetaData != null)
            {
                InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ViewRemovedEvent>().Publish(new ViewEventArgs() { ViewMetaData = viewMetaData });
            }
        }

        /// <summary>
        /// Looks for the content pane holding the view among the given panes, and inside the split
        /// panes and tab groups the user may have moved it into, and takes it out.
        /// </summary>
        private static bool RemovePaneOfView(System.Collections.IList panes, object view)
        {
            foreach (object item in panes.Cast<object>().ToList())
            {
                TNContentPane pane = item as TNContentPane;
                if (pane != null && pane.Content == view)
                {
                    pane.Content = null;
                    panes.Remove(pane);
                    return true;
                }
                if (item is SplitPane && RemovePaneOfView((item as SplitPane).Panes, view))
                    return true;
                if (item is TabGroupPane && RemovePaneOfView((item as TabGroupPane).Items, view))
                    return true;
            }
            return false;
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }
    }
}
