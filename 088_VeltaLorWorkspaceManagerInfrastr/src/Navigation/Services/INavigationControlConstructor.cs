/*
 * Contract for building the UI element for a navigation command on a given page. It also has a
 * WindowClosing method that takes the page.
 */
using System.Windows;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services
{
    public interface INavigationControlConstructor
    {
        UIElement ConstructUIElement(INavigationCommandDescryptor command, Page window);
        void WindowClosing(Page window);
    }
}
