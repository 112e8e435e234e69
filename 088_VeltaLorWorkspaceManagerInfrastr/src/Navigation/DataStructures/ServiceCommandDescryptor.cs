/*
 * Describes a navigation command that is offered as a service rather than shown as a button: it has
 * no label or image, only a key, a target type, a keyboard key, a category placement and a Prism
 * DelegateCommand built from the execute and canExecute delegates the caller supplies.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{
    public class ServiceCommandDescryptor : INavigationCommandDescryptor
    {
        private readonly DelegateCommand<INavigationCommandDescryptorEventArgs> _command;

        public ServiceCommandDescryptor(string key, Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute, Type type, Key shortcutKey)
        {
            Key = key;
            Type = type;
            ShortcutKey = shortcutKey;
            _command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
        }

        public Category Cat { get; set; }

        public SubCategory SubCat { get; set; }

        public DelegateCommand<INavigationCommandDescryptorEventArgs> Command
        {
            get { return _command; }
        }

        public string Key { get; set; }

        public Type Type { get; set; }

        public string FunctionCode { get; set; }

        public Key ShortcutKey { get; set; }
    }
}
