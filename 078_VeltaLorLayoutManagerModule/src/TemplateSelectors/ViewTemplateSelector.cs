/*
 * Picks the data template for a ViewMetaData item. An item whose View is a LayoutManagerView gets
 * "WindowsManagerDataTemplate", any other item with a non-null View gets "ViewDataTemplate", and
 * anything else gets null, which leaves the choice to WPF's default handling.
 */
using System.Windows;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.TemplateSelectors
{
    public class ViewTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (item != null && item is ViewMetaData)
            {
                var model = item as ViewMetaData;
                if (model.View != null)
                {
                    if (model.View is Views.LayoutManagerView)
                    {
                        return element.FindResource("WindowsManagerDataTemplate") as DataTemplate;
                    }
                    else { return element.FindResource("ViewDataTemplate") as DataTemplate; }
                }
            }
            return null;
        }
    }
}
