/*
 * Wraps every screen's content in an adorned grid so a loading overlay can cover it and a
 * confirmation dialog can sit on top of it, and ties the screen's lifetime to the view model held
 * in its DataContext. Loaded and Unloaded attach and release the model's handlers. StartBusyTask
 * and EndBusyTask switch the model's IsBusy flag and the overlay together, and they remember and
 * restore keyboard focus across the busy period. CallLongRunningMethod runs work on a background
 * task and shows the overlay only when the work outlasts 500 ms. Key handling swallows input while
 * busy, closes the screen on Escape, and forwards function keys to main-window commands that the
 * screen does not claim itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.WindowsManagerServiceFacade;
using Page = System.Windows.Controls.Page;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// The base view to be inherithed from Framework Views
    /// </summary>
    public class FoxViewBase : UserControl, IViewbase, IViewbaseFacade, IDisposable, IContextMenuViewerContainer
    {
        /// <summary>
        /// The three settings commands are created only outside design mode, so in the designer
        /// these fields stay null unless a derived class assigns them.
        /// </summary>
        private ICommand _saveSettingsAsDefaultCommand;
        private ICommand _restoreDefaultSettingsCommand;
        private ICommand _resetSettingsCommand;
        /// <summary>
        /// Set by ShowConfirmation and cleared by CloseConfirmation; while it is non-null, Escape
        /// is passed on to the dialog instead of closing the screen.
        /// </summary>
        protected InternalConfirmationDialog InternalConfirmationDialog;
        private int _requestedBusyTaskViewer;
        /// <summary>
        /// Element that had keyboard focus when the overlay was shown; EndBusyTask refocuses it if
        /// it is still inside this screen.
        /// </summary>
        private IInputElement BeforeBusyTask_FocusedElement;

        /// <summary>
        /// Gets or sets whether the default command menu items are placed first.
        /// </summary>
        public bool IsDefaultCommandMenuItemsFirst { get; set; }

        /// <summary>
        /// Gets or sets the content pane in the case of a request issues the printing of a mdi view.
        /// </summary>
        /// <value>
        /// The content pane.
        /// </value>
        public Infragistics.Windows.DockManager.ContentPane ContentPane { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FoxViewBase" /> class.
        /// </summary>
        public FoxViewBase()
        {
            // In the designer the view gets none of the runtime wiring: no localization lookup, no
            // grid list, no load handlers and no commands.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                AllowDrop = true;
                // Flow direction follows the application's localization, so right-to-left
                // languages mirror the whole screen.
                FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;

                // Grids registered in this list are disposed together by Dispose.
                ViewGrids = new List<FoxXGridControl>();

                // Loaded and Unloaded may fire more than once, for example when the view is moved
                // between containers, so handler attach and release stay paired through these two
                // events.
                Loaded += ViewLoaded;
                Unloaded += ViewUnloaded;

                _saveSettingsAsDefaultCommand = new DelegateCommand<object>(SaveSettingsAsDefault);
                _restoreDefaultSettingsCommand = new DelegateCommand<object>(RestoreDefaultSettings);
                _resetSettingsCommand = new DelegateCommand<object>(ResetSettings);
            }
        }
        
        /// <summary>
        /// These handlers ignore their parameter and act on Model, which is null whenever the
        /// DataContext is not a ViewModelBase.
        /// </summary>
        private void ResetSettings(object obj)
        {
            Model.LoadRawState();
        }

        private void RestoreDefaultSettings(object obj)
        {
            Model.LoadUniqueState();
        }

        private void SaveSettingsAsDefault(object obj)
        {
            Model.SaveuniqueState();
        }

        /// <summary>
        /// Model is the DataContext read as ViewModelBase, so any other DataContext type gives
        /// null; setting it replaces the DataContext that bindings inside the screen inherit.
        /// </summary>
        public virtual ViewModelBase Model
        {
            get
            {
                return DataContext as ViewModelBase;
            }
            set
            {
                DataContext = value;
            }
        }


        /// <summary>
        /// Gets whether the view is autohidden or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is auto hidden]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAutoHidden { get; set; }

        /// <summary>
        /// Static, so a single value is shared by every screen in the process.
        /// </summary>
        public static FoxViewBase LinkingSourceView { get; set; }

        #region Commands

        /// <summary>
        /// The save settings as default command
        /// </summary>
        public virtual ICommand SaveSettingsAsDefaultCommand
        {
            get { return _saveSettingsAsDefaultCommand; }
            set { _saveSettingsAsDefaultCommand = value; }
        }

        /// <summary>
        /// The restore default settings command
        /// </summary>
        public virtual ICommand RestoreDefaultSettingsCommand
        {
            get { return _restoreDefaultSettingsCommand; }
            set { _restoreDefaultSettingsCommand = value; }
        }

        /// <summary>
        /// The reset settings command
        /// </summary>
        public virtual ICommand ResetSettingsCommand
        {
            get { return _resetSettingsCommand; }
            set { _resetSettingsCommand = value; }
        }

        /// <summary>
        /// Gets or sets the view operations.
        /// </summary>
        /// <value>
        /// The view operations.
        /// </value>
        public virtual DataItemCollection ViewOperations
        {
            get
            {
                // Built anew on each read from the model's command menu items, leaving out those
                // marked contextual; assignments are discarded.
                return new DataItemCollection(Model.CommandMenuItems.Where(m => m.IsContextual == false));
            }
            set
            {
            } 
        }

        /// <summary>
        /// The settings command.
        /// </summary>
        public virtual ICommand SettingsCommand
        {
            // The base class returns null for the settings, filter, refresh and link commands and
            // discards assignments; derived screens can override them.
            get { return null; }
            set { }
        }

        /// <summary>
        /// The table filter command.
        /// </summary>
        public virtual ICommand FilterCommand
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The refresh command.
        /// </summary>
        public virtual ICommand RefreshCommand
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The link command.
        /// </summary>
        public virtual ICommand LinkCommand
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the first focus control.
        /// </summary>
        /// <value>
        /// The first focus control.
        /// </value>
        public virtual FrameworkElement FirstFocusControl
        {
            // Falls back to the view itself when Content is not a FrameworkElement, so the result
            // is never null.
            get { return Content as FrameworkElement ?? this; }
        }

        /// <summary>
        /// Set by ViewLoaded and not reset by ViewUnloaded; StartBusyTask treats false as a screen
        /// that is still opening.
        /// </summary>
        public bool IsViewLoaded { get; set; }
        #endregion

        #region View Loaded\Unloaded

        /// <summary>
        /// Handles the <see cref="FoxViewBase.Loaded" /> event of the view.
        /// </summary>
        /// <param name="sender">The sesnd.</param>
        /// <param name="e">The e.</param>
        private void ViewLoaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached on every Loaded, not just the first, because ViewUnloaded
            // releases them each time.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (Model != null)
                {
                    Model.AttachHandlers();
                }

                //Refresca el Focus en caso que se cierre alguna ventana cubriendo la vista en algun momento 
                if (Model != null && FirstFocusControl != null && FirstFocusControl.IsEnabled && FirstFocusControl.Visibility == Visibility.Visible)
                {
                    FirstFocusControl.Focus();
                }

                // Check Window flow direction to Avalon 
                if (ContentPane != null)
                {
                    // The hosting pane may carry a different flow direction, so it is brought in
                    // line with the localization setting.
                    if (!InfrastructureFacade.Instance.Localization.FlowDirection.Equals(ContentPane.FlowDirection))
                    {
                        ContentPane.SetValue(FlowDirectionProperty, InfrastructureFacade.Instance.Localization.FlowDirection);                        
                    }
                }
            }

            // Set even in design mode, outside the runtime block above.
            IsViewLoaded = true;
        }

        /// <summary>
        /// Handles the <see cref="FoxViewBase.Unloaded" /> event of the view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ViewUnloaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (Model != null)
                {
                    Model.ReleaseHandlers();
                }
            }
        }

        #endregion

        #region wait

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // Construye el adorner para el dialog
            if (!(newContent is AdornedControl))
            {
                // Setting Content to null inside ConstructWaitAdorner re-enters this override,
                // which assigns an empty wrapper; the outer call then replaces it with the wrapper
                // that holds the real content. Only an AdornedControl ends the chain.
                ConstructWaitAdorner();
            }
        }

        /// <summary>
        /// Shows the confirmation dialog.
        /// </summary>
        public void ShowConfirmation(InternalConfirmationDialog dialog)
        {
            // The wrapper grid's first child is the original content; disabling it blocks input to
            // the screen, while the dialog, added last, is drawn above it in the same grid cell.
            InternalConfirmationDialog = dialog;
            var content = ((Content as AdornedControl).Content as Grid);
            content.Children[0].IsEnabled = false;
            content.Children.Add(dialog);
        }

        /// <summary>
        /// Closes the confirmation dialog.
        /// </summary>
        public void CloseConfirmation()
        {
            // Does nothing when no dialog is open, so a second call has no effect.
            if (InternalConfirmationDialog != null)
            {
                var content = ((Content as AdornedControl).Content as Grid);                
                content.Children[0].IsEnabled = true;
                content.Children.Remove(InternalConfirmationDialog);  
                InternalConfirmationDialog = null;             
                // Focus moves on to the next element because the removed dialog may have held it.
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Constructs the wait adorner.
        /// </summary>
        private void ConstructWaitAdorner()
        {
            // The content must be detached first because a UIElement can have only one logical
            // parent, and it is about to become a child of the new grid.
            var viewContent = Content;
            Content = null;

            Grid containerGrid = new Grid();
            
            // Content that is not a UIElement, such as a plain string, is not carried over, and
            // the grid stays empty.
            if (viewContent != null && viewContent is UIElement)
                containerGrid.Children.Add(viewContent as UIElement);
            // The LoadingWait adorner stays hidden until StartBusyTask sets IsAdornerVisible.
            Content = new AdornedControl() 
            { 
                Name = "AdornerContainer",
                AdornerContent = new LoadingWait(), 
                Content = containerGrid
            };
        }

        /// <summary>
        /// Starts the busy task.
        /// </summary>
        public void StartBusyTask()
        {
            _requestedBusyTaskViewer++;

            // Dispatcher.Invoke runs synchronously on the UI thread, so callers on worker threads
            // return only after the overlay has been shown or skipped.
            this.Dispatcher.Invoke(() =>
            {
                // Starts are ignored while the model is already busy, so a single EndBusyTask
                // clears the overlay however many starts came before it.
                if (Model == null || Model.IsBusy)
                    return;

                if (Constants.Constants.TracingMode)
                {
                    // In tracing mode the second line of the stack trace is logged as the caller,
                    // along with this view's hash code, so the log can pair each start with its
                    // finish.
                    string caller = InfrastructureFacade.Instance.GetStackTrace().Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Skip(1).First();
                    InfrastructureFacade.Instance.Logger.Log("Loading start : " + this.GetHashCode() + " " + caller, Category.Exception, Priority.High, "Loadings.log");
                }

                BeforeBusyTask_FocusedElement = null;

                // Si se lanza la vista y el focus no esta en MainWindow, recordar el focus de vista.
                if (IsViewLoaded == false && Model.SelectedLinkContext == null)
                    BeforeBusyTask_FocusedElement = FirstFocusControl;

                // Focus already inside this screen replaces that choice; a focused ComboBoxItem is
                // swapped for its owning control so focus returns to the combo box rather than to
                // one of its items.
                if (Keyboard.FocusedElement != null && IsParent(Keyboard.FocusedElement as DependencyObject, this))
                {
                    if(Keyboard.FocusedElement is ComboBoxItem)
                    {
                        BeforeBusyTask_FocusedElement = ItemsControl.ItemsControlFromItemContainer(Keyboard.FocusedElement as DependencyObject);
                    }
                    else
                    {
                        BeforeBusyTask_FocusedElement = Keyboard.FocusedElement;
                    }
                }

                // OnPreviewKeyDown checks this flag and swallows every key until EndBusyTask
                // clears it.
                Model.IsBusy = true;

                ((AdornedControl)Content).IsAdornerVisible = true;
            });
              
        }

        /// <summary>
        /// Ends the busy task.
        /// </summary>
        public void EndBusyTask()
        {
            try
            { 
                Dispatcher.Invoke(() =>
                    {
                        // Returns early only when the wrapper is hidden and the model is idle; a
                        // visible wrapper or a busy model is always cleared.
                        var isVisible = ((AdornedControl)Content).IsVisible;

                        if (Model == null || (!isVisible && !Model.IsBusy))
                            return;

                        if (Constants.Constants.TracingMode)
                        {
                            string caller = InfrastructureFacade.Instance.GetStackTrace().Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Skip(1).First();
                            InfrastructureFacade.Instance.Logger.Log("Loading finish : " + this.GetHashCode() + " " + caller, Category.Exception, Priority.High, "Loadings.log");
                        }

                        Model.IsBusy = false;

                        ((AdornedControl)Content).IsAdornerVisible = false;

                        // The remembered element is refocused only if it is still within this
                        // screen, since it may have been removed during the busy period.
                        if (BeforeBusyTask_FocusedElement != null && IsParent(BeforeBusyTask_FocusedElement as DependencyObject, this))
                            BeforeBusyTask_FocusedElement.Focus();
                   });
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the UI-thread work and rethrown by
                // Invoke, goes to the application's handler instead of reaching the caller.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Indicates if the control is inside a particular parent
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        public bool IsParent(DependencyObject child, DependencyObject parent)
        {
            // Walks up the visual parents of child. A ComboBoxItem is first swapped for its
            // ComboBox, because dropdown items live in a popup whose visual tree does not lead
            // back to the screen.
            // Content elements such as a Hyperlink have no visual parent, so the walk starts from
            // their nearest logical ancestor that is not a content element.
            while (child is ContentElement)
                child = LogicalTreeHelper.GetParent(child);
            if (child == null)
                return false;

            if (child == parent)
                return true;

            if (child is ComboBoxItem)
                child = ItemsControl.ItemsControlFromItemContainer(child) as ComboBox;

            // The loop ends with false once it reaches a root that has no visual parent.
            while (VisualTreeHelper.GetParent(child) != null)
            {
                var parentFromChild = VisualTreeHelper.GetParent(child);

                if (parentFromChild == parent)
                    return true;

                // Reaching the hosting Window page ends the search with false, since this screen
                // was not found below it.
                if (parentFromChild == Window)
                    return false;

                child = parentFromChild;
            }
            return false;
        }

        /// <summary>
        /// Calls the long running method.
        /// </summary>
        /// <param name="methodBody">The method body.</param>
        public void CallLongRunningMethod(Action methodBody)
        {
            // The work runs inside an outer task, so the caller returns at once and the 500 ms
            // wait below never blocks the UI thread.
            Task newTask = new Task(() =>
            {
                var method = new Task(() => methodBody());

                method.Start();
                method.ContinueWith((t) => this.Dispatcher.BeginInvoke(new Action(() => InfrastructureFacade.Instance.HandleException(t.Exception))), TaskContinuationOptions.OnlyOnFaulted);

                // Si el metodo tarda mas de 500Ms, pone el wait
                method.Wait(500);
                // Example: work that finishes in 200 ms never shows the overlay, while work that
                // takes 2 s shows it after about 500 ms and hides it when done. The overlay is
                // shown only when the model is idle, so a busy period started elsewhere is not
                // ended by this work.
                if (!method.IsCompleted)
                {
                    bool isIdle = this.Dispatcher.Invoke<bool>(() => { return !Model.IsBusy; });

                    if (isIdle)
                    {
                        // StartBusyTask is queued before the continuation exists, so on the
                        // dispatcher queue it comes before the matching EndBusyTask.
                        this.Dispatcher.BeginInvoke(new Action(StartBusyTask));

                        method.ContinueWith((e) =>
                        {
                            this.Dispatcher.BeginInvoke(new Action(this.EndBusyTask));
                        });
                    }
                }

            });
            newTask.Start();
        }

        /// <summary>
        /// Runs work on its argument as CallLongRunningMethod(Action) does, then hands the callback the
        /// work's result or its exception.
        /// </summary>
        public void CallLongRunningMethod(Func<object, object> methodBody, object argument, Action<object, Exception> callback)
        {
            CallLongRunningMethod(() =>
            {
                object result = null;
                Exception error = null;
                try
                {
                    result = methodBody(argument);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (callback != null)
                    callback(result, error);
            });
        }

        public void RunAsync()
        {

        }

        /// <summary>
        /// Calls the long running method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="methodBody">The method body.</param>
        /// <param name="callback">The callback.</param>
        public void CallLongRunningMethod<T>(Func<T> methodBody, Action<T> callback = null)
        {
            // This overload queues EndBusyTask when the work completes only if it showed the
            // overlay, and it shows the overlay only when the model is not already busy.
            Task newThreadForLongRunningMethod = new Task<T>(() =>
            {
                // Run a long running method
                var methodT = new Task<T>(methodBody);
                methodT.Start();
                methodT.ContinueWith((m) => this.Dispatcher.BeginInvoke(new Action(() => InfrastructureFacade.Instance.HandleException(m.Exception))), TaskContinuationOptions.OnlyOnFaulted);

                // Si el metodoT tarda mas de 500Ms, pone el wait
                methodT.Wait(500);
                bool startedBusy = false;
                if (!methodT.IsCompleted)
                {
                    startedBusy = this.Dispatcher.Invoke<bool>(() => { return Model != null && !Model.IsBusy; });
                    if (startedBusy)
                        this.Dispatcher.BeginInvoke(new Action(StartBusyTask));
                }
                if (callback != null)
                {
                    // The callback runs in a continuation off the UI thread and receives
                    // methodT.Result, only when the work succeeded. It is not ordered against
                    // the EndBusyTask continuation.
                    methodT.ContinueWith((m) =>
                    {
                        callback(methodT.Result);
                    }, TaskContinuationOptions.OnlyOnRanToCompletion);
                }

                if (startedBusy)
                {
                    methodT.ContinueWith((m) =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(this.EndBusyTask));
                    });
                }

                // Reading Result blocks the outer task until the work finishes; the value goes
                // nowhere, because the caller only starts the outer task.
                return methodT.Result;
            });
            newThreadForLongRunningMethod.Start();
        }

        #endregion

        /// <summary>
        /// Grids added to this list are disposed by Dispose.
        /// </summary>
        public List<FoxXGridControl> ViewGrids { get; set; }

        /// <summary>
        /// While the model is busy, every key is marked handled before anything else can see it.
        /// When a confirmation dialog is open, Escape returns without marking it handled or calling
        /// base, so it keeps tunneling to the dialog.
        /// </summary>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            /// No pasa el los enventos de key si esta ocupada
            if (Model != null && Model.IsBusy)
            {
                e.Handled = true;
                return;
            }

            if (e.Key == System.Windows.Input.Key.Escape && InternalConfirmationDialog != null)
            {
                // Nada
                return;
            }

            base.OnPreviewKeyDown(e);

            // Keyboard issues: Acelerators invokes but scape key not send it from the view
            if ((e.Key >= Key.F1 && e.Key <= Key.F12) || e.Key == Key.Escape || e.Key == Key.System)
            {
                try
                {
                    // Contempla el caso del ESC
                    if (e.Key == Key.Escape)
                    {
                        // Escape removes this screen from its window through the model's windows
                        // manager facade, and nothing else sees the key.
                        e.Handled = true;
                        Model.WindowsManagerServiceFacade.RemoveViewFromWindow(this);
                        return;
                    }

                    // Z-Order in command bindings
                    // Command in tool bar or command menu has priority order
                    if (InfrastructureFacade.Instance.MainWindow != null && InfrastructureFacade.Instance.MainWindow.CommandBindings != null)
                    {
                        // Main-window commands are tried in binding order, and the first
                        // executable match wins. A key is forwarded only when no command of this
                        // screen claims it. Key.System covers Alt combinations, where the actual
                        // key is in SystemKey. Example: F5 bound both in the main window and on an
                        // executable screen command is left to the screen.
                        foreach (CommandBinding command in InfrastructureFacade.Instance.MainWindow.CommandBindings)
                        {
                            if (command != null && command.Command is RoutedUICommand && (command.Command as RoutedUICommand).InputGestures != null)
                            {
                                foreach (var inputGesture in (command.Command as RoutedUICommand).InputGestures)
                                {
                                    if (inputGesture is KeyGesture && !CheckKeyRegisteredInView((inputGesture as KeyGesture).Key))
                                    {
                                        // Check command key gesture and call
                                        if (((inputGesture as KeyGesture).Key == e.Key || (e.Key == Key.System && e.SystemKey == (inputGesture as KeyGesture).Key)) && (inputGesture as KeyGesture).Modifiers == e.KeyboardDevice.Modifiers)
                                        {
                                            // With a null target, the routed command starts its
                                            // route at the element that has keyboard focus.
                                            if ((command.Command as RoutedUICommand).CanExecute(null, null))
                                            {
                                                (command.Command as RoutedUICommand).Execute(null, null);
                                                e.Handled = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception mainWindowCommmandBindingsEx)
                {
                    // Failures are logged and the key is left unhandled.
                    InfrastructureFacade.Instance.Logger.Log("An error has ocurred catching hot keys in XBAP: " + mainWindowCommmandBindingsEx.ToString(), Category.Exception, Priority.High);
                }
            }
        }

        /// <summary>
        /// Returns true when a key gesture for key belongs to a command that can execute now,
        /// looking first at the model's command menu items and then at this view's own
        /// CommandBindings. A command that cannot execute does not claim the key, so the main
        /// window may take it.
        /// </summary>
        private bool CheckKeyRegisteredInView(System.Windows.Input.Key key)
        {
            if (Model != null && Model.CommandMenuItems != null)
            {
                foreach (DataItem item in Model.CommandMenuItems)
                {
                    var command = item.Command;
                    if (command is RoutedUICommand && (command as RoutedUICommand).InputGestures != null)
                    {
                        foreach (var inputGesture in (command as RoutedUICommand).InputGestures)
                        {
                            if (inputGesture is KeyGesture && (inputGesture as KeyGesture).Key == key && (command as RoutedUICommand).CanExecute(null, null))
                                return true;
                        }
                    }
                }
            }

            if (CommandBindings != null)
            {
                foreach (CommandBinding command in CommandBindings)
                {
                    if (command != null && command.Command is RoutedUICommand && (command.Command as RoutedUICommand).InputGestures != null)
                    {
                        foreach (var inputGesture in (command.Command as RoutedUICommand).InputGestures)
                        {
                            if (inputGesture is KeyGesture && (inputGesture as KeyGesture).Key == key && (command.Command as RoutedUICommand).CanExecute(null, null))
                                return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only registered grids are disposed; the model and its handlers are left alone.
            foreach (var grid in ViewGrids)
            {
                grid.Dispose();
            }
        }

        /// <summary>
        /// The model serves as the context menu viewer, so the context menu reads from the same
        /// object the screen binds to.
        /// </summary>
        public IContextMenuViewer Viewer 
        {
            get 
            {
                return Model;
            }
        }

        #region IContextMenuViewerContainer
        /// <summary>
        /// IsParent stops its walk up the visual tree at this page.
        /// </summary>
        public Page Window { get; set; }
        #endregion

        #region Report

        /// <summary>
        /// Gets a value indicating whether this instance is savable.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is savable; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsSavable
        {
            get
            {
                // Every screen reports itself savable unless a derived class overrides this.
                return true;
            }
        }

        /// <summary>
        /// Method to print it self.
        /// </summary>
        public virtual void Print()
        {
            // Prints a snapshot: the view is rendered into a bitmap at its current size, scaled
            // down to fit the printable area but never enlarged. Example: a 1600 by 1000 view and
            // an 800 by 1100 area give scale min(0.5, 1.1) = 0.5, so rendering uses 48 DPI; a
            // smaller view keeps scale 1 at 96 DPI.
            var printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {                
                FrameworkElement element = this;

                // The pane's flow direction is saved so a right-to-left layout can be switched to
                // left-to-right for rendering and put back afterwards, whether printing succeeds
                // or fails.
                var paneFlowDirection = ContentPane.FlowDirection;
                var actualWidth = ActualWidth;
                var actualHeight = ActualHeight;

                PrintCapabilities capabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);

                if (capabilities.PageImageableArea != null)
                {
                    double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / actualWidth,
                                           capabilities.PageImageableArea.ExtentHeight / actualHeight);
                    if (scale > 1)
                    {
                        scale = 1;
                    }

                    Size sz = new Size(actualWidth, actualHeight);
                    try
                    {
                        if (InfrastructureFacade.Instance.Localization.FlowDirection == FlowDirection.RightToLeft)
                            ContentPane.SetValue(FlowDirectionProperty, FlowDirection.LeftToRight);

                        // Pumps the dispatcher through render-priority work so the flow-direction
                        // change is laid out before the bitmap is taken.
                        this.DispatchPendingOperations();

                        RenderTargetBitmap rtb = new RenderTargetBitmap(Convert.ToInt32(sz.Width), Convert.ToInt32(sz.Height), 96 * scale, 96 * scale, PixelFormats.Pbgra32);
                        rtb.Render(element);

                        DrawingVisual drawingVisual = new DrawingVisual();
                        DrawingContext drawingContext = drawingVisual.RenderOpen();
                        drawingContext.DrawImage(rtb, new Rect(sz));
                        drawingContext.Close();

                        // The job name combines the current time with the model's display name.
                        string jobname = DateTime.Now.ToString() + " " + this.Model.DisplayName;
                        printDialog.PrintVisual(drawingVisual, jobname);

                        if (InfrastructureFacade.Instance.Localization.FlowDirection == FlowDirection.RightToLeft)
                            ContentPane.SetValue(FlowDirectionProperty, paneFlowDirection);                        
                    }
                    catch (Exception ex)
                    {
                        // Printing failures go to the application's handler once the flow
                        // direction has been restored.
                        if (InfrastructureFacade.Instance.Localization.FlowDirection == FlowDirection.RightToLeft)
                            ContentPane.SetValue(FlowDirectionProperty, paneFlowDirection);                        
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a nested dispatcher frame that ExitDispatcherFrame ends. The exit callback is
        /// queued at Render priority, so queued operations of that priority or higher run before
        /// PushFrame returns.
        /// </summary>
        private void DispatchPendingOperations()
        {
            var frame = new DispatcherFrame();

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(this.ExitDispatcherFrame), frame);

            Dispatcher.PushFrame(frame);
        }

        private object ExitDispatcherFrame(object arg)
        {
            var frame = arg as DispatcherFrame;
            // Clearing Continue makes the pending PushFrame return.
            frame.Continue = false;
            return null;
        }

        #endregion
    }
}
