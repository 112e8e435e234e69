/*
 * Internal contract for something that supplies an array of navigation command descriptors.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces
{
    internal interface IViewsContainer
    {
        INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors();
    }
}
