/*
 * Contract for a registry of navigation command descriptors. Descriptors can be registered and
 * unregistered, listed as a BindingList, and looked up by function code or by English name. The
 * registry also reports whether a descriptor is available, builds a UI element for a descriptor on
 * a page, and sets up categories and subcategories.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services
{
    public interface INavigationService
    {
        void RegisterViewNavigationCommand(INavigationCommandDescryptor navigationCommandDescryptor);
        void UnRegisterViewNavigationCommand(INavigationCommandDescryptor navigationCommandDescryptor);
        INavigationCommandDescryptor GetCommandDescriptorByFC(string functionCode);
        BindingList<INavigationCommandDescryptor> GetRegisteredNavigationCommandsDescryptors();
        bool IsNavigationCoomandAvailable(INavigationCommandDescryptor navigationCommandDescryptor);
        /// <summary>
        /// Has the same signature as INavigationControlConstructor.ConstructUIElement.
        /// </summary>
        UIElement ConstructUIElement(INavigationCommandDescryptor command, Page window);
        INavigationCommandDescryptor GetCommandDescryptorByEnglishName(string commandDescryptorByEnglishName);
        void ConstructCategoriesAndSubCategories();
        int GetMaxSequence(string masterFunctionCode);
    }
}
