/*
 * Picks the template for a WindowMetaData item. It returns "CurrentWindowDataTemplate" when one of
 * the window's views is a visual ancestor of the container, meaning the item is being drawn inside
 * that window, and "WindowDataTemplate" otherwise. It returns null when the container is not a
 * FrameworkElement, the item is some other type, or the item's Window is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.TemplateSelectors
{
    public class WindowTemplateSelector : DataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null && item != null && item is WindowMetaData)
            {
                var model = item as WindowMetaData;
                if (model.Window != null)
                {
                    bool iscurrent = false;
                    // Every view is checked even after a match; the break below leaves only the
                    // ancestor walk, and iscurrent stays true once set.
                    foreach (var viewMetadata in model.Views)
                    {
                        // The walk starts at the container's parent, so the container itself is
                        // never compared, and it climbs until the root returns null.
                        DependencyObject parent = VisualTreeHelper.GetParent(element);
                        while (parent != null)
                        {
                            if (viewMetadata.View == parent)
                            {
                                iscurrent = true;
                                break;
                            }

                            parent = VisualTreeHelper.GetParent(parent);
                        }
                    }
                    if (iscurrent)
                    {
                        return element.FindResource("CurrentWindowDataTemplate") as DataTemplate;
                    }
                    else
                    {
                        return element.FindResource("WindowDataTemplate") as DataTemplate;
                    }
                }
            }
            return null;
        }
    }
}
