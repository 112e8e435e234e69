using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions
{
    /// <summary>
    /// Base of the modules that offer views: on initialization it registers the navigation commands
    /// of its views with the navigation service, which places them in the shell's navigation area.
    /// </summary>
    public abstract class ViewsModuleBase : IModuleBase, IViewsContainer
    {
        private readonly INavigationService _navigationService;

        protected ViewsModuleBase(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override void Initialize()
        {
            INavigationCommandDescryptor[] descryptors = GetViewsNavigationCommandsDescryptors();
            if (descryptors == null)
                return;

            foreach (INavigationCommandDescryptor descryptor in descryptors)
            {
                if (descryptor != null)
                    _navigationService.RegisterViewNavigationCommand(descryptor);
            }
        }

        public abstract INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors();
    }
}
