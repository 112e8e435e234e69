/*
 * Code-behind for an order-entry settings dialog: it binds the injected view model, gives it a
 * reference back to this view, closes the dialog on OK or Cancel, saves defaults only on OK, and
 * forwards the checked radio button's name as the default order side.
 */
using System.Windows;
using System.Windows.Controls;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    /// <summary>
    /// Interaction logic for OrderEntrySettings.xaml
    /// </summary>
    public partial class OrderEntrySettings : DialogContentBase
    {
        private OrderEntrySettingsViewModel _viewModel;
        public OrderEntrySettings(OrderEntrySettingsViewModel orderentrySettingsViewModel)
        {
            DataContext = orderentrySettingsViewModel;
            InitializeComponent();
            _viewModel = orderentrySettingsViewModel;
            _viewModel.View = this;
        }

        public ViewModelBase Model
        {
            get { return this.DataContext as ViewModelBase; }
            set { this.DataContext = value; }
        }

        private void btnCancl_Click(object sender, RoutedEventArgs e)
        {
            FireDialogClosing(false);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            FireDialogClosing(true);
            _viewModel.SaveDefaultSettings();
        }

        private void RadBTN_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // A radio button checked while InitializeComponent runs reaches this handler before
            // _viewModel is assigned, so that check is ignored here.
            if (radioButton == null || _viewModel == null)
                return;
            // The button's XAML Name is the value stored, so renaming a button changes the saved
            // side.
            _viewModel.DefaultOrderSide = radioButton.Name;
        }
    }
}
