/*
 * Code-behind for a borderless report window that gathers search criteria through its view model
 * and records them in an audit log. The constructor binds the view model both ways: as
 * DataContext, and through its View back-reference, which the client-search popup later uses as
 * its placement target. Choosing a client in the search dialog hands the ID to the view model's
 * asynchronous lookup. The Generate button starts a background worker that formats the current
 * criteria and sends them to the auditing connector under FunctionCode. Closing notifies the view
 * model first.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.ComponentModel;

using VeltaLor.Infrastructure;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using Microsoft.Reporting.WinForms;
using VeltaLor.FoxX.TradingSummaryReportModule.ViewModels;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using Infralution.Localization.Wpf;
using System.Windows.Controls.Primitives;

namespace VeltaLor.FoxX.TradingSummaryReportModule.Views
{
    /// <summary>
    /// Interaction logic for TradingSummaryReportView.xaml
    /// </summary>
    public partial class TradingSummaryReportView : ReportViewBase, IComponentConnector
    {
        /// <summary>
        /// Runs the audit logging off the UI thread; the constructor attaches WorkerAuditingDoWork
        /// as its work handler.
        /// </summary>
        public readonly BackgroundWorker _worker_Auditing = new BackgroundWorker() { WorkerSupportsCancellation = true };
        /// <summary>
        /// Identifier sent with each audit entry as its function code.
        /// </summary>
        public const string FunctionCode = "FOXX40130";
        public const bool IsOnlineOnly = true;
        private readonly TradingSummaryReportViewModel _viewModel;
        private IAuditingServiceConnector _auditingConnector;

        public TradingSummaryReportView(TradingSummaryReportViewModel viewModel, IAuditingServiceConnector auditingConnector)
        {
            _auditingConnector = auditingConnector;
            InitializeComponent();

            this.WindowStyle = WindowStyle.None;
            this.Width = 800;
            this.Height = 700;
            // SizeToContent is assigned after Width and Height because, in WPF, assigning either
            // size afterwards switches SizeToContent back to Manual.
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.BorderThickness = new Thickness(1, 0, 1, 0);
            this.DataContext = viewModel;
            _viewModel = viewModel;
            // The search popup reads this back-reference as its PlacementTarget, so it must be set
            // before any search is opened.
            _viewModel.View = this;
            _worker_Auditing.DoWork += new DoWorkEventHandler(WorkerAuditingDoWork);
        }

        public VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            // Returns null if DataContext holds anything other than a
            // TradingSummaryReportViewModel.
            get { return DataContext as TradingSummaryReportViewModel; }
            set { DataContext = value; }
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle.None there is no title bar, so this handler is how the user moves
            // the window.
            DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Generate_Button_Clicked(object sender, RoutedEventArgs e)
        {
            // A click while an earlier audit run is still working is ignored rather than queued,
            // so audit calls never overlap.
            if (!_worker_Auditing.IsBusy)
                _worker_Auditing.RunWorkerAsync();
        }

        public override void Close()
        {
            // The view model is notified before the window actually closes.
            this.Model.ViewClosing();
            base.Close();
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            ClientSearchDialog clientSearchDialog = new ClientSearchDialog();

            clientSearchDialog.DialogResultCreated += DialogDialogResultCreated;

            // The popup title comes from the "clientsearch" resource read in both Arabic and
            // English. The popup is sized to the dialog and centered.
            FoxXPopup ap = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.TradingSummaryReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.TradingSummaryReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null), new Size(clientSearchDialog.Width, clientSearchDialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = clientSearchDialog,

                PlacementTarget = _viewModel.View
            };

            ap.ShowDialog();
        }

        private void DialogDialogResultCreated(object sender, EventArgs e)
        {
            // Events from any other sender type are ignored.
            if (sender is ClientSearchDialog)
            {
                string selectedClientID = (sender as ClientSearchDialog).Confirmed;

                // A null or empty Confirmed value is skipped, so no lookup starts.
                if (!string.IsNullOrEmpty(selectedClientID))
                {
                  
                    _viewModel.GetClientIdAsync(selectedClientID);
                }
            }
        }

        private void WorkerAuditingDoWork(object sender, DoWorkEventArgs e)
        {
            string marketId = "";
            // A null market ID is logged as "all", and the symbol becomes an empty string when
            // none is set. For example, with both unset the text contains "Market ID = all, symbol
            // ID = , From Date = …".
            marketId = _viewModel.SelectedMarket.ID ?? "all";
            string symbolId = _viewModel.Symbol != null ? _viewModel.Symbol.ID : "";
            string tmp = "client ID = " + _viewModel.SelectedClient.ID
                             + ", Portofolio ID = " + _viewModel.SelectedPortfolio.ID
                             + ", Market ID = " + marketId
                             + ", symbol ID = " + symbolId
                             + ", From Date = " + _viewModel.FromDate.ToString();
            // This call runs on the worker thread, not the UI thread.
            _auditingConnector.LogSearchCriteria("Trading Summary Report", tmp, FunctionCode);
        }
    }
}
