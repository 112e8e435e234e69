// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands), written for this project from its callers.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// A command that runs one delegate and asks another whether it may run (no second delegate:
    /// always). RaiseCanExecuteChanged tells the command's users to ask again.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> executeMethod;
        private readonly Func<object, bool> canExecuteMethod;
        private readonly CanExecuteChangedHandlers handlers = new CanExecuteChangedHandlers();

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            add { handlers.Add(value); }
            remove { handlers.Remove(value); }
        }

        public void RaiseCanExecuteChanged()
        {
            handlers.Raise(this);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return canExecuteMethod == null || canExecuteMethod(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            executeMethod(parameter);
        }
    }

    /// <summary>A delegate command whose delegates take a parameter of type T.</summary>
    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(executeMethod == null ? null : (Action<object>)(o => executeMethod((T)o)),
                   canExecuteMethod == null ? null : (Func<object, bool>)(o => canExecuteMethod((T)o)))
        {
        }

        public bool CanExecute(T parameter)
        {
            return ((ICommand)this).CanExecute(parameter);
        }

        public void Execute(T parameter)
        {
            ((ICommand)this).Execute(parameter);
        }
    }

    /// <summary>A delegate command whose delegates take no parameter.</summary>
    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(executeMethod == null ? null : (Action<object>)(o => executeMethod()),
                   canExecuteMethod == null ? null : (Func<object, bool>)(o => canExecuteMethod()))
        {
        }

        public bool CanExecute()
        {
            return ((ICommand)this).CanExecute(null);
        }

        public void Execute()
        {
            ((ICommand)this).Execute(null);
        }
    }
}
