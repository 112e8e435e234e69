/*
 * Shared application-wide commands. The exit, workspace save and workspace load commands are
 * composites that other commands can be registered into. The language, number-language and theme
 * delegate commands stay null until something assigns them.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace VeltaLor.Infrastructure.Commands
{
    public static class GlobalCommands
    {
        public static CompositeCommand ExitCommand = new CompositeCommand();
        public static CompositeCommand SaveWorkSpaceCommand = new Microsoft.Practices.Prism.Commands.CompositeCommand();
        public static CompositeCommand LoadWorkSpaceCommand = new Microsoft.Practices.Prism.Commands.CompositeCommand();
        public static DelegateCommand<String> ShellLanguageCommand { get; set; }
        public static DelegateCommand<String> ShellEnglishNumbersLanguageCommand { get; set; }
        public static DelegateCommand<String> ApplicationThemeCommand { get; set; }
    }
}
