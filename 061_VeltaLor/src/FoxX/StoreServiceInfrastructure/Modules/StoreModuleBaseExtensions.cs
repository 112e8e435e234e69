/*
 * Holds the shared handlers that both store module bases subscribe to the store login and logout
 * events. Each handler resolves the context menu service from the global container and makes it
 * refresh its registered commands. The user argument and the logoutFromRibbon flag are never read.
 */
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Modules
{
    public static class StoreModuleBaseExtensions
    {
        public static void UserLoggedInHandler(User user)
        {
            IContextMenuService contextMenu = InfrastructureFacade.Instance.Container.Resolve<IContextMenuService>();
            contextMenu.RefreshRegisteredCommands();
        }

        public static void UserLoggedOutHandler(bool logoutFromRibbon)
        {
            IContextMenuService contextMenu = InfrastructureFacade.Instance.Container.Resolve<IContextMenuService>();
            contextMenu.RefreshRegisteredCommands();
        }
    }
}
