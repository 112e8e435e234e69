/*
 * Lets a strategy say whether it handles an element, then show or clear an error on it.
 */
using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public interface IErrorDisplayStrategy
    {
        bool CanDisplayForElement(FrameworkElement element);
        void DisplayError(FrameworkElement element, string errorMessage);
        void ClearError(FrameworkElement element);
    }
}
