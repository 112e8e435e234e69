/*
 * Wraps a GlobalCommand in a WPF routed UI command, so a context menu item gets text, a name and
 * input gestures through routing. The application command it was built from stays reachable
 * through InnerCommand.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.Infrastructure.ContextMenu
{
    public class ContextMenuItemRoutedUICommand : RoutedUICommand
    {
        public ContextMenuItemRoutedUICommand(string text, string name, Type ownerType, InputGestureCollection inputGestures, GlobalCommand innerCommand)
            : base(text, name, ownerType, inputGestures)
        {
            this.InnerCommand = innerCommand;
        }

        public GlobalCommand InnerCommand { get; set; }
    }
}
