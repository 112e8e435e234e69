/*
 * A WPF window base for report views. It follows the localization flow direction, closes on
 * Escape, and wraps whatever content it is given in an AdornedControl that carries a LoadingWait
 * overlay. CallLongRunningMethod runs work on a task and queues StartBusyTask when the work takes
 * longer than half a second. EndBusyTask hides the overlay and decides where keyboard focus goes.
 * Both busy methods act through Model, which is the DataContext cast to ViewModelBase, and its
 * IsBusy flag makes repeated calls do nothing. Close detaches the handlers and clears bindings
 * before the window closes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.ReportingInfrastructure.Controls
{
    public class ReportViewBase : Window
    {
        #region members
        /// <summary>
        /// Keyboard focus captured by StartBusyTask, so EndBusyTask can send focus back to it once
        /// the overlay is hidden.
        /// </summary>
        private IInputElement inputElement;
        #endregion
        #region Constructor
        /// <summary>
        /// ReportViewBase C'tor
        /// </summary>
        public ReportViewBase()
        {
            FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            // The handler is removed again both on Closed and in Close, so the localization object
            // does not keep a closed window alive through this subscription.
            InfrastructureFacade.Instance.Localization.PropertyChanged += LocalizationPropertyChanged;
            Closed += (s, e) => InfrastructureFacade.Instance.Localization.PropertyChanged -= LocalizationPropertyChanged;
            PreviewKeyDown += new KeyEventHandler(ReportViewBase_PreviewKeyDown);
        }

        #endregion

        #region Methods
        #region Event handlers
        protected virtual void LocalizationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
        }
        private void ReportViewBase_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Only F1 to F12 and Escape get past this filter; all other keys return at once. Of
            // those keys, only Escape does anything.
            if (e.Key >= Key.F1 && e.Key <= Key.F12 || e.Key == Key.Escape)
            {
            }
            else
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
               // Calls this class's Close, which detaches the handlers and clears bindings before
               // Window.Close.
               this.Close();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Model
        /// </summary>
        public virtual ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase, and the busy methods
                // then return without showing or hiding anything.
                return DataContext as ViewModelBase;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// On Content Changed 
        /// </summary>
        /// <param name="oldContent">oldContent</param>
        /// <param name="newContent">newContent</param>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // Content that is already an AdornedControl is left alone. This stops the wrapper's
            // own assignment from being wrapped again.
            if (!(newContent is AdornedControl))
            {
                this.ConstructWaitAdorner();
            }
        }

        /// <summary>
        /// Constructs the Wait Adorner
        /// </summary>
        private void ConstructWaitAdorner()
        {
            var oldContent = this.Content;
            // Detaches the old content from the window first, because a WPF element may have only
            // one logical parent. Without this, making it the AdornedControl's Content would
            // throw.
            this.Content = null;
            // The busy overlay sits at the top with a 20-unit top margin and stays hidden until
            // IsAdornerVisible is set.
            this.Content = new AdornedControl
            {
                Name = "AdornerContainer",
                AdornerContent = new LoadingWait
                {
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    VerticalContentAlignment = System.Windows.VerticalAlignment.Top,
                    Margin = new Thickness(0, 20, 0, 0)
                },
                Content = oldContent,
            };
        }

        /// <summary>
        /// Start Busy Task
        /// </summary>
        public void StartBusyTask()
        {
            // Focus is read before dispatching, so it records what had focus when the busy state
            // began.
            inputElement = Keyboard.FocusedElement;
            this.Dispatcher.Invoke(() =>
            {
                if (this.Model == null) { return; }
                // The IsBusy guard turns a second start into a no-op. The cast below relies on
                // OnContentChanged having put an AdornedControl in Content.
                if (this.Model.IsBusy) { return; }
                this.Model.IsBusy = true;
                (this.Content as AdornedControl).IsAdornerVisible = true;
            });
        }

        /// <summary>
        /// End Busy Task
        /// </summary>
        public void EndBusyTask()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (this.Model == null) { return; }
                    // Ending when not busy does nothing, so focus is only moved after a matching
                    // start.
                    if (!this.Model.IsBusy) { return; }
                    var focusedElement = Keyboard.FocusedElement;
                    this.Model.IsBusy = false;
                    (this.Content as AdornedControl).IsAdornerVisible = false;
                    // Focus is moved only when something currently has focus and that element is a
                    // FrameworkElement with a DataContext.
                    if (this != null && focusedElement != null && focusedElement is FrameworkElement && (focusedElement as FrameworkElement).DataContext != null)
                    {
                        if (inputElement != null)
                        {
                            // Compares DataContext strings, with null becoming an empty string.
                            // When the captured element's context matches the window's context,
                            // that element gets focus back; otherwise the window content is
                            // focused.
                            if ((inputElement is FrameworkElement ? (inputElement as FrameworkElement).DataContext?.ToString() + string.Empty : (inputElement as FrameworkContentElement).DataContext?.ToString() + string.Empty) == (this.DataContext?.ToString() + string.Empty))
                            {
                                inputElement.Focus();
                            }
                            else
                            {
                               (this.Content as FrameworkElement).Focus();
                            }
                        }
                        else
                        {
                            (this.Content as FrameworkElement).Focus();
                        }
                    }
                });
            }
            catch (Exception exp)
            {
                // Invoke rethrows exceptions from the dispatched block, and they are routed to the
                // facade handler instead of reaching the caller.
                InfrastructureFacade.Instance.HandleException(exp);
            }
        }

        /// <summary>
        /// Call LongRunning Method
        /// </summary>
        /// <param name="methodBody">method Body</param>
        public void CallLongRunningMethod(Action methodBody)
        {
            var start = DateTime.Now;
            var task = new Task(methodBody);
            task.Start();
            // Blocks the calling thread for 500 ms. Work that finishes within that time never
            // shows the overlay.
            Thread.Sleep(500);
            if (!task.IsCompleted)
            {
                // StartBusyTask is queued asynchronously. This method never calls EndBusyTask, so
                // hiding the overlay is left to EndBusyTask being called elsewhere.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    StartBusyTask();
                }));
            }
            // Blocks until the work finishes. An exception thrown by methodBody surfaces here
            // wrapped in an AggregateException.
            task.Wait();
        }

        /// <summary>
        /// Call LongRunning Method
        /// </summary>
        /// <typeparam name="T">Return Type</typeparam>
        /// <param name="methodBody">method Body</param>
        /// <returns>the method's result</returns>
        public T CallLongRunningMethod<T>(Func<T> methodBody)
        {
            var start = DateTime.Now;
            var task = new Task<T>(methodBody);
            task.Start();
            Thread.Sleep(500);
            if (!task.IsCompleted)
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    StartBusyTask();
                }));
            }
            task.Wait();
            // Result is read after Wait, so it is already complete. A faulted task rethrows here
            // in the same way.
            return task.Result;
        }

        /// <summary>
        /// Close the View
        /// </summary>
        public virtual void Close()
        {
            // A new delegate built from the same method compares equal to the one added in the
            // constructor, so this removes it.
            PreviewKeyDown -= new KeyEventHandler(ReportViewBase_PreviewKeyDown);
            InfrastructureFacade.Instance.Localization.PropertyChanged -= LocalizationPropertyChanged;
            // Clears every binding set on the window before it closes.
            BindingOperations.ClearAllBindings(this);
            base.Close();
        }
        #endregion
        #endregion
    } // ReportViewBase
} // VeltaLor.FoxX.ReportingInfrastructure.Controls
