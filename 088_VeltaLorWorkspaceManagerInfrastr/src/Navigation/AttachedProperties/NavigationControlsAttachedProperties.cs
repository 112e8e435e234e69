using System.Windows;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.AttachedProperties
{
    /// <summary>
    /// Places a navigation control in the ribbon: its category (tab), sub category (group) and order
    /// inside the group. An element that carries none reads back null.
    /// </summary>
    public static class NavigationControlsAttachedProperties
    {
        public static readonly DependencyProperty CategoryProperty =
            DependencyProperty.RegisterAttached("Category", typeof(Category),
                typeof(NavigationControlsAttachedProperties), new FrameworkPropertyMetadata(null));

        public static Category GetCategory(DependencyObject obj)
        {
            return (Category)obj.GetValue(CategoryProperty);
        }

        public static void SetCategory(DependencyObject obj, Category value)
        {
            obj.SetValue(CategoryProperty, value);
        }

        public static readonly DependencyProperty SubCategoryProperty =
            DependencyProperty.RegisterAttached("SubCategory", typeof(SubCategory),
                typeof(NavigationControlsAttachedProperties), new FrameworkPropertyMetadata(null));

        public static SubCategory GetSubCategory(DependencyObject obj)
        {
            return (SubCategory)obj.GetValue(SubCategoryProperty);
        }

        public static void SetSubCategory(DependencyObject obj, SubCategory value)
        {
            obj.SetValue(SubCategoryProperty, value);
        }

        public static readonly DependencyProperty OrderProperty =
            DependencyProperty.RegisterAttached("Order", typeof(object),
                typeof(NavigationControlsAttachedProperties), new FrameworkPropertyMetadata(null));

        public static object GetOrder(DependencyObject obj)
        {
            return obj.GetValue(OrderProperty);
        }

        public static void SetOrder(DependencyObject obj, object value)
        {
            obj.SetValue(OrderProperty, value);
        }
    }
}
