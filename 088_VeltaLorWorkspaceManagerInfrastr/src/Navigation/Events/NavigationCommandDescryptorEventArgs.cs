using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events
{
    /// <summary>
    /// Arguments handed to a navigation command: the descriptor that was invoked and the page it was invoked from.
    /// </summary>
    public class NavigationCommandDescryptorEventArgs : INavigationCommandDescryptorEventArgs
    {
        public INavigationCommandDescryptor CommandDescryptor { get; set; }
        public Page Window { get; set; }
    }

    /// <summary>
    /// Arguments of a list navigation command, carrying the list item the user picked.
    /// </summary>
    public class ListNavigationCommandDescryptorEventArgs : NavigationCommandDescryptorEventArgs
    {
        public ListNavigationCommandDescryptorEventArgs(INavigationCommandDescryptor commandDescryptor, Page window, object selectedItem)
        {
            CommandDescryptor = commandDescryptor;
            Window = window;
            SelectedItem = selectedItem;
        }

        public object SelectedItem { get; set; }
    }
}
