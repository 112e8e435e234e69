/*
 * Provides the window for the order confirmation report and links it to its view model. The
 * constructor makes the window borderless, sets the view model as DataContext and gives the view
 * model a reference back to the window. A client search popup passes the confirmed client ID to
 * the view model. The generate button starts a background worker that sends the chosen search
 * criteria to the auditing connector. Closing the window notifies the view model before the base
 * close runs.
 */
using Infralution.Localization.Wpf;
using Microsoft.Reporting.WinForms;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.OrderConfirmationReportModule.ViewModels;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.Infrastructure.Controls.PopupWindow;
namespace VeltaLor.FoxX.OrderConfirmationReportModule.Views
{
    /// <summary>
    /// Interaction logic for OrderConfirmationReportView.xaml
    /// </summary>
    public partial class OrderConfirmationReportView : ReportViewBase
    {

        #region Constants

        /// <summary>
        /// This code is sent with each audit entry written by the worker.
        /// </summary>
        public const string FunctionCode = "FOXX40110";
        public const bool IsOnlineOnly = true;

        #endregion

        #region Members

        private OrderConfirmationReportViewModel _viewModel;
        private IReportingService _reportingService = null;
        private IAuditingServiceConnector _auditingConnector;
        /// <summary>
        /// Each view has a single worker. Generate ignores clicks while the worker is busy, so at
        /// most one audit write runs at a time.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker _worker_Auditing = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true };
        #endregion

        #region Constructors

        public OrderConfirmationReportView(OrderConfirmationReportViewModel ViewModel,
                                       IReportingService reportingService, IAuditingServiceConnector auditingConnector)
            : base()
        {
            InitializeComponent();

            // With no window style there is no title bar, so DragWindow and CloseButton_Click
            // provide moving and closing.
            WindowStyle = System.Windows.WindowStyle.None;
            Width = 800;
            Height = 700;
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            this.BorderThickness = new System.Windows.Thickness(1, 0, 1, 0);

            _viewModel = ViewModel;

            DataContext = _viewModel;

            _reportingService = reportingService;

            // The search popup uses this back-reference as its placement target.
            ViewModel.View = this;
            _auditingConnector = auditingConnector;

            // Both handlers are attached once in the constructor. The completion handler does
            // nothing.
            _worker_Auditing.DoWork += new System.ComponentModel.DoWorkEventHandler(_worker_Auditing_DoWork);
            _worker_Auditing.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_worker_Auditing_RunWorkerCompleted);
        }
        private void AutoCompleteBoxUserSymbolNameSearchButtonClicked(object sender, EventArgs e)
        {
            ClientSearchDialog dialog = new ClientSearchDialog();
            dialog.DialogResultCreated += new EventHandler(DialogDialogResultCreated);
            // The popup gets Arabic and English titles from the same "clientsearch" resource key.
            // It takes the dialog's size, is centered on the view, and blocks until it closes.
            new FoxXPopup(
                (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "clientsearch", new CultureInfo("ar"), null),
                (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "clientsearch", new CultureInfo("en"), null), new System.Windows.Size(dialog.Width, dialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
                {
                    FoxXPopupContent = dialog,
                    PlacementTarget = _viewModel.View,
                }.ShowDialog();
        }
        private void DialogDialogResultCreated(object sender, EventArgs e)
        {
            // Results from any sender other than a ClientSearchDialog are ignored. A null or empty
            // confirmed ID is also ignored.
            if (sender is ClientSearchDialog)
            {
                var ClientID = ((ClientSearchDialog)sender).Confirmed;
                if (!string.IsNullOrEmpty(ClientID))
                {
                    _viewModel.GetClientIdAsync(ClientID);
                }
            }
        }

        #endregion
        /// <summary>
        /// The setter casts to OrderConfirmationReportViewModel, so any other view model type
        /// throws InvalidCastException. Unlike Modelview, this setter also updates the DataContext.
        /// </summary>
        public VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = (OrderConfirmationReportViewModel)value;
                this.DataContext = value;
            }
        }
        public OrderConfirmationReportViewModel Modelview
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = value;
            }
        }
        #region Methods

        private void CloseButton_Click(object sender, RoutedEventArgs e)

        {
            Close();
        }
        public override void Close()
        {
            // The view model is notified before the window closes. The close button also goes
            // through this override.
            Model.ViewClosing();

            base.Close();
        }

        void DragWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the primary mouse button is held down.
            DragMove();
        }

        private void Generate_Button_Click(object sender, RoutedEventArgs e)
        {
            // The worker only writes the audit entry here; a click while it is busy is dropped.
            if (!_worker_Auditing.IsBusy)
            {
                _worker_Auditing.RunWorkerAsync();
            }
        }

        private void _worker_Auditing_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        private void _worker_Auditing_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string market = "";
            // A market with a null ID is logged as "all".
            market = _viewModel.SelectedMarket.ID == null ? "all" : _viewModel.SelectedMarket.ID;
            // The worker thread reads the view model's values. For client C1, portfolio P7 and a
            // null market ID the text becomes "client ID = C1, Portofolio ID = P7, Market ID =
            // all, From Date = ..., To Date = ...". The dates use the default ToString format.
            String SearchCriteri = "client ID = " + _viewModel.SelectedClient.ID + ", Portofolio ID = " + _viewModel.PortfolioDetails.ID + ", Market ID = " + market + ", From Date = " + _viewModel.selectedfromDate.ToString() + ", To Date = " + _viewModel.selectedtoDate.ToString();
            _auditingConnector.LogSearchCriteria("Order Confirmation Report", SearchCriteri, FunctionCode);
        }
        #endregion

    }
}
