/*
 * Base of every screen's view model: display name and placement for the windows manager, busy
 * flag, link context, the screen's command menu items, and the handlers that follow language and
 * theme changes while the screen is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Theming.Events;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    public abstract class ViewModelBase : INotifyPropertyChanged, IContextMenuViewer
    {
        /// <summary>
        /// The dispatcher of the thread that created the view model (the UI thread).
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher { get; } = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        /// <summary>
        /// The page (window) that shows this view model's view.
        /// </summary>
        public System.Windows.Controls.Page Window { get; set; }

        /// <summary>
        /// Casts a value to the type of the given holder; lets an anonymous type be named by example.
        /// </summary>
        protected T Cast<T>(T typeHolder, object value)
        {
            return (T)value;
        }

        /// <summary>
        /// Shows the application's message box over this view model's view; the message stands for
        /// either language text left empty.
        /// </summary>
        public System.Windows.MessageBoxResult ShowCustomMessageBox(System.Windows.MessageBoxButton buttons, string message, string arTitle, string enTitle, string arMessage = "", string enMessage = "")
        {
            return VeltaLor.Infrastructure.Controls.Dialog.CustomMessageBox.ShowMessage(arTitle, enTitle,
                string.IsNullOrEmpty(arMessage) ? message : arMessage, string.IsNullOrEmpty(enMessage) ? message : enMessage, buttons, OwnerView);
        }

        private bool _isBusy;
        private LinkContext _selectedLinkContext;
        private DataItemCollection _commandMenuItems;
        private bool _handlersAttached;
        private SubscriptionToken _themeChangedToken;

        protected ViewModelBase()
        {
            AttachHandlers();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string DisplayName { get; set; }

        public virtual string ViewID { get; set; }

        public LogicalRegion LogicalRegion { get; set; }

        public double PreferdWidth { get; set; }

        public double PreferdHeight { get; set; }

        public virtual FoxViewBase OwnerView { get; set; }

        /// <summary>
        /// Set by the windows manager once the view is shown.
        /// </summary>
        public bool ViewLoaded { get; set; }

        /// <summary>
        /// True once ViewClosing has run.
        /// </summary>
        public bool ViewCloseRequested { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public virtual LinkContext SelectedLinkContext
        {
            get { return _selectedLinkContext; }
            set
            {
                _selectedLinkContext = value;
                OnPropertyChanged("SelectedLinkContext");
            }
        }

        /// <summary>
        /// The screen's menu items, built on first read by ConstructCustomContextMenuItems and
        /// rebuilt when the language changes.
        /// </summary>
        public DataItemCollection CommandMenuItems
        {
            get
            {
                if (_commandMenuItems == null)
                {
                    _commandMenuItems = new DataItemCollection();
                    ConstructCustomContextMenuItems();
                }
                return _commandMenuItems;
            }
        }

        public IWindowsManagerServiceFacade WindowsManagerServiceFacade
        {
            get { return InfrastructureFacade.Instance.Container.Resolve<IWindowsManagerServiceFacade>(); }
        }

        protected virtual void ConstructCustomContextMenuItems()
        {
        }

        public virtual object GetContextParameterValue(Type commandType)
        {
            return null;
        }

        /// <summary>
        /// The registry of the application-wide commands this screen puts in its menu and runs.
        /// </summary>
        public IContextMenuService ContextMenuService
        {
            get { return InfrastructureFacade.Instance.Container.Resolve<IContextMenuService>(); }
        }

        /// <summary>
        /// The data a command of this function code and mode needs from the screen.
        /// </summary>
        public virtual Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Starts following language and theme changes; calling it again does nothing.
        /// </summary>
        public void AttachHandlers()
        {
            if (_handlersAttached)
                return;
            _handlersAttached = true;
            InfrastructureFacade.Instance.Localization.PropertyChanged += LocalizationPropertyChanged;
            _themeChangedToken = InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ApplicationThemeChangedEvent>().Subscribe(ApplicationThemeChangedEventHandler, ThreadOption.PublisherThread, true);
        }

        public void ReleaseHandlers()
        {
            if (!_handlersAttached)
                return;
            _handlersAttached = false;
            InfrastructureFacade.Instance.Localization.PropertyChanged -= LocalizationPropertyChanged;
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ApplicationThemeChangedEvent>().Unsubscribe(_themeChangedToken);
        }

        /// <summary>
        /// Rebuilds the menu items in the new language and refreshes the display name.
        /// </summary>
        protected virtual void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_commandMenuItems != null)
            {
                _commandMenuItems.Clear();
                ConstructCustomContextMenuItems();
            }
            OnPropertyChanged("DisplayName");
        }

        public virtual void ApplicationThemeChangedEventHandler(object obj)
        {
        }

        public virtual void SaveuniqueState()
        {
        }

        public virtual void LoadUniqueState()
        {
        }

        public virtual void LoadRawState()
        {
        }

        public virtual void ViewClosing()
        {
            ViewCloseRequested = true;
            ReleaseHandlers();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            OnPropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// Raised after one of the screen's command menu items has run its command.
        /// </summary>
        public event EventHandler<CommandExecutedEventArgs> CommandExecuted;

        internal void OnCommandExecuted(string functionCode, string commandMode)
        {
            EventHandler<CommandExecutedEventArgs> handler = CommandExecuted;
            if (handler != null)
                handler(this, new CommandExecutedEventArgs { FunctionCode = functionCode, CommandMode = commandMode });
        }
    }
}
