/*
 * WPF window that hosts the report viewer for the market price report. The constructor sets a
 * borderless fixed size, makes the injected view model its DataContext and assigns itself as that
 * view model's View, which wires the generate command. The Generate button logs the current
 * selection to the auditing service on a background worker. Viewer refresh requests are routed to
 * the view model's report build. Close unhooks the refresh handler, lets the view model release
 * the viewer, then closes the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.MarketPriceReportModule.ViewModels;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;

namespace VeltaLor.FoxX.MarketPriceReportModule.Views
{
    /// <summary>
    /// Interaction logic for MarketPriceReportView.xaml
    /// </summary>
    public partial class MarketPriceReportView : ReportViewBase
    {
        #region Fields

        private MarketPriceReportViewModel _viewModel;
        private readonly BackgroundWorker _worker_Auditing = new BackgroundWorker { WorkerSupportsCancellation = true };
        private IAuditingServiceConnector _auditingConnector;

        /// <summary>
        /// Sent with every audit entry written by this window.
        /// </summary>
        public const string FunctionCode = "FOXX40125";


        #endregion

        #region Cstor & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketPriceReportView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="auditingConnector">The auditing connector.</param>
        public MarketPriceReportView(MarketPriceReportViewModel viewModel, IAuditingServiceConnector auditingConnector)
        {
            InitializeComponent();

            this.WindowStyle = WindowStyle.None;
            this.Width = 800;
            this.Height = 700;
            this.SizeToContent = SizeToContent.WidthAndHeight;

            this.BorderThickness = new Thickness(1, 0, 1, 0);

            this.DataContext = viewModel;
            _viewModel = viewModel;
            // Must run after InitializeComponent, because assigning View adds a command binding to
            // this window.
            _viewModel.View = this;


            _auditingConnector = auditingConnector;
            _worker_Auditing.DoWork += _worker_Auditing_DoWork;

        }

        #endregion

        #region View Model

        public ViewModelBase Model
        {
            get { return _viewModel; }
            // The setter changes only DataContext, not _viewModel, so the getter and Close keep
            // using the original view model.
            set { DataContext = value; }
        }

        #endregion

        private void MarketPriceReportViewer_ReportRefresh(object sender, CancelEventArgs e)
        {
            // A refresh from the viewer rebuilds the whole report from current data rather than
            // just re-rendering it.
            _viewModel.GenerateReportAsync();
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            base.DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public override void Close()
        {
            // The handler is removed before ViewClosing disposes the viewer and sets it to null.
            MarketPriceReportViewer.ReportRefresh -= new System.ComponentModel.CancelEventHandler(this.MarketPriceReportViewer_ReportRefresh);
            Model.ViewClosing();
            base.Close();
        }

        private void Generate_Button_Click(object sender, RoutedEventArgs e)
        {
            // A click while an earlier audit write is still running is skipped, not queued.
            if (!_worker_Auditing.IsBusy)
                _worker_Auditing.RunWorkerAsync();
        }

        void _worker_Auditing_DoWork(object sender, DoWorkEventArgs e)
        {
            string marketID = "";

            // With no selection, "all" is logged; a market with ID "ABC" gives the criteria
            // "Market ID = ABC".
            marketID = _viewModel.SelectedMarket?.ID ?? "all";

            string criteria = "Market ID = " + marketID;

            _auditingConnector.LogSearchCriteria("Market Price Report", criteria, FunctionCode);
        }
    }
}
