/*
 * Describes a navigation command that has no label or image, only a key, a target type, a category
 * placement and an optional Prism DelegateCommand. When built with delegates, it passes the
 * command's CanExecuteChanged on as a change of IsEnabled, so a view bound to IsEnabled refreshes
 * whenever the command re-evaluates its state.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures
{


    public class ControlCommandCommandDescryptor : INavigationCommandDescryptor, INotifyPropertyChanged
    {
        private Category _cat;
        private SubCategory _subCat;


        /// <summary>
        /// This constructor leaves Command null, which IsEnabled treats as always enabled.
        /// </summary>
        public ControlCommandCommandDescryptor(string key, Type type)
        {
            Type = type;
            Key = key;
        }

        public ControlCommandCommandDescryptor(string key, Type type, Action<INavigationCommandDescryptorEventArgs> execute, Func<INavigationCommandDescryptorEventArgs, bool> canExecute)
            : this(key, type)
        {
            Command = new DelegateCommand<INavigationCommandDescryptorEventArgs>(execute, canExecute);
            // Without this subscription, raising CanExecuteChanged on the command would not reach
            // bindings on IsEnabled.
            Command.CanExecuteChanged += CommandCanExecuteChanged;
        }

        private void CommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsEnabled");
        }


        public int Order { get; set; }

        /// <summary>
        /// Unlike the visible descriptors, Cat and SubCat raise no change notification.
        /// </summary>
        public Category Cat
        {
            get { return _cat; }
            set { _cat = value; }
        }

        public SubCategory SubCat
        {
            get { return _subCat; }
            set { _subCat = value; }
        }

        public DelegateCommand<INavigationCommandDescryptorEventArgs> Command { get; private set; }

        private string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private Type _type;
        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string FunctionCode { get; set; }




        public bool IsEnabled
        {
            get
            {
                // canExecute receives a new, empty event-args object rather than the arguments of
                // a real execution, so it must not depend on their contents.
                return Command == null || Command.CanExecute(new NavigationCommandDescryptorEventArgs());
            }
        }

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by properties when they change. 
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
