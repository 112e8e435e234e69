/*
 * Sidebar view model that shows one ticket and can fetch its weighted average price and market
 * volume from the institution service on two background workers. Each calculation starts a busy
 * indicator on the attached view and queues its worker, and a shared completion handler ends the
 * indicator and reports any error. Replacing the ticket raises change notification for all
 * properties, so the master and sub ticket visibility values re-evaluate. View must be assigned
 * before either calculation is started.
 */
using System;
using System.ComponentModel;
using System.Windows;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.PrismExtensions;
using Constants = VeltaLor.Infrastructure.Constants.Constants;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    public class TicketSummaryViewModel : ViewModelBase
    {
        /// <summary>
        /// Compared with the ticket's price type ID, this decides whether a fetched price replaces
        /// the ticket's Price and whether market volume is fetched at all.
        /// </summary>
        private const string VwapPriceTypeId = "1";

        private readonly IInstitutionService _institutionService;
        private readonly BackgroundWorker _calculateVWAPPriceBackgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _calculateVWAPMarketVolumeBackgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };

        private Ticket _ticketSummary;

        #region Constructor

        public TicketSummaryViewModel(IInstitutionService institutionService)
        {
            LogicalRegion = LogicalRegion.Sidebar;
            _institutionService = institutionService;
            _calculateVWAPPriceBackgroundWorker.DoWork += CalculateVWAPPriceAsync;
            _calculateVWAPPriceBackgroundWorker.RunWorkerCompleted += OnCalculationCompleted;
            _calculateVWAPMarketVolumeBackgroundWorker.DoWork += CalculateVWAPMarketVolumeAsync;
            _calculateVWAPMarketVolumeBackgroundWorker.RunWorkerCompleted += OnCalculationCompleted;
        }

        /// <summary>
        /// Both workers use this handler, so the busy indicator ends after success or failure
        /// alike, and an exception thrown in DoWork arrives as args.Error and is shown as a
        /// message.
        /// </summary>
        private void OnCalculationCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            View.EndBusyTask();
            if (args.Error != null)
            {
                MessageBox.Show(args.Error.Message);
            }
        }

        #endregion Constructor

        #region Properties

        public Ticket TicketSummary
        {
            get { return _ticketSummary; }
            set
            {
                _ticketSummary = value;
                OnPropertyChanged(nameof(TicketSummary));
                // An empty property name tells WPF bindings that every property changed, which
                // refreshes the two visibility properties; they have no setters of their own.
                OnPropertyChanged(string.Empty);
            }
        }

       

        public Visibility MasterTicketVisibility
        {
            get
            {
                // With no ticket, both the master and the sub sections stay collapsed.
                if (TicketSummary != null && TicketSummary.IsMasterTicket)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility SubTicketVisibility
        {
            get
            {
                if (TicketSummary != null && !TicketSummary.IsMasterTicket)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        #endregion Properties

        public TicketSummaryView View { get; set; }

        public string AvgPriceDigitsFormat
        {
            get { return Constants.AvgPriceDigitsFormat; }
        }

        #region Methods
        public void CalculateVWAPPrice()
        {
            // Returning before StartBusyTask keeps the busy indicator from being left open when
            // there is nothing to calculate.
            if (TicketSummary == null)
            {
                return;
            }

            View.StartBusyTask();
            // RunWorkerAsync throws while this worker is still busy, so a second call must wait
            // for the first run to complete.
            _calculateVWAPPriceBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and writes straight into the ticket; the fetched price is always
        /// stored, but it becomes Price only for the VWAP price type, after which
        /// achieved-per-volume is recomputed.
        /// </summary>
        private void CalculateVWAPPriceAsync(object sender, DoWorkEventArgs e)
        {
            var wapPrice = _institutionService.GetWapPrice(TicketSummary);

            TicketSummary.VwapPriceTicketSummury = wapPrice;
            if (TicketSummary.PriceType.ID == VwapPriceTypeId)
            {
                TicketSummary.Price = wapPrice;
                TicketSummary.RefreshAchievedPerVolume();
            }
        }

        public void CalculateVWAPMarketVolume()
        {
            View.StartBusyTask();
            _calculateVWAPMarketVolumeBackgroundWorker.RunWorkerAsync();
        }

        private void CalculateVWAPMarketVolumeAsync(object sender, DoWorkEventArgs e)
        {
            // For any other price type the worker does nothing and simply completes, which still
            // ends the busy indicator.
            if (TicketSummary.PriceType.ID == VwapPriceTypeId)
            {
                TicketSummary.TotalVolumeTradedVWAP = _institutionService.GetWapMarketVolume(TicketSummary);
                TicketSummary.RefreshAchievedPerVolume();
            }
        }
        #endregion Methods

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // Re-raising the ticket change makes bound text re-render after the language changes.
            OnPropertyChanged(nameof(TicketSummary));
        }

    }
}
