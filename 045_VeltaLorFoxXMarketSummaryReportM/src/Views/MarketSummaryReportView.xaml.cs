using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.MarketSummaryReportModule.ViewModels;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.MarketSummaryReportModule.Views
{
    /// <summary>
    /// Interaction logic for MarketSummaryReportView.xaml
    /// </summary>

    public partial class MarketSummaryReportView : ReportViewBase
    {

        #region Private Members

        /// <summary>
        /// View Model.
        /// </summary>
        private MarketSummaryReportViewModel _viewModel;

        /// <summary>
        /// Auditing Connector.
        /// </summary>
        private IAuditingServiceConnector _auditingConnector;

        /// <summary>
        /// Worker.
        /// </summary>
        private readonly BackgroundWorker _worker_Auditing = new BackgroundWorker() { WorkerSupportsCancellation = true };

        #endregion

        #region Properties

        /// <summary>
        /// Function code.
        /// </summary>
        public const string FunctionCode = "FOXX40120";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketSummaryReportView"/> class.
        /// </summary>
        public MarketSummaryReportView(MarketSummaryReportViewModel viewModel, IAuditingServiceConnector auditingConnector)
        {
            InitializeComponent();



            this.WindowStyle = WindowStyle.None;
            this.Width = 800;
            this.Height = 700;
            this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            this.BorderThickness = new Thickness(1, 0, 1, 0);
            this.DataContext = viewModel;
            this._viewModel = viewModel;
            this._viewModel.View = this;
            this._auditingConnector = auditingConnector;
            this._worker_Auditing.DoWork += new DoWorkEventHandler(WorkerAuditingDoWork);

        }

        #endregion

        #region Public Members

        /// <summary>
        /// Public model accessor property.
        /// </summary>
        public ViewModelBase Model
        {
            get
            {
                return _viewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
        #endregion

        #region Events Handlers

        /// <summary>
        /// Called on button 'Exit' click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
          
            this.Close();
        }

        /// <summary>
        /// Close the view.
        /// </summary>
        public override void Close()
        {
            Model.ViewClosing();
            base.Close();
        }

        /// <summary>
        /// Enable window dragging.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">element being dragged</param>
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Event fires when start to generate report.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Routed Event Args.</param>
        private void GenerateButtonClick(object sender, RoutedEventArgs e)
        {
            if (!this._worker_Auditing.IsBusy)
            {
                this._worker_Auditing.RunWorkerAsync();
            }
        }

        #endregion

        #region Private Methods

      

        /// <summary>
        /// Log user search criteria async.
        /// </summary>
        private void WorkerAuditingDoWork(object sender, DoWorkEventArgs e)
        {
            string marketID = "";
            marketID = _viewModel.SelectedMarket.ID ?? "all";

            string searchCtiteria = "Market ID = " + marketID;
            this._auditingConnector.LogSearchCriteria("Market Summary Report", searchCtiteria,FunctionCode);

        }



        #endregion
    }
}
