/*
 * Code-behind for the feed status icon. It binds to its view model, and any left mouse button
 * press on the control runs the view model's command that opens the feed controller. It also
 * implements the view interfaces that the hosting infrastructure expects, with Model mapped
 * straight onto DataContext.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.FoxX.FeedModule.ViewModels;

namespace VeltaLor.FoxX.FeedModule.Views
{
    
    public partial class FeedStateIconView : IViewbase, IViewbaseFacade
    {
        #region Private members
        private readonly FeedStateIconViewModel _viewModel;
        #endregion Private members

        public FeedStateIconView(FeedStateIconViewModel viewModel)
        {
            _viewModel = viewModel;
            // DataContext is set before InitializeComponent, so the bindings created while the
            // XAML loads already see the view model.
            DataContext = viewModel;
            InitializeComponent();

            _viewModel.View = this;
        }

        public ViewModelBase Model
        {
            // Model is just DataContext seen as a ViewModelBase. It returns null if the context is
            // some other type, and setting it replaces the binding context.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        public VeltaLor.Infrastructure.DataStructures.DataItemCollection ViewOperations
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand SettingsCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand FilterCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand RefreshCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand LinkCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand SaveSettingsAsDefaultCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand RestoreDefaultSettingsCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Input.ICommand ResetSettingsCommand
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public System.Windows.Controls.Page Window { get; set; }

        /// <summary>
        /// Virtual, so a derived view can report itself as not savable.
        /// </summary>
        public virtual bool IsSavable
        {
            get { return true; }
        }

        #region User control stuff
        private void UserControlPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // This runs on the preview (tunneling) event, so a press anywhere inside the control
            // triggers it. The command ignores its parameter, so null is passed.
            _viewModel.ViewFeedController.Execute(null);
        }
        #endregion User control stuff
    }
}
