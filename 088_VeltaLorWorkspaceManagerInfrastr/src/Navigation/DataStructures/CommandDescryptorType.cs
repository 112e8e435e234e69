/*
 * Lists three kinds of command descriptor: Button, ListItem and Progress.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{
    public enum CommandDescryptorType
    {
        Button,
        ListItem,
        Progress
    }
}
