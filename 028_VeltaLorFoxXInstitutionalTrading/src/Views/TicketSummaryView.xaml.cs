/*
 * Code-behind for a ticket summary panel that binds a TicketSummaryViewModel as DataContext and
 * forwards two image clicks to it: one calculates a VWAP price and the other a VWAP market volume.
 * The constructor takes its flow direction from the infrastructure localization settings.
 */
using System.Windows;
using System.Windows.Input;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketSummaryView.xaml
    /// </summary>
    public partial class TicketSummaryView : FoxViewBase
    {
        readonly TicketSummaryViewModel _viewModel;

        #region Ctor

        public TicketSummaryView(TicketSummaryViewModel viewModel)
        {
            InitializeComponent();
            // The layout direction follows the infrastructure's localization setting as read when
            // the view is built.
            FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            DataContext = viewModel;
            Loaded += (TicketSummaryView_Loaded);
        }
        #region Event Handlers

        void TicketSummaryView_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion
        #endregion

        #region Private Properties
        public override ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase; the setter only
                // forwards to the base class.
                return this.DataContext as ViewModelBase;
            }
            set
            {
                base.Model = value;
            }
        }
        #endregion




        private void CalculateVWAPPriceImagePreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Pressing the left button on the VWAP price image starts the calculation right away,
            // without waiting for the button to be released.
            _viewModel.CalculateVWAPPrice();
        }

        private void CalculateVWAPMarketVolumeImagePreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The market-volume image works the same way, calling the view model's VWAP market
            // volume calculation on the preview press.
            _viewModel.CalculateVWAPMarketVolume();
        }
    }
}
