/*
 * Turns a XamTilesControl into a Prism region in which every view is active and shown in its own
 * closable tile. Adapt moves the control's existing items into the region, clears the control and
 * builds a tile for each region view. From then on it mirrors ActiveViews changes: an added view
 * gets a tile and a removed one loses it. Closing a tile removes its content from the region found
 * on the control, which comes back through the Remove branch to take the tile down. Adding and
 * removing views publish ViewAddedEvent and ViewRemovedEvent through the infrastructure facade's
 * event aggregator.
 */
using System.Collections.Specialized;
using System.Windows;
using Infragistics.Windows.Tiles;
using Infragistics.Windows.Tiles.Events;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.Infrastructure;
using System;
using System.ComponentModel;
using System.Windows.Data;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WorkspaceManagerInfrastructure.Linking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Tile;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Template;
using Colors = System.Windows.Media.Colors;
using Control = System.Windows.Controls.Control;
using ItemsControl = System.Windows.Controls.ItemsControl;
using MessageBox = System.Windows.MessageBox;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using UserControl = System.Windows.Controls.UserControl;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters
{
    /// <summary>
    /// Represents a <see cref="RegionAdapterBase{T}"/> of type <see cref="XamTilesControl"/>.
    /// Used to adapt a <see cref="XamTilesControl"/> used as a Prism Region.
    /// </summary>
    public class XamTilesRegionAdapter : RegionAdapterBase<XamTilesControl>
    {
        /// <summary>
        /// Region and control from the latest Adapt call; one adapter instance may adapt several
        /// controls in turn.
        /// </summary>
        private IRegion _region;
        private XamTilesControl _regionTarget;
        /// <summary>
        /// Set once TileClosing is subscribed on _regionTarget, so adapting the same control again
        /// adds no second handler.
        /// </summary>
        private bool _eventWired;

        /// <summary>
        /// Initializes a new instance of the <see cref="XamTilesRegionAdapter"/> class.
        /// </summary>
        /// <param name="regionBehaviorFactory">The factory used to create the region behaviors to attach to the created regions.</param>        
        public XamTilesRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        #region Methods

        /// <summary>
        /// When overridden in the derived class, adapts the specified regionTarget so it can function as an
        /// <see cref="IRegion"/>.
        /// </summary>
        /// <param name="region">The new region being used.</param>
        /// <param name="regionTarget">The object to adapt.</param>
        protected override void Adapt(IRegion region, XamTilesControl regionTarget)
        {
            // Items placed on the control before adaptation become region views, and each must be
            // a UserControl or AddViewToRegion throws. The ActiveViews handler is not attached
            // yet, so these adds build no tiles; clearing Items lets the loop below rebuild each
            // one exactly once, wrapped in a tile.
            foreach (object item in regionTarget.Items)
            {
                region.Add(item);
            }
            regionTarget.Items.Clear();

            foreach (object existingView in region.Views)
            {
                AddViewToRegion(existingView, regionTarget);
            }
            
            region.ActiveViews.CollectionChanged += delegate(object s, NotifyCollectionChangedEventArgs args)
                {
                    switch (args.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            foreach (object newItem in args.NewItems)
                            {
                                AddViewToRegion(newItem, regionTarget);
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

            // A different control gets its own subscription, and the previous control keeps the
            // handler it already has.
            if ((_regionTarget != regionTarget) || !_eventWired)
            {
                _regionTarget = regionTarget;
                _regionTarget.TileClosing += regionTarget_TileClosing;
                _eventWired = true;
            }

            _region = region;
        }
        /// <summary>
        /// Finds the tile whose Content is this exact view instance and lets the view's model run
        /// ViewClosing. It then detaches the view, removes the tile and publishes ViewRemovedEvent
        /// when the view carries ViewMetaData. A view with no tile makes this throw.
        /// </summary>
        private void RemoveViewFromRegion(object view, XamTilesControl regionTarget)
        {
            Tile removedTile = null;
            foreach (Tile tile in regionTarget.Items)
            {
                if (tile.Content == view)
                {
                    removedTile = tile;
                    ViewMetaData viewMetaData = null;
                    if (view is DependencyObject)
                    {
                        viewMetaData = (view as DependencyObject).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
                        if ((viewMetaData != null) && viewMetaData.View != null && viewMetaData.View.Model != null)
                        {
                            viewMetaData.View.Model.ViewClosing();
                        }
                    }
                    // Clears the tile's hold on the view before the tile itself is dropped.
                    tile.Content = null;

                    regionTarget.Items.Remove(tile);
                    if (viewMetaData != null)
                    {
                        InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ViewRemovedEvent>().Publish(new ViewEventArgs() { ViewMetaData = viewMetaData });
                    }
                    break;
                }
            }

            if (removedTile == null)
            {
                throw new Exception("A problem occured in removing the tile control");
            }
        }
        /// <summary>
        /// Wraps a UserControl view in a TNTile; any other view, including null, throws.
        /// </summary>
        private void AddViewToRegion(object view, XamTilesControl regionTarget)
        {
            UserControl viewAsControl = view as UserControl;
            if (!(view is UserControl)) throw new Exception("This is not a View");
                TNTile newTile = new TNTile();
                newTile.Background = new SolidColorBrush(Colors.Transparent);
                newTile.Content = view;
                var viewMetaData = viewAsControl.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
                //Header Binding To ViewModel-DisplayName
                if (viewMetaData != null && (viewMetaData.View != null && viewMetaData.View.Model != null))
                {
                    // The tile is named after the metadata ID only when the metadata has a view
                    // with a model.
                    newTile.Name = viewMetaData.ID;
                    var headerbinding = new Binding("DisplayName")
                        {Source = viewMetaData.View.Model, Mode = BindingMode.OneWay};

                    newTile.SetBinding(Tile.HeaderProperty, headerbinding);
                }

                // The header carries the linking handle; a handle dropped on the tile links its screen.
                newTile.HeaderTemplate = (DataTemplate)new HeaderTemplates()["TileHeaderTemplate"];
                newTile.AllowDrop = true;
                newTile.Drop += DraggingData.LinkOnDrop;

                newTile.CloseButtonVisibility = Visibility.Visible;
                // Closing also raises TileClosing, handled below, which removes the view from the
                // region.
                newTile.CloseAction = TileCloseAction.RemoveItem;
                // Published before the tile joins Items, and even when viewMetaData is null.
                InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ViewAddedEvent>().Publish(new ViewEventArgs() { ViewMetaData = viewMetaData });
                regionTarget.Items.Add(newTile);
        }

        private void regionTarget_TileClosing(object sender, TileClosingEventArgs e)
        {
            // Looks the region up on the closing control rather than using _region, so each
            // adapted control removes from its own region. Removal deactivates the view, which
            // reaches RemoveViewFromRegion through the ActiveViews handler.
            RegionManager.GetObservableRegion((XamTilesControl)sender).Value.Remove(e.Tile.Content);
        }



        /// <summary>
        /// When overridden in the derived class, creates a new instance of <see cref="IRegion"/> that is typical for
        /// the adapter.
        /// </summary>
        /// <returns>A new instance of an implementation of the <see cref="IRegion"/> interface that should be used
        /// with the adapter.</returns>
        protected override IRegion CreateRegion()
        {
            // Every view is active, so each view added to the region gets a tile through the
            // ActiveViews handler.
            return new AllActiveRegion();
        }
        #endregion

    }
}
