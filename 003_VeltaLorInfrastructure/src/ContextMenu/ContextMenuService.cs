using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.ContextMenu
{
    /// <summary>
    /// The command registry behind the screens' command menus. A menu entry runs its command with
    /// the screen's page, the screen's object of the command's target type (stored under the
    /// type's name) and the parameters the screen fills for that function code and mode.
    /// </summary>
    public class ContextMenuService : IContextMenuService
    {
        private readonly List<GlobalCommand> _commands = new List<GlobalCommand>();

        public void RegisterCommand(GlobalCommand command)
        {
            if (command == null)
                return;
            lock (_commands)
            {
                if (!_commands.Contains(command))
                    _commands.Add(command);
            }
        }

        public void RefreshRegisteredCommands()
        {
            foreach (GlobalCommand command in GetCommands(null, null))
            {
                if (command.Command != null)
                    command.Command.RaiseCanExecuteChanged();
            }
        }

        public void InjectCommands(IContextMenuViewer viewer, string functionCode, params string[] commandModes)
        {
            var viewModel = viewer as ViewModelBase;
            if (viewModel == null)
                return;

            foreach (GlobalCommand command in GetCommands(functionCode, null))
            {
                if (commandModes != null && commandModes.Length > 0 && !commandModes.Contains(command.CommandMode))
                    continue;

                GlobalCommand globalCommand = command;
                viewModel.CommandMenuItems.Add(new DataItem
                {
                    Name = InfrastructureFacade.Instance.Localization.IsEnglish ? globalCommand.Text : globalCommand.ArabicText,
                    IsCheckable = false,
                    Command = new DelegateCommand<object>(
                        parameter =>
                        {
                            Run(globalCommand, BuildArguments(viewer, viewModel, globalCommand));
                            viewModel.OnCommandExecuted(globalCommand.FunctionCode, globalCommand.CommandMode);
                        },
                        parameter => globalCommand.Command != null && globalCommand.Command.CanExecute(BuildArguments(viewer, viewModel, globalCommand)))
                });
            }
        }

        public void Execute(GlobalCommandEventArgs args, string functionCode, string commandMode = null)
        {
            foreach (GlobalCommand command in GetCommands(functionCode, commandMode))
                Run(command, args);
        }

        private static void Run(GlobalCommand command, GlobalCommandEventArgs args)
        {
            if (command.Command != null && command.Command.CanExecute(args))
                command.Command.Execute(args);
        }

        private static GlobalCommandEventArgs BuildArguments(IContextMenuViewer viewer, ViewModelBase viewModel, GlobalCommand command)
        {
            var args = new GlobalCommandEventArgs { Data = new Dictionary<string, object>() };

            var container = viewModel.OwnerView as IContextMenuViewerContainer;
            if (container != null)
                args.Window = container.Window;

            if (command.TargetType != null)
                args.Data[command.TargetType.Name] = viewer.GetContextParameterValue(command.TargetType);

            Dictionary<string, object> parameters = viewer.FillParameters(command.FunctionCode, command.CommandMode);
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                    args.Data[parameter.Key] = parameter.Value;
            }
            return args;
        }

        private List<GlobalCommand> GetCommands(string functionCode, string commandMode)
        {
            lock (_commands)
            {
                return _commands.Where(c => (functionCode == null || c.FunctionCode == functionCode) &&
                                            (commandMode == null || c.CommandMode == commandMode))
                                .ToList();
            }
        }
    }
}
