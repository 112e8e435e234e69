/*
 * Keeps, for each pair of region manager and region name, a container control whose inner hosting
 * control can be swapped among three adapter control types (ribbon, tiles, dock manager), chosen
 * by LayoutType. Registration records the container, its default region and default adapter type,
 * then resolves the hosting control through the service locator and adds it to that region.
 * Switching moves the sub-views out of the current hosting control into a newly resolved one, and
 * restores a layout string kept per container and adapter type. A baseline layout string per pair
 * is refreshed after loads, switches and workspace save or load events, and IsLayoutChanged
 * compares the live layout against it. A pair must be registered before switching, loading or
 * layout queries work on it, and the container's Unloaded event clears its state.
 */
using Infragistics.Windows.DockManager;
using Infragistics.Windows.Ribbon;
using Infragistics.Windows.Tiles;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ShellControls.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.Services
{
    public class AdaptiveRegionAdaptersService : IAdaptiveRegionAdaptersService
    {
        /// <summary>
        /// Used only in the constructor to subscribe to the view and workspace events.
        /// </summary>
        private IEventAggregator _evantAggregator = null;
        /// <summary>
        /// Maps each adapter type to the control type resolved from the service locator to host
        /// that adapter's region; its keys are also walked on unload to clear per-adapter layouts.
        /// </summary>
        private Dictionary<Type, Type> _registeredAdapters = new Dictionary<Type, Type>();
        private KeyPairDictionary<IRegionManager, string, System.Windows.Controls.Control> _adaptiveRegionAdaptersContainers = new KeyPairDictionary<IRegionManager, string, Control>();
        /// <summary>
        /// Layout string per container and adapter type, written just before switching away from an
        /// adapter (when restoreLastLayout is true) and read when switching back to it.
        /// </summary>
        private KeyPairDictionary<System.Windows.Controls.Control,Type,string> _lastUsedLayoutBeforeSwitching = new KeyPairDictionary<Control, Type, string>();
        /// <summary>
        /// The hosting control currently in use for each pair; layouts are read from and loaded
        /// into this control, and it is the target when the named region must be recreated.
        /// </summary>
        private KeyPairDictionary<IRegionManager, string, System.Windows.Controls.Control> _adaptiveRegionAdaptersContainersOperatingControl = new KeyPairDictionary<IRegionManager, string, Control>();
        /// <summary>
        /// The default region given at registration; each hosting control is added to it as a view.
        /// </summary>
        private KeyPairDictionary<IRegionManager, string, IRegion> _adaptiveRegionAdaptersContainersRegions = new KeyPairDictionary<IRegionManager, string, IRegion>();
        /// <summary>
        /// Adapter type currently in use per pair; it must be a key of _registeredAdapters, because
        /// AssinRegionAdapterToTheMainRegion looks the control type up there.
        /// </summary>
        private KeyPairDictionary<IRegionManager, string, Type> _currentOperatingRegionAdapter = new KeyPairDictionary<IRegionManager, string, Type>();
        /// <summary>
        /// Baseline serialized layout per pair that IsLayoutChanged compares against.
        /// </summary>
        private KeyPairDictionary<IRegionManager, string, string> _lastLayout = new KeyPairDictionary<IRegionManager, string, string>();
        /// <summary>
        /// Maps LayoutType to adapter type; only the three values added in the constructor are
        /// accepted by ChangeAdaptivRegionToNewRegionAdapter.
        /// </summary>
        private Dictionary<LayoutType, Type> _EnumsMapper = new Dictionary<LayoutType, Type>();

        public AdaptiveRegionAdaptersService(IEventAggregator evantAggregator)
        {
            _evantAggregator = evantAggregator;
            // The view handlers, plus save and load handlers that refresh the baseline layout of
            // each window's "MainContentRegion".
            _evantAggregator.GetEvent<ViewAddedEvent>().Subscribe(ViewAddedHandler);
            _evantAggregator.GetEvent<ViewRemovedEvent>().Subscribe(ViewRemovedHandler);
            _evantAggregator.GetEvent<WorkSpaceSavingFinishedEvent>().Subscribe(WorkSpaceSavingFinishedHandler);
            _evantAggregator.GetEvent<WorkSpaceLoadingFinishedEvent>().Subscribe(WorkSpaceLoadingFinishedHandler);
            #region LayoutManager populating the types and the cases for each polymorph type
            // Each adapter is paired with its control type and a LayoutType, e.g. Docking maps to
            // XamDockManagerRegionAdapter, which resolves a XamDockManager.
            _registeredAdapters.Add(typeof(XamRibbonRegionAdapter), typeof(Infragistics.Windows.Ribbon.XamRibbon));
            _EnumsMapper.Add(LayoutType.FloatingRibbon, typeof(XamRibbonRegionAdapter));
            _registeredAdapters.Add(typeof(XamTilesRegionAdapter), typeof(Infragistics.Windows.Tiles.XamTilesControl));
            _EnumsMapper.Add(LayoutType.NormalWidow, typeof(XamTilesRegionAdapter));
            _registeredAdapters.Add(typeof(XamDockManagerRegionAdapter), typeof(Infragistics.Windows.DockManager.XamDockManager));
            _EnumsMapper.Add(LayoutType.Docking, typeof(XamDockManagerRegionAdapter));
            #endregion
        }
        /// <summary>
        /// Function that used to register an adaptive region adapter and its default region and to initialize some required event for the region adapter 
        /// to work correct.
        /// </summary>
        /// <param name="adaptiveRegionAdapterContainer">
        /// The control that holds the adaptive region adapter
        /// </param>
        /// <param name="region">
        /// The default region assigned to the control
        /// </param>
        public void RegisterAdaptiveRegionAdapterContainerAndRegion(System.Windows.Controls.Control adaptiveRegionAdapterContainer, IRegion region)
        {
            // Unloading the container drops every entry recorded for it, so a later registration
            // starts from empty state.
            adaptiveRegionAdapterContainer.Unloaded += adaptiveRegionAdapterContainer_Unloaded;
            RegionManager regionMan = AdaptiveRegionAdaptersHelper.GetRegionManager(adaptiveRegionAdapterContainer);
            string regionName = AdaptiveRegionAdaptersHelper.GetAdaptiveRegionAdapterName(adaptiveRegionAdapterContainer);
            Type operatingRegionAdapter = AdaptiveRegionAdaptersHelper.GetDefaultRegionAdapter(adaptiveRegionAdapterContainer);

            // These three maps must be filled before the hosting control is created, because
            // AssinRegionAdapterToTheMainRegion reads the region and adapter type and SetContext
            // reads the container.
            _adaptiveRegionAdaptersContainersRegions.Add(new KeyPair<IRegionManager, string>(regionMan, regionName), region);
            _adaptiveRegionAdaptersContainers.Add(new KeyPair<IRegionManager, string>(regionMan, regionName), adaptiveRegionAdapterContainer);
            _currentOperatingRegionAdapter.Add(new KeyPair<IRegionManager, string>(regionMan, regionName), operatingRegionAdapter);

            Control adaptiveRegion = AssinRegionAdapterToTheMainRegion(regionMan, regionName);
            _adaptiveRegionAdaptersContainersOperatingControl.Add(new KeyPair<IRegionManager, string>(regionMan, regionName), adaptiveRegion);
        }
        public void ChangeAdaptivRegionToNewRegionAdapter(IRegionManager regionManager, string name, LayoutType layoutType,bool restoreLastLayout=true)
        {
            // An unmapped LayoutType throws before any state is touched.
            if (!_EnumsMapper.ContainsKey(layoutType))
            {
                throw new Exception("this layout enum is not registered");
            }
            Type newRegionAdapter = _EnumsMapper[layoutType];
            if (!_adaptiveRegionAdaptersContainersRegions.ContainsKey(new KeyPair<IRegionManager, string>(regionManager, name)))
            {
                throw new Exception("This Region Manager is not Registerd");
            }
            // Switching to the adapter already in use returns at once, leaving views and layouts
            // untouched.
            if (_currentOperatingRegionAdapter[regionManager, name] == newRegionAdapter)
            {
                return;
            }
            Control adaptiveRegion = _adaptiveRegionAdaptersContainersOperatingControl[new KeyPair<IRegionManager, string>(regionManager, name)];
            // The outgoing control's layout is captured before teardown, since the control is
            // removed below.
            string layout = AdaptiveRegionAdaptersHelper.GetLayout(adaptiveRegion);
            Control adaptiveRegionAdapter = _adaptiveRegionAdaptersContainers[regionManager, name];
            Type operatingAdapter = _currentOperatingRegionAdapter[regionManager, name];

            // Stored under the outgoing adapter type, so switching back later reloads it; e.g.
            // going Docking to tiles saves the dock layout under (container,
            // XamDockManagerRegionAdapter).
            if (restoreLastLayout)
            {
                if (_lastUsedLayoutBeforeSwitching.ContainsKey(adaptiveRegionAdapter, operatingAdapter))
                {
                    _lastUsedLayoutBeforeSwitching[adaptiveRegionAdapter, operatingAdapter] = layout;
                }
                else
                {
                    _lastUsedLayoutBeforeSwitching.Add(adaptiveRegionAdapter, operatingAdapter, layout);
                }
            }
            IRegion oldRegion = _adaptiveRegionAdaptersContainersRegions[regionManager, name];
            // Expected to be the hosting control added by AssinRegionAdapterToTheMainRegion; First
            // throws if the region has no views.
            object originalRegionView = oldRegion.Views.First();
            // here we stored the original view displyed in the main manager
            var originalObservableRegion = RegionManager.GetObservableRegion(originalRegionView as DependencyObject);
            // Views are copied to a list first so removing them does not change the collection
            // being enumerated.
            List<DependencyObject> subViews = new List<DependencyObject>();
            foreach (DependencyObject subView in originalObservableRegion.Value.Views)
            {
                subViews.Add(subView);
            }
            //we remove the view from the original region to be replaced with the child region
            for (int i = 0; i < subViews.Count(); i++)
            {
                originalObservableRegion.Value.Remove(subViews[i]);
            }
            // Removing the named region frees the name, so AddViewToRegionInAControl finds no
            // region and creates one for the new hosting control.
            regionManager.Regions.Remove(name);
            oldRegion.Remove(originalRegionView);
            // Must be set before AssinRegionAdapterToTheMainRegion, which resolves the control
            // from this adapter type.
            _currentOperatingRegionAdapter[regionManager, name] = newRegionAdapter;
            Control newAdaptiveRegion = AssinRegionAdapterToTheMainRegion(regionManager, name);
            _adaptiveRegionAdaptersContainersOperatingControl[new KeyPair<IRegionManager, string>(regionManager, name)] = newAdaptiveRegion;
            for (int i = 0; i < subViews.Count(); i++)
            {
                AddViewToRegionInAControl(regionManager, name, subViews[i]);
            }
            // A saved layout for the incoming adapter is loaded only when views were moved; e.g.
            // Docking to tiles to Docking reloads the dock layout saved on the first switch.
            // Otherwise the new control's layout becomes the baseline.
            if (subViews.Count() > 0 && _lastUsedLayoutBeforeSwitching.ContainsKey(adaptiveRegionAdapter, newRegionAdapter))
            {
                string layoutToLoad = _lastUsedLayoutBeforeSwitching[adaptiveRegionAdapter, newRegionAdapter];
                LoadLayout(regionManager, name, layoutToLoad);
            }
            else
            {
                SaveLastLayout(regionManager, name);
            }
        }
        public Type GetOperationAdapterType(IRegionManager regionManager, string regionName)
        {
            return _currentOperatingRegionAdapter[regionManager, regionName];
        }
        /// <summary>
        /// Returns null for a pair with no hosting control; otherwise the helper's layout object,
        /// which callers turn into a string.
        /// </summary>
        public object GetLayout(IRegionManager regionManager, string regionName)
        {
            if (_adaptiveRegionAdaptersContainersOperatingControl.ContainsKey(new KeyPair<IRegionManager, string>(regionManager, regionName)))
            {
                return AdaptiveRegionAdaptersHelper.GetLayout(_adaptiveRegionAdaptersContainersOperatingControl[new KeyPair<IRegionManager, string>(regionManager, regionName)]);
            }
            return null;
        }
        public void LoadLayout(IRegionManager regionManager, string regionName, string layout)
        {

            AdaptiveRegionAdaptersHelper.LoadLayoutIntoControl(_adaptiveRegionAdaptersContainersOperatingControl[new KeyPair<IRegionManager, string>(regionManager, regionName)],layout);
            // Resetting the baseline right after loading makes IsLayoutChanged report no change
            // until the user edits the layout.
            SaveLastLayout(regionManager, regionName);

        }
        /// <summary>
        /// Updates the baseline for an existing pair only when a layout is available; a new pair is
        /// added with the current layout.
        /// </summary>
        private void SaveLastLayout(IRegionManager regionManager,string regionName)
        {
            if (_lastLayout.ContainsKey(regionManager, regionName))
            {
                object layout = GetLayout(regionManager, regionName);
                if (layout != null)
                {
                    _lastLayout[regionManager, regionName] = layout.ToString();
                }
            }
            else
            {
                string layout = GetLayout(regionManager, regionName).ToString();
                _lastLayout.Add(regionManager, regionName, layout);
            }
        }
        /// <summary>
        /// Reports false for a null manager, an unknown pair or no current layout. Otherwise it
        /// compares baseline and live layout with contentPanes removed, and if they differ it
        /// compares again after pruning empty children of "panes" in both, so differences made only
        /// of empty pane nodes do not count.
        /// </summary>
        public bool IsLayoutChanged(IRegionManager regionManager,string regionName)
        {
            if (regionManager == null)
            {
                return false;
            }
            if (_lastLayout.ContainsKey(regionManager, regionName))
            {
                // Singleline lets the greedy match span lines, removing everything from the first
                // opening contentPanes tag to the last closing one.
                Regex regx = new Regex("<contentPanes>.*</contentPanes>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

                string lastSerializedLayout = _lastLayout[regionManager, regionName];
                if (GetLayout(regionManager, regionName) != null)
                {
                    bool isIequal = regx.Replace(lastSerializedLayout, "") == regx.Replace(GetLayout(regionManager, regionName).ToString(), "");
                    if (!isIequal)
                    {
                        try
                        {
                            System.Xml.XmlDocument oldLayoutOnlyPanesDoc = new System.Xml.XmlDocument();
                            oldLayoutOnlyPanesDoc.LoadXml(lastSerializedLayout);
                            System.Xml.XmlNode paneNodes = oldLayoutOnlyPanesDoc.DocumentElement.SelectSingleNode("panes");
                            List<System.Xml.XmlNode> itemsToRemove = new List<System.Xml.XmlNode>();
                            // hack: handling empty nodes and removing it from the dom or removing their elements !!!
                            // as infra badly creates empty node
                            foreach (System.Xml.XmlNode sub in paneNodes.ChildNodes)
                            {
                                if (sub.ChildNodes.Count == 0)
                                {
                                    itemsToRemove.Add(sub);
                                }
                            }
                            foreach (System.Xml.XmlNode item in itemsToRemove)
                            {
                                paneNodes.RemoveChild(item);
                            }

                            // The live layout is pruned the same way so both documents are
                            // compared on equal terms.
                            System.Xml.XmlDocument currentLayoutOnlyPanesDoc = new System.Xml.XmlDocument();
                            currentLayoutOnlyPanesDoc.LoadXml(GetLayout(regionManager, regionName).ToString());
                            System.Xml.XmlNode currentPaneNodes = currentLayoutOnlyPanesDoc.DocumentElement.SelectSingleNode("panes");
                            List<System.Xml.XmlNode> currentItemsToRemove = new List<System.Xml.XmlNode>();
                            foreach (System.Xml.XmlNode sub in currentPaneNodes.ChildNodes)
                            {
                                if (sub.ChildNodes.Count == 0)
                                {
                                    currentItemsToRemove.Add(sub);
                                }
                            }
                            foreach (System.Xml.XmlNode item in currentItemsToRemove)
                            {
                                currentPaneNodes.RemoveChild(item);
                            }
                            // Equal after pruning means the only differences were empty pane
                            // nodes, so no change is reported.
                            if (regx.Replace(oldLayoutOnlyPanesDoc.InnerXml.ToString(), "") == regx.Replace(currentLayoutOnlyPanesDoc.InnerXml.ToString(), ""))
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            // Here the first comparison already differed, so a parse failure or
                            // missing "panes" node reports a change.
                            return isIequal==false;
                        }
                    }
                    // True when the pruned documents still differ; false when the first comparison
                    // was already equal.
                    return isIequal == false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// The container is taken from the event source, and the same helper lookups as
        /// registration rebuild the key to remove.
        /// </summary>
        private void adaptiveRegionAdapterContainer_Unloaded(object sender, RoutedEventArgs e)
        {
            Control adaptiveRegionAdapterContainer = e.Source as Control;
            RegionManager regionMan = AdaptiveRegionAdaptersHelper.GetRegionManager(adaptiveRegionAdapterContainer);
            string regionName = AdaptiveRegionAdaptersHelper.GetAdaptiveRegionAdapterName(adaptiveRegionAdapterContainer);
            _adaptiveRegionAdaptersContainersRegions.Remove(new KeyPair<IRegionManager, string>(regionMan, regionName));
            _adaptiveRegionAdaptersContainers.Remove(new KeyPair<IRegionManager, string>(regionMan, regionName));
            _currentOperatingRegionAdapter.Remove(new KeyPair<IRegionManager, string>(regionMan, regionName));
            _adaptiveRegionAdaptersContainersOperatingControl.Remove(new KeyPair<IRegionManager, string>(regionMan, regionName));
            // The per-adapter layouts are keyed by container and adapter type, so every registered
            // adapter type is tried.
            foreach (Type adapterType in _registeredAdapters.Keys)
            {
                _lastUsedLayoutBeforeSwitching.Remove(new KeyPair<Control, Type>(adaptiveRegionAdapterContainer, adapterType));
            }
            _lastLayout.Remove(new KeyPair<IRegionManager, string>(regionMan, regionName));
        }
        /// <summary>
        /// Reads the container's context through the helper and sets it as the region context on
        /// the container, so the hosting control and its views can see it.
        /// </summary>
        private void SetContext(IRegionManager regionManager, string InsideRegionName)
        {
            Control adaptiveRegionAdapterContainer = _adaptiveRegionAdaptersContainers[regionManager, InsideRegionName];
            RegionManager value = (RegionManager)AdaptiveRegionAdaptersHelper.GetContext(adaptiveRegionAdapterContainer);
            RegionManager.SetRegionContext(adaptiveRegionAdapterContainer, value);
        }
        #region helper methods
        public void AddViewToRegionInAControl(IRegionManager regionManager, string regionName, DependencyObject view)
        {
            // After a switch the named region no longer exists; Prism's
            // DelayedRegionCreationBehavior on the hosting control creates it under the RegionName
            // set on that control.
            if (!regionManager.Regions.ContainsRegionWithName(regionName))
            {
                Control targetElement = _adaptiveRegionAdaptersContainersOperatingControl[new KeyPair<IRegionManager, string>(regionManager, regionName)];
                var behavior = ServiceLocator.Current.GetInstance<DelayedRegionCreationBehavior>();
                behavior.TargetElement = targetElement;
                behavior.Attach();
            }
            // Failures from adding a view go to the infrastructure exception handler instead of
            // reaching the caller, so a switch continues with the remaining views.
            try
            {
                regionManager.AddToRegion(regionName, view);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        public void ActivateView(IRegionManager regionManager, string regionName, DependencyObject view)
        {
            // A null manager, empty name or missing region leaves activation undone without error.
            if (regionManager != null && !String.IsNullOrEmpty(regionName))
            {
                if (regionManager.Regions.ContainsRegionWithName(regionName))
                {
                    regionManager.Regions[regionName].Activate(view);
                }
            }
        }

        /// <summary>
        /// Resolves the control for the current adapter type, names its inner region after the
        /// outer region, adds it to the default region, then sets the context and applies the
        /// helper's default settings.
        /// </summary>
        private Control AssinRegionAdapterToTheMainRegion(IRegionManager regionManager, string InsideRegionName)
        {
            IServiceLocator serviceLocator = ServiceLocator.Current;
            Type RegionAdapter = _currentOperatingRegionAdapter[regionManager, InsideRegionName];
            IRegion previousRegion = _adaptiveRegionAdaptersContainersRegions[regionManager, InsideRegionName];
            Control adaptiveRegion = serviceLocator.GetInstance(_registeredAdapters[RegionAdapter]) as Control;
            // Using the same name means the inner region replaces the outer one in the region
            // manager, so callers keep adding views by the original name.
            adaptiveRegion.SetValue(RegionManager.RegionNameProperty, InsideRegionName);
            previousRegion.Add(adaptiveRegion);
            SetContext(regionManager, InsideRegionName);
            AdaptiveRegionAdaptersHelper.ApplyDefaultSettings(adaptiveRegion);
            return adaptiveRegion;
        }
        private void ViewAddedHandler(ViewEventArgs args)
        {
            Page view = args.ViewMetaData.Window;
            if (view is ShellViewBase)
            {
                if ((view as ShellViewBase).ViewModel != null)
                {
                    IRegionManager regoinManger = (view as ShellViewBase).ViewModel.OperationgRegionManager;
                }
            }
        }
        private void ViewRemovedHandler(ViewEventArgs args)
        {
            Page view = args.ViewMetaData.Window;
            if (view is ShellViewBase)
            {
                if ((view as ShellViewBase).ViewModel != null)
                {
                    IRegionManager regoinManger = (view as ShellViewBase).ViewModel.OperationgRegionManager;
                }
            }
        }
        /// <summary>
        /// After a workspace save the saved layout becomes the baseline for each window's
        /// "MainContentRegion", so IsLayoutChanged reports false.
        /// </summary>
        private void WorkSpaceSavingFinishedHandler(WorkSpace args)
        {
            if (args == null)
            {
                return;
            }
            foreach (WindowMetaData windowMetaData in args.Windows)
            {

                    object tempLayout = GetLayout(windowMetaData.RegionManager, "MainContentRegion");
                    if (tempLayout != null)
                    {
                        _lastLayout[windowMetaData.RegionManager, "MainContentRegion"] = tempLayout.ToString();
                    }
            }
        }
        /// <summary>
        /// Refreshes the same baselines after a load, then runs one-time first-load actions unless
        /// the workspace is named "Dmy00".
        /// </summary>
        private void WorkSpaceLoadingFinishedHandler(WorkSpace args)
        {
            if (args == null)
            {
                return;
            }
            foreach (WindowMetaData windowMetaData in args.Windows)
            {
                object tempLayout = GetLayout(windowMetaData.RegionManager, "MainContentRegion");
                if (tempLayout != null)
                {
                    _lastLayout[windowMetaData.RegionManager, "MainContentRegion"] = tempLayout.ToString();
                }
            }
            IWindowsManagerService service = InfrastructureFacade.Instance.Container.Resolve<IWindowsManagerService>();
            bool InitialWorkspaceLoaded = false;
            // Failure to read the flag counts as not yet loaded, so the first-load actions still
            // run.
            try
            {
                if (service != null && service.InitialWorkspaceLoaded)
                {
                    InitialWorkspaceLoaded = true;
                }
                else
                {
                    InitialWorkspaceLoaded = false;
                }
            }
            catch
            {
                InitialWorkspaceLoaded = false;
            }
            ILogInStateManagerService LogService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
            if (LogService != null && args.Name != "Dmy00" && InitialWorkspaceLoaded == false)
            {
                // Either broadcast messages or user info is shown, depending on the constant.
                if (Constants.EnableBroadCastMessages)
                {
                    LogService.GetBroadCastMessages();
                }
                else
                {
                    LogService.ShowUserInfo();
                }
                // Moves keyboard focus from the focused element to the next one in tab order.
                System.Windows.Input.TraversalRequest tRequest = new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next);
                UIElement keyboardFocus = System.Windows.Input.Keyboard.FocusedElement as UIElement;
                if (keyboardFocus != null)
                    keyboardFocus.MoveFocus(tRequest);

                // Setting the flag keeps these actions from repeating on later workspace loads.
                if (service != null)
                {
                    service.InitialWorkspaceLoaded = true;
                }
            }
        }

        #endregion
    }
}
