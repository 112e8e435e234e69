/*
 * Dialog content for news settings. It binds to the injected view model, gives that model a
 * reference back to itself, and closes the dialog with a true result when its button is clicked.
 */
using System.Windows;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using System.Windows.Controls;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Views
{
    public partial class NewsSettingsView : DialogContentBase
    {
        private readonly NewsSettingsViewModel _viewModel;

        public NewsSettingsView(NewsSettingsViewModel viewModel)
        {
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.View = this;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            FireDialogClosing(true);
        }


    }
}
