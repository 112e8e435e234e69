// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// A command made of registered commands: it can execute when every registered command can, and
    /// executing it executes each of them with the same parameter.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> registeredCommands = new List<ICommand>();
        private readonly CanExecuteChangedHandlers handlers = new CanExecuteChangedHandlers();

        public event EventHandler CanExecuteChanged
        {
            add { handlers.Add(value); }
            remove { handlers.Remove(value); }
        }

        public void RegisterCommand(ICommand command)
        {
            lock (registeredCommands)
                registeredCommands.Add(command);
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            handlers.Raise(this);
        }

        public void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (registeredCommands)
                removed = registeredCommands.Remove(command);
            if (!removed)
                return;
            command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
            handlers.Raise(this);
        }

        public bool CanExecute(object parameter)
        {
            ICommand[] commands = Snapshot();
            return commands.Length > 0 && commands.All(c => c.CanExecute(parameter));
        }

        public void Execute(object parameter)
        {
            foreach (ICommand command in Snapshot())
                command.Execute(parameter);
        }

        private ICommand[] Snapshot()
        {
            lock (registeredCommands)
                return registeredCommands.ToArray();
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            handlers.Raise(this);
        }
    }
}
