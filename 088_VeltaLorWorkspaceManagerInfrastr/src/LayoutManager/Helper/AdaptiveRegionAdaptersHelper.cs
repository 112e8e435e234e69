/*
 * Configures Infragistics XamTilesControl and XamDockManager hosts with fixed defaults, saves and
 * restores their layout strings, and keeps the header of each floating dock tool window in step
 * with how many tabs it holds. Five attached properties let other code store values on any
 * element; nothing in this class reads them beyond their accessors. For a dock manager,
 * ApplyDefaultSettings adds five named split panes and subscribes ToolWindowLoaded, whose handler
 * hooks pane-collection, tab-selection and mouse-move events. Those handlers all set
 * ToolWindowHeaderVisibility on the enclosing PaneToolWindow, found by walking up the visual tree
 * with GetParentVisual.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.Tiles;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper
{
    public static class AdaptiveRegionAdaptersHelper
    {
        #region "Properties"
        /// <summary>
        /// Attached string property with an empty-string default. WPF finds attached-property
        /// accessors by the names GetAdaptiveRegionAdapterName and SetAdaptiveRegionAdapterName, so
        /// renaming them breaks XAML that sets this property.
        /// </summary>
        public static readonly DependencyProperty AdaptiveRegionAdapterNameProperty
             = DependencyProperty.RegisterAttached("AdaptiveRegionAdapterName"
                , typeof(string)
                , typeof(AdaptiveRegionAdaptersHelper)
                , new FrameworkPropertyMetadata(""));


        public static string GetAdaptiveRegionAdapterName(DependencyObject obj)
        {
            // Returns the empty-string default, not null, on an element where the property was
            // never set.
            return (string)obj.GetValue(AdaptiveRegionAdapterNameProperty);
        }

        public static void SetAdaptiveRegionAdapterName(DependencyObject obj, string value)
        {
            obj.SetValue(AdaptiveRegionAdapterNameProperty, value);
        }
        #endregion

        #region "Allowed Regions"
        /// <summary>
        /// Attached property holding a System.Type, default null; the getter returns null on
        /// elements where it was never set.
        /// </summary>
        public static readonly DependencyProperty DefaultRegionAdapterProperty
             = DependencyProperty.RegisterAttached("DefaultRegionAdapter"
                , typeof(Type)
                , typeof(AdaptiveRegionAdaptersHelper)
                , new FrameworkPropertyMetadata(null));


        public static Type GetDefaultRegionAdapter(DependencyObject obj)
        {
            return (Type)obj.GetValue(DefaultRegionAdapterProperty);
        }

        public static void SetDefaultRegionAdapter(DependencyObject obj, Type value)
        {
            obj.SetValue(DefaultRegionAdapterProperty, value);
        }
        #endregion


        #region "Region Manager"
        /// <summary>
        /// The property type is the concrete Prism RegionManager class, so SetValue rejects any
        /// other IRegionManager implementation.
        /// </summary>
        public static readonly DependencyProperty RegionManagerProperty
             = DependencyProperty.RegisterAttached("RegionManager"
                , typeof(RegionManager)
                , typeof(AdaptiveRegionAdaptersHelper)
                , new FrameworkPropertyMetadata(null));


        public static RegionManager GetRegionManager(DependencyObject obj)
        {
            return (RegionManager)obj.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject obj, RegionManager value)
        {
            obj.SetValue(RegionManagerProperty, value);
        }
        #endregion


        #region "BackgroundImage"
        /// <summary>
        /// Stores a WPF Image element, not an ImageSource, so the value is itself a control with
        /// its own parent rules.
        /// </summary>
        public static readonly DependencyProperty BackGroundImageProperty
             = DependencyProperty.RegisterAttached("BackGroundImage"
                , typeof(Image)
                , typeof(AdaptiveRegionAdaptersHelper)
                , new FrameworkPropertyMetadata(null));


        public static Image GetBackGroundImage(DependencyObject obj)
        {
            return (Image)obj.GetValue(BackGroundImageProperty);
        }

        public static void SetBackGroundImage(DependencyObject obj, Image value)
        {
            obj.SetValue(BackGroundImageProperty, value);
        }
        #endregion


        #region "Context"
        /// <summary>
        /// Untyped slot: any object, including null, is accepted, and the default is null.
        /// </summary>
        public static readonly DependencyProperty ContextProperty
             = DependencyProperty.RegisterAttached("Context"
                , typeof(object)
                , typeof(AdaptiveRegionAdaptersHelper)
                , new FrameworkPropertyMetadata(null));


        public static object GetContext(DependencyObject obj)
        {
            return obj.GetValue(ContextProperty);
        }

        public static void SetContext(DependencyObject obj, object value)
        {
            obj.SetValue(ContextProperty, value);
        }
        #endregion



        #region "Helper Methods"
        /// <summary>
        /// Wraps the given object as the Content of a new ContentControl and returns the wrapper,
        /// which becomes its logical parent. An element can have only one logical parent, so
        /// passing one that is already parented elsewhere makes WPF throw.
        /// </summary>
        public static DependencyObject EncapsulateControl(DependencyObject control)
        {
            ContentControl contentControl = new ContentControl();
            contentControl.Content = control;
            return contentControl;
        }
        public static DependencyObject RemoveEncapsulationFromControl(DependencyObject control)
        {
            // The wrapper made by EncapsulateControl is found again through the logical parent.
            // Clearing its Content detaches the control so it can be placed elsewhere. With no
            // ContentControl parent, the control is returned unchanged and stays attached to
            // whatever holds it.
            ContentControl parentControl = LogicalTreeHelper.GetParent(control) as ContentControl;
            if (parentControl != null)
                parentControl.Content = null;
            return control;
        }

        /// <summary>
        /// Call at most once per dock manager: each call adds five more split panes and another
        /// ToolWindowLoaded subscription. Targets other than the two handled types, null included,
        /// are left untouched.
        /// </summary>
        public static void ApplyDefaultSettings(DependencyObject Target)
        {
            // Each settings and constraints object is replaced by a new instance before its fields
            // are set, so any values set on them earlier are lost. Tiles prefer 400x400 with a
            // 100x100 minimum, cannot be resized, slide when dragged, and up to 10 can be
            // maximized, laid out horizontally. In maximized mode, minimized tiles are aligned to
            // the top and expand between 200 and 400 wide.
            if (Target is XamTilesControl)
            {
                //General Settings
                (Target as XamTilesControl).Theme = "[Current]";

                //Normal View Setting
                (Target as XamTilesControl).NormalModeSettings = new NormalModeSettings();
                (Target as XamTilesControl).NormalModeSettings.AllowTileDragging = AllowTileDragging.Slide;
                (Target as XamTilesControl).NormalModeSettings.AllowTileSizing = AllowTileSizing.No;
                (Target as XamTilesControl).NormalModeSettings.ShowAllTiles = true;
                (Target as XamTilesControl).NormalModeSettings.TileConstraints = new TileConstraints();
                (Target as XamTilesControl).NormalModeSettings.TileConstraints.MinHeight = 100;
                (Target as XamTilesControl).NormalModeSettings.TileConstraints.MinWidth = 100;
                (Target as XamTilesControl).NormalModeSettings.TileConstraints.PreferredHeight = 400;
                (Target as XamTilesControl).NormalModeSettings.TileConstraints.PreferredWidth = 400;

                //MAximiezed View Settings
                (Target as XamTilesControl).MaximizedModeSettings = new MaximizedModeSettings();
                (Target as XamTilesControl).MaximizedModeSettings.MaximizedTileLayoutOrder = MaximizedTileLayoutOrder.Horizontal;
                (Target as XamTilesControl).MaximizedTileLimit = 10;
                (Target as XamTilesControl).MaximizedModeSettings.MaximizedTileConstraints = new TileConstraints();

                //Maximiezed View Minimized Tiles Settings
                (Target as XamTilesControl).MaximizedModeSettings.MinimizedExpandedTileConstraints = new TileConstraints();
                (Target as XamTilesControl).MaximizedModeSettings.ShowAllMinimizedTiles = true;
                (Target as XamTilesControl).MaximizedModeSettings.VerticalTileAreaAlignment = VerticalAlignment.Top;
                (Target as XamTilesControl).MaximizedModeSettings.MinimizedExpandedTileConstraints.MinWidth = 200;
                (Target as XamTilesControl).MaximizedModeSettings.MinimizedExpandedTileConstraints.MaxWidth = 400;

                (Target as XamTilesControl).MaximizedModeSettings.MinimizedTileConstraints = new TileConstraints();
            }
            else if (Target is XamDockManager)
            {
                //General Settings
                XamDockManager dockManager = Target as XamDockManager;

                //Fix : When in MDI mode, there is no anchor details preserved for splitPane, hence when re-arranging old layout it goes to random positions.
                //Instead create logical splitpane regions and configure the dock manager into fill container mode, this is not getting impacted by this bug
                CreateLogicalRegions(dockManager);

				
                // A transparent background lets whatever sits behind the dock manager show through
                // its empty areas.
                dockManager.Background = new SolidColorBrush(Colors.Transparent);
                dockManager.Theme = "[Current]";
                // FillContainer lets the docked split panes added just above fill the dock manager
                // instead of leaving room for a separate content area.
                dockManager.LayoutMode = DockedPaneLayoutMode.FillContainer;
                // Immediate mode moves a floating window with the pointer while it is dragged.
                dockManager.FloatingWindowDragMode = FloatingWindowDragMode.Immediate;                
                // Each tool window that loads goes through dockManager_ToolWindowLoaded, which is
                // where all header-visibility tracking begins.
                dockManager.ToolWindowLoaded += new EventHandler<PaneToolWindowEventArgs>(dockManager_ToolWindowLoaded);


                //No Direct Docking of Panes, they will always be landing in SplitPanes only. Bcoz, even if we are setting up DockedPaneToleWindow, in turn they are 
                //setting the DockingState as Tab and pushing them into SpliPanes
            }
            

        }

        /// <summary>
        /// Returns the control's serialized layout string, or null for any other target type. An
        /// exception from the dock manager's SaveLayout is reported and also yields null, while one
        /// from the tiles control is not caught and reaches the caller.
        /// </summary>
        public static string GetLayout(DependencyObject Target)
        {
            //Save Tile Layout if the target is Tile
            if (Target is XamTilesControl)
            {
                return (Target as XamTilesControl).SaveLayout();
            }

            //Save Dock Layout if the target is Dock
            else if (Target is XamDockManager)
            {
                XamDockManager dockManager = Target as XamDockManager;
                //Suppress any bugs in layout from Infragistics control
                try
                {
                    return dockManager.SaveLayout();
                }
                catch (Exception ex)
                {
                    // After reporting, control falls through to return null, so callers get the
                    // same value for a failed save as for an unsupported target.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Restores a string produced by GetLayout into the matching control type; other targets
        /// are ignored.
        /// </summary>
        public static void LoadLayoutIntoControl(DependencyObject Target, string layout)
        {
            try
            {
                // A null or empty layout means there is nothing to restore, and the control keeps
                // its current arrangement.
                if (string.IsNullOrEmpty(layout)) return;

                if (Target is XamTilesControl)
                {
                    XamTilesControl tileControl = Target as XamTilesControl;

                    // The layout is applied at once only after the control has loaded; before
                    // that, loading is put off until its Loaded event.
                    if (tileControl.IsLoaded == true)
                    {
                        tileControl.LoadLayout(layout);
                    }
                    else
                    {
                        // The variable is declared as null first because a lambda cannot refer to
                        // the variable it is being assigned to, and it needs that reference to
                        // unsubscribe itself.
                        RoutedEventHandler onLoaded = null;
                        onLoaded = delegate(object sender, RoutedEventArgs e)
                            {
                                // Unsubscribing before loading makes the handler one-shot, so a
                                // later Loaded on the same control does not apply this layout a
                                // second time.
                                tileControl.Loaded -= onLoaded;
                                tileControl.LoadLayout(layout);
                            };
                        // If this method is called twice before the control loads, two handlers
                        // are registered. They run in subscription order, so the layout from the
                        // later call is applied last and wins.
                        tileControl.Loaded += onLoaded;
                    }
                }
                else if (Target is XamDockManager)
                {
                    XamDockManager dockManager = Target as XamDockManager;

                    if (dockManager.IsLoaded == true)
                    {
                        dockManager.LoadLayout(layout);
                    }
                    else
                    {
                        RoutedEventHandler onLoaded = null;
                        onLoaded = delegate(object sender, RoutedEventArgs e)
                        {
                            dockManager.Loaded -= onLoaded;
                            dockManager.LoadLayout(layout);
                        };
                        dockManager.Loaded += onLoaded;
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates logical panes (target areas)
        /// </summary>
        /// <param name="dockManager"></param>
        private static void CreateLogicalRegions(XamDockManager dockManager)
        {
            // Adds five empty split panes: cp1 docked at the top and cp3 at the bottom, each 400
            // high; cp0 on the left and cp2 on the right, each 400 wide; and cp4 with no initial
            // location or size.
            SplitPane newSplit;

            newSplit = new SplitPane();
            // InitialLocation is an attached property of XamDockManager and sets where the pane is
            // docked when it is first added.
            newSplit.SetValue(Infragistics.Windows.DockManager.XamDockManager.InitialLocationProperty, InitialPaneLocation.DockedTop);
            newSplit.Name = "cp1";
            newSplit.Height = 400;
            dockManager.Panes.Add(newSplit);


            newSplit = new SplitPane();
            newSplit.SetValue(Infragistics.Windows.DockManager.XamDockManager.InitialLocationProperty, InitialPaneLocation.DockedBottom);
            newSplit.Name = "cp3";
            newSplit.Height  = 400;
            dockManager.Panes.Add(newSplit);


            newSplit = new SplitPane();
            newSplit.SetValue(Infragistics.Windows.DockManager.XamDockManager.InitialLocationProperty, InitialPaneLocation.DockedLeft);
            newSplit.Name = "cp0";
            newSplit.Width = 400;
            dockManager.Panes.Add(newSplit);


            newSplit = new SplitPane();
            newSplit.SetValue(Infragistics.Windows.DockManager.XamDockManager.InitialLocationProperty, InitialPaneLocation.DockedRight);
            newSplit.Name = "cp2";
            newSplit.Width = 400;
            dockManager.Panes.Add(newSplit);


            newSplit = new SplitPane();
            newSplit.Name = "cp4";
            dockManager.Panes.Add(newSplit);
        }

        /// <summary>
        /// Fires on the first tool window loading, sets the background for tool windows where required.
        /// </summary>
        private static void dockManager_ToolWindowLoaded(object sender, PaneToolWindowEventArgs e)
        {
            PaneToolWindow toolWindow = e.Window;
            // A resource reference is resolved dynamically, so a later change to that resource
            // also updates the window background.
            toolWindow.SetResourceReference(PaneToolWindow.BackgroundProperty, "FoxX_DockManagerWin_Background");
            // Turning this off makes WPF templates draw the window frame instead of the operating
            // system.
            toolWindow.UseOSNonClientArea = false;

            //Whenever panes are added/removed Notify me
            toolWindow.Pane.Panes.CollectionChanged += Panes_CollectionChanged;

            //Hide the TabItems Count for newly created tool windows unless they have minimum 2 tabs
            if(toolWindow.Pane.Panes.Count == 1 
                && toolWindow.Pane.Panes[0] is TabGroupPane)
            {
                (toolWindow.Pane.Panes[0] as TabGroupPane).SelectionChanged += TabGroupPane_SelectionChanged;
                // Mouse moves over the tab group also rerun the visibility check, so a tab-count
                // change that raised no selection change is still caught on the next move.
                toolWindow.Pane.Panes[0].MouseMove += TabGroupPane_MouseMove;

                // Sets the initial header state. It is Visible only when the single tab group
                // holds more than one item, so one tab gives Collapsed and three give Visible. A
                // window whose root holds several panes, or a single pane that is not a tab group,
                // starts Collapsed until Panes_CollectionChanged changes it.
                toolWindow.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty,
                    (toolWindow.Pane.Panes[0] as TabGroupPane).Items.Count > 1 ? Visibility.Visible : Visibility.Collapsed);
            }
            else
                toolWindow.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Collapsed);

            //Tools window template
            ControlTemplate template = (ControlTemplate)InfrastructureFacade.Instance.GetResource("PaneToolWindowTemplate");

            // When no template is returned, the window keeps the template it already has.
            if (template != null)
            {
                toolWindow.Template = template;
            }

            toolWindow.Theme = "[Current]";
        }

        /// <summary>
        /// The sender is the pane collection that changed. With two or more panes, the tool window
        /// header is shown. With exactly one pane, the handler looks inside it: a lone SplitPane
        /// gets this same handler on its own Panes so deeper changes are tracked, a lone
        /// TabGroupPane gets the selection and mouse handlers and the header follows its tab count,
        /// and any other single child collapses the header. An empty collection changes nothing.
        /// </summary>
        private static void Panes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (sender is IList)
                {
                    IList paneList = (sender as IList);

                    //Whenever new tab is added/existing tab is removed, this logic will control the Header/Item Visibility based on the number of panes.

                    #region "When number of panes are more than 1"
                    if (paneList.Count > 1)
                    {
                        // The tool window is found through the first pane's visual ancestors. A
                        // pane not yet in the visual tree yields null, and the header is left as
                        // it is.
                        PaneToolWindow parent = GetParentVisual<PaneToolWindow>(paneList[0] as DependencyObject);

                        if (parent != null)
                        {
                            parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Visible);
                        }
                    }
                    #endregion
                    #region "When Count of panes are ==1"
                    else if (paneList.Count == 1)
                    {
                        // Removing the handler before adding it keeps exactly one subscription,
                        // even though this branch runs again on every change while the count stays
                        // at one.
                        if (paneList[0] is SplitPane)
                        {
                            (paneList[0] as SplitPane).Panes.CollectionChanged -= Panes_CollectionChanged;
                            (paneList[0] as SplitPane).Panes.CollectionChanged += Panes_CollectionChanged;
                        }
                        else if (paneList[0] is TabGroupPane)
                        {
                            (paneList[0] as TabGroupPane).SelectionChanged -= TabGroupPane_SelectionChanged;
                            (paneList[0] as TabGroupPane).SelectionChanged += TabGroupPane_SelectionChanged;
                            (paneList[0] as TabGroupPane).MouseMove -= TabGroupPane_MouseMove;
                            (paneList[0] as TabGroupPane).MouseMove += TabGroupPane_MouseMove;

                            PaneToolWindow parent = GetParentVisual<PaneToolWindow>(paneList[0] as DependencyObject);

                            if ((paneList[0] as TabGroupPane).Items.Count > 1)
                            {
                                if (parent != null)
                                {
                                    parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Visible);
                                }
                            }
                            else
                            {
                                if (parent != null)
                                {
                                    parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Collapsed);
                                }
                            }
                        }
                        else
                        {
                            // Any single child that is neither a split pane nor a tab group
                            // collapses the header.
                            PaneToolWindow parent = GetParentVisual<PaneToolWindow>(paneList[0] as DependencyObject);

                            if (parent != null)
                            {
                                parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Collapsed);
                            }
                        }
                    } 
                    #endregion
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// SelectionChanged is a bubbling routed event, so selection changes in selectors inside a
        /// tab's content also arrive here. This does no harm, because the handler only reads the
        /// tab count and sets the header.
        /// </summary>
        private static void TabGroupPane_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //Whenever new tab is added/existing tab is removed, this logic will control the Header/Item Visibility based on the number of panes.
                TabGroupPane tabGroupPane = sender as TabGroupPane;

                PaneToolWindow parent = GetParentVisual<PaneToolWindow>(tabGroupPane);
                
                // If the sender is not a TabGroupPane, the cast gives null, GetParentVisual
                // returns null for it, and the update is skipped.
                if(parent != null && tabGroupPane != null)
                {
                    parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty,
                        tabGroupPane.Items.Count > 1 ? Visibility.Visible : Visibility.Collapsed);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Applies the same rule as the selection handler: two tabs give Visible and one gives
        /// Collapsed. It returns at once while the tab strip is hidden, which keeps the per-move
        /// cost low.
        /// </summary>
        private static void TabGroupPane_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                TabGroupPane tabGroupPane = sender as TabGroupPane;

                if (!tabGroupPane.IsTabItemAreaVisible) return;

                PaneToolWindow parent = GetParentVisual<PaneToolWindow>(tabGroupPane);

                if (tabGroupPane.Items.Count > 1)
                {
                    if (parent != null)
                    {
                        parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Visible);
                    }
                }
                else
                {
                    if (parent != null)
                    {
                        parent.SetValue(RegionAdapters.Docking.XamDockManagerSettings.ToolWindowHeaderVisibilityProperty, Visibility.Collapsed);
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns o itself if it is already a T; otherwise it climbs VisualTreeHelper parents
        /// recursively until it finds a T, or returns null once it passes the root.
        /// VisualTreeHelper.GetParent throws for objects that are neither Visual nor Visual3D.
        /// </summary>
        private static T GetParentVisual<T>(DependencyObject o) where T : class
        {
            if(o is T)
            {
                return o as T;
            }
            else if(o == null)
            {
                return null;
            }
            else
            {
                o = VisualTreeHelper.GetParent(o);

                return GetParentVisual<T>(o);
            }
        }

        #endregion
    }
}
