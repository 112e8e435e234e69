/*
 * Turns a XamRibbon into a Prism region in which every view is active. Adapt first moves the
 * ribbon's declared tabs and contextual tab groups into the region and clears them from the
 * ribbon. It then builds ribbon content for every view in the region, and from then on for each
 * view that becomes active or inactive. RibbonTabItems and ContextualTabGroups are placed as they
 * are. Other UI elements are filed into a tab per Category and a group per SubCategory, both read
 * from attached properties and kept in ascending Order. Removal takes the item out and then prunes
 * any group and tab left empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Infragistics.Windows.Ribbon;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WorkspaceManagerInfrastructure.Linking;
using Colors = System.Windows.Media.Colors;
using FrameworkElement = System.Windows.FrameworkElement;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using System.Windows.Data;
using Microsoft.Practices.Unity;
using System.Windows.Controls;


namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters
{
    /// <summary>
    /// Represents a <see cref="RegionAdapterBase{T}"/> of type <see cref="XamRibbon"/>.
    /// Used to adapt a <see cref="XamRibbon"/> used as a Prism Region.
    /// </summary>
    public class XamRibbonRegionAdapter : RegionAdapterBase<XamRibbon>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XamRibbonRegionAdapter"/> class.
        /// </summary>
        /// <param name="regionBehaviorFactory">The factory used to create the region behaviors to attach to the created regions.</param>        
        public XamRibbonRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        /// <summary>
        /// When overridden in the derived class, adapts the specified xamRibbonRegionTarget so it can function as an
        /// <see cref="IRegion"/>.
        /// </summary>
        /// <param name="region">The new region being used.</param>
        /// <param name="xamRibbonRegionTarget">The object to adapt.</param>
        protected override void Adapt(IRegion region, XamRibbon xamRibbonRegionTarget)
        {
            // We must clean all tabs inside XamRibbon because we 
            // need to bind to RibbonTabItems dynamically
            if (xamRibbonRegionTarget.Tabs.Count > 0)
            {
                // The ActiveViews handler is not attached yet, so these region.Add calls build no
                // ribbon content. The loop over region.Views below re-adds the tabs after Tabs is
                // cleared, which keeps each tab from appearing twice.
                foreach (RibbonTabItem tabItem in xamRibbonRegionTarget.Tabs)
                {
                    region.Add(tabItem);
                }
                // Clear the tabs after adding them to the XamRibbon Region
                xamRibbonRegionTarget.Tabs.Clear();
            }

            // Handle ContextualTabGroups for Ribbon since it doesn't have a ContextualTabGroups ItemsControl (It should!)
            if (xamRibbonRegionTarget.ContextualTabGroups.Count > 0)
            {
                foreach (ContextualTabGroup contextualTabGroup in xamRibbonRegionTarget.ContextualTabGroups)
                {
                    region.Add(contextualTabGroup);
                }
                // Clear the contextualTabGroup after adding them to the XamRibbon Region
                xamRibbonRegionTarget.ContextualTabGroups.Clear();
            }


            // Handle TabItems and ContextualTabItems that already exist in Region
            foreach (object existingView in region.Views)
            {
                // Places the tabs and contextual tab groups just moved into the region, now that
                // the ribbon's own collections are empty.
                AddViewToRegion(existingView, xamRibbonRegionTarget);
            }

            // Watch for new items
            region.ActiveViews.CollectionChanged += (s, args) =>
                {
                    // Only Add and Remove are mapped to ribbon changes; other actions leave the
                    // ribbon as it is.
                    switch (args.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            foreach (object newItem in args.NewItems)
                            {
                                AddViewToRegion(newItem, xamRibbonRegionTarget);
                            }
                            break;

                        case NotifyCollectionChangedAction.Remove:
                            foreach (object oldItem in args.OldItems)
                            {
                                RemoveViewFromRegion(oldItem, xamRibbonRegionTarget);
                            }
                            break;
                    }
                };
        }

        /// <summary>
        /// When overridden in the derived class, creates a new instance of <see cref="IRegion"/> that is typical for
        /// the adapter.
        /// </summary>
        /// <returns>A new instance of an implementation of the <see cref="IRegion"/> interface that should be used
        /// with the adapter.</returns>
        protected override IRegion CreateRegion()
        {
            // All views are active at once, so every view added to the region reaches
            // AddViewToRegion through the ActiveViews handler.
            return new AllActiveRegion();
        }
        /// <summary>
        /// Places one view in the ribbon. Tabs and contextual tab groups go in directly. Any other
        /// UIElement has its encapsulation removed and is filed by its Category attached property,
        /// or gets a tab of its own when it has none. Non-null views that are not UIElements are
        /// left out. Every call except one for a null view ends by selecting the first tab.
        /// </summary>
        private void AddViewToRegion(object view, XamRibbon xamRibbon)
        {
            // Handle new RibbonTabItems
            RibbonTabItem tabItem = view as RibbonTabItem;
            if (tabItem != null)
            {
                xamRibbon.Tabs.Add(tabItem);
            }
            else
            {
                // Handle new ContextualTabGroups
                ContextualTabGroup contextualTabGroup = view as ContextualTabGroup;
                if (contextualTabGroup != null)
                {
                    xamRibbon.ContextualTabGroups.Add(contextualTabGroup);
                }
                else
                {
                    // Non-RibbonGroups and non-RibbonTabItems we need decorate with extra UI elements
                    if (view == null) return;
                    UIElement viewUIElement = view as UIElement;
                    if (viewUIElement != null)
                    {
                        // Support encapsulation mechanism in control
                        AdaptiveRegionAdaptersHelper.RemoveEncapsulationFromControl(viewUIElement);

                        object viewCategory = viewUIElement.GetValue(NavigationControlsAttachedProperties.CategoryProperty);
                        if (viewCategory != null)
                        {
                            var category = viewCategory as Category;
                            RibbonTabItem categoryTabItem = null;
                            if (category != null)
                            {
                                // Tabs are matched on the category's EnglishName with spaces
                                // stripped, so "Market Data" looks for a tab named "MarketData".
                                // The same stripped text becomes the new tab's Name, since WPF
                                // element names cannot contain spaces.
                                categoryTabItem = xamRibbon.Tabs.FirstOrDefault(t => t.Name == category.EnglishName.Replace(" ", ""));
                            }

                            if (category != null && categoryTabItem == null)
                            {
                                //Should create a TabItem
                                categoryTabItem = new RibbonTabItem { Name = category.EnglishName.Replace(" ", ""), Tag = category.Order };
                                // The tab keeps category.Order in Tag for the ordering below. Its
                                // header follows the category's Name through a one-way binding,
                                // while lookups keep using the EnglishName.
                                Binding binding = new Binding("Name") { Source = category, Mode = BindingMode.OneWay };
                                categoryTabItem.SetBinding(HeaderedContentControl.HeaderProperty, binding);
                                var order = category.Order;

                                // Keeps tabs in ascending Tag order. An empty ribbon appends, an
                                // order at or past the last tab's appends, and an order at or
                                // before the first tab's goes to the front; otherwise the loop
                                // inserts before the first tab whose Tag is null or at least the
                                // order. Example: Tags 1, 5, 9 and order 6 insert at index 2,
                                // before 9. A tie with the last tab goes after it, while a tie
                                // with the first or a middle tab goes before it.
                                if (xamRibbon.Tabs.Count == 0)
                                {
                                    xamRibbon.Tabs.Add(categoryTabItem);
                                }
                                else if (xamRibbon.Tabs[xamRibbon.Tabs.Count - 1].Tag != null &&
                                         order >= (int)xamRibbon.Tabs[xamRibbon.Tabs.Count - 1].Tag)
                                {
                                    xamRibbon.Tabs.Add(categoryTabItem);
                                }
                                else if (xamRibbon.Tabs[0].Tag != null && order <= (int)xamRibbon.Tabs[0].Tag)
                                {
                                    xamRibbon.Tabs.Insert(0, categoryTabItem);
                                }
                                else
                                    for (var i = 0; i < xamRibbon.Tabs.Count; i++)
                                    {
                                        // A tab with a null Tag, such as the tabs created for
                                        // views without a category, ends the search, so the new
                                        // tab goes before it. The loop always inserts: either the
                                        // last tab has a null Tag, or its Tag exceeds the order,
                                        // since equal or larger orders were appended above.
                                        if (xamRibbon.Tabs[i].Tag == null || (int)xamRibbon.Tabs[i].Tag >= order)
                                        {
                                            xamRibbon.Tabs.Insert(i, categoryTabItem);
                                            break;
                                        }
                                    }
                            }
                            //Find Sub Category
                            object viewSubCategory = viewUIElement.GetValue(NavigationControlsAttachedProperties.SubCategoryProperty);
                            if (viewSubCategory != null)
                            {
                                var subCategory = viewSubCategory as SubCategory;
                                RibbonGroup subCategoryItem = null;

                                // Sub-category groups are looked up only inside this view's
                                // category tab, matched on EnglishName with spaces stripped, as
                                // tabs are. Every group this method adds to a category tab carries
                                // an int Tag (the sub-category Order here, 0 for the unnamed
                                // group), which the casts below rely on.
                                if (subCategory != null && categoryTabItem != null)
                                {
                                    subCategoryItem = categoryTabItem.RibbonGroups.FirstOrDefault(g => g.Name == subCategory.EnglishName.Replace(" ", ""));
                                    if (subCategoryItem == null)
                                    {
                                        subCategoryItem = new RibbonGroup { Name = subCategory.EnglishName.Replace(" ", "") };
                                        subCategoryItem.Tag = subCategory.Order;
                                        Binding binding = new Binding("Name") { Source = subCategory, Mode = BindingMode.OneWay };
                                        subCategoryItem.SetBinding(RibbonGroup.CaptionProperty, binding);
                                        var order = subCategory.Order;
                                        // Same ordering as for tabs. Example: groups tagged 0 and
                                        // 3 with a new order of 2 pass neither end check, so the
                                        // loop inserts at index 1.
                                        if (categoryTabItem.RibbonGroups.Count == 0)
                                        {
                                            categoryTabItem.RibbonGroups.Add(subCategoryItem);
                                        }
                                        else if (order >= (int)categoryTabItem.RibbonGroups[categoryTabItem.RibbonGroups.Count - 1].Tag)
                                        {
                                            categoryTabItem.RibbonGroups.Add(subCategoryItem);
                                        }
                                        else if (order <= (int)categoryTabItem.RibbonGroups[0].Tag)
                                        {
                                            categoryTabItem.RibbonGroups.Insert(0, subCategoryItem);
                                        }
                                        else
                                            for (var i = 0; i < categoryTabItem.RibbonGroups.Count; i++)
                                            {
                                                if ((int)categoryTabItem.RibbonGroups[i].Tag >= order)
                                                {
                                                    categoryTabItem.RibbonGroups.Insert(i, subCategoryItem);
                                                    break;
                                                }
                                            }
                                    }
                                }
                                // Within the group, the view itself is placed by its own Order
                                // attached property.
                                PutElementInOrder(viewUIElement, subCategoryItem);
                            }
                            else
                            {
                                // Views with a category but no sub-category share one group per
                                // tab, which has an empty caption and Tag 0 and is found again by
                                // its unset Name.
                                RibbonGroup ribbonGroupItem = null;
                                if (categoryTabItem != null)
                                {
                                    ribbonGroupItem = categoryTabItem.RibbonGroups.FirstOrDefault(g => g.Name == "");
                                    if (ribbonGroupItem == null)
                                    {
                                        ribbonGroupItem = new RibbonGroup { Caption = "", Tag = 0 };
                                        categoryTabItem.RibbonGroups.Add(ribbonGroupItem);
                                    }
                                }
                                PutElementInOrder(viewUIElement, ribbonGroupItem);
                            }


                        }
                        else
                        {
                            // A view without a category gets its own tab, titled by its ToString
                            // and holding one untitled group; this tab has no Tag.
                            var tab = new RibbonTabItem { Header = view.ToString() };
                            var group = new RibbonGroup();
                            group.Items.Add(view);
                            tab.RibbonGroups.Add(group);
                            xamRibbon.Tabs.Add(tab);


                        }

                    }
                }
            }
            if (xamRibbon.Tabs.Count > 0)
            {
                // Runs after every placed view, so the first tab is reselected each time content
                // is added through this method.
                xamRibbon.Tabs[0].IsSelected = true;
            }
        }

        /// <summary>
        /// Inserts the element into the group so that items stay in ascending Order
        /// attached-property value. A missing, non-int or negative Order counts as 0. If the first
        /// or last item, or any item the loop reaches, has a null Order, the element is simply
        /// appended. Items that are not DependencyObjects count as order 0. Example: item orders 1,
        /// 4, 7 and a needed order of 5 insert at index 2, before 7.
        /// </summary>
        private void PutElementInOrder(UIElement element, RibbonGroup group)
        {
            int neededOrder = 0;
            var neededOrderObject = element.GetValue(NavigationControlsAttachedProperties.OrderProperty);
            if (neededOrderObject is int)
                if ((int)neededOrderObject >= 0) neededOrder = (int)neededOrderObject;

            if (group.Items.Count == 0)
            {
                group.Items.Add(element);
            }
            else
            {

                DependencyObject lastItem = group.Items[group.Items.Count - 1] as DependencyObject;
                object lastOrder = 0;
                if (lastItem != null)
                {
                    lastOrder = lastItem.GetValue(NavigationControlsAttachedProperties.OrderProperty);
                    if (lastOrder == null)
                    {
                        group.Items.Add(element);
                        return;

                    }
                }

                DependencyObject firstItem = group.Items[0] as DependencyObject;
                object firstOrder = 0;
                if (firstItem != null)
                {
                    firstOrder = firstItem.GetValue(NavigationControlsAttachedProperties.OrderProperty);
                    if (firstOrder == null)
                    {
                        group.Items.Add(element);
                        return;

                    }
                }


                // Ties follow the tab rule: an order equal to the last item's appends, and one
                // equal to the first item's goes to the front.
                if (neededOrder >= (int)lastOrder)
                {
                    group.Items.Add(element);
                }
                else if (neededOrder <= (int)firstOrder)
                {
                    group.Items.Insert(0, element);
                }
                else
                    for (var i = 0; i < group.Items.Count; i++)
                    {
                        DependencyObject thisItem = group.Items[i] as DependencyObject;
                        object thisOrder = 0;
                        if (thisItem != null)
                        {
                            thisOrder = thisItem.GetValue(NavigationControlsAttachedProperties.OrderProperty);
                            if (thisOrder == null)
                            {
                                group.Items.Add(element);
                                return;

                            }
                        }

                        if ((int)thisOrder >= neededOrder)
                        {
                            group.Items.Insert(i, element);
                            break;
                        }
                    }
            }
        }
        /// <summary>
        /// Undoes AddViewToRegion. Tabs and contextual tab groups are removed directly, and a
        /// RibbonGroup is removed from the first tab that holds it. Any other view is taken out of
        /// whichever groups contain it.
        /// </summary>
        private void RemoveViewFromRegion(object view, XamRibbon xamRibbon)
        {
            // Handle removing RibbonTabItems
            RibbonTabItem tabItem = view as RibbonTabItem;
            if (tabItem != null)
            {
                xamRibbon.Tabs.Remove(tabItem);
                return;
            }

            // Handle removing ContextualTabGroups
            ContextualTabGroup contextualTabGroup = view as ContextualTabGroup;
            if (contextualTabGroup != null)
            {
                xamRibbon.ContextualTabGroups.Remove(contextualTabGroup);
                return;
            }

            // Handle removing RibbonGroups
            RibbonGroup ribbonGroup = view as RibbonGroup;
            if (ribbonGroup != null)
            {
                foreach (RibbonTabItem ribbonTabItem in xamRibbon.Tabs)
                {
                    if (ribbonTabItem.RibbonGroups.Remove(ribbonGroup))
                        break;
                }
                return;
            }
            // Empty groups and tabs are collected and removed after each loop, so no collection is
            // changed while it is being enumerated. Every group left empty and every tab left with
            // no groups is removed, including ones that never held this view.
            List<RibbonTabItem> removedTabItems = new List<RibbonTabItem>();
            foreach (RibbonTabItem tab in xamRibbon.Tabs)
            {
                List<RibbonGroup> removedGroup = new List<RibbonGroup>();
                foreach (RibbonGroup group in tab.RibbonGroups)
                {
                    // Every group of every tab is checked; the scan does not stop at the first
                    // match.
                    if (group.Items.Contains(view))
                    {
                        group.Items.Remove(view);
                    }
                    if (group.Items.Count == 0)
                    {
                        removedGroup.Add(group);
                    }


                }
                foreach (RibbonGroup group in removedGroup)
                {
                    tab.RibbonGroups.Remove(group);
                }
                if (tab.RibbonGroups.Count == 0)
                {
                    removedTabItems.Add(tab);
                }

            }
            foreach (RibbonTabItem removedTabItem in removedTabItems)
            {
                xamRibbon.Tabs.Remove(removedTabItem);
            }
        }
    }

}
