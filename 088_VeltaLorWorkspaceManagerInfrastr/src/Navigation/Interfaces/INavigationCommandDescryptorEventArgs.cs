/*
 * Arguments passed to a descriptor's command: the descriptor itself and the page involved.
 */
using System.Windows.Controls;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces
{
    public interface INavigationCommandDescryptorEventArgs
    {
        INavigationCommandDescryptor CommandDescryptor { get; set; }
        Page Window { get; set; }
    }
}
