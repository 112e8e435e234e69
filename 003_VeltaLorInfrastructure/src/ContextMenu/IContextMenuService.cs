namespace VeltaLor.Infrastructure.ContextMenu
{
    /// <summary>
    /// Holds the application-wide commands the modules register, puts them in the screens'
    /// command menus and runs them by function code and command mode.
    /// </summary>
    public interface IContextMenuService
    {
        void RegisterCommand(GlobalCommand command);

        /// <summary>
        /// Makes the registered commands ask again whether they can run (after log in or out).
        /// </summary>
        void RefreshRegisteredCommands();

        /// <summary>
        /// Adds to the viewer's command menu the registered commands of the function code, only
        /// those of the given modes when any are given.
        /// </summary>
        void InjectCommands(IContextMenuViewer viewer, string functionCode, params string[] commandModes);

        /// <summary>
        /// Runs the registered commands of the function code (of the mode, when one is given) that
        /// can run with these arguments.
        /// </summary>
        void Execute(GlobalCommandEventArgs args, string functionCode, string commandMode = null);
    }
}
