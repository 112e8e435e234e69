/*
 * Code-behind for the ticket entry settings dialog. The constructor binds the view model and gives
 * it a reference to this view. Cancel raises dialog closing with false, and OK raises it with true
 * and then saves the defaults.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModelss;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketEntrySettings.xaml
    /// </summary>
    public partial class TicketEntrySettings : DialogContentBase
    {
        TicketEntrySettingsViewModel _viewModel;
        public TicketEntrySettings(TicketEntrySettingsViewModel TicketentrySettingsViewModel) 
        {
            
            DataContext = TicketentrySettingsViewModel;
            InitializeComponent();
            _viewModel = TicketentrySettingsViewModel;
            _viewModel.View = this;
        }

        /// <summary>
        /// Model reads and writes only DataContext. Setting it does not replace _viewModel, so OK
        /// still saves through the view model passed to the constructor.
        /// </summary>
        public ViewModelBase Model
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

        private void btnCancl_Click(object sender, RoutedEventArgs e)
        {
            base.FireDialogClosing(false);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The closing event with true is raised before SaveDefaultSettings runs, so handlers
            // of that event run before the defaults are saved.
            base.FireDialogClosing(true);

            _viewModel.SaveDefaultSettings();                
        }
    }
}
