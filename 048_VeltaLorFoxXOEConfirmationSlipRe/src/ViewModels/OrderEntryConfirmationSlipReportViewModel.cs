/*
 * Drives the report window. It keeps the order and the state texts, builds the report data on a
 * QueuedBackgroundWorker, and then dispatches all report viewer setup to the UI thread. The busy
 * indicator is started in GenerateReportAsync and ended both by the worker's completion callback
 * and by the dispatched block. A language change triggers a regeneration, and ViewClosing tears
 * down the WinForms viewer and its host. View must be assigned before GenerateReportAsync is
 * called.
 */
using System;
using System.ComponentModel;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Microsoft.Reporting.WinForms;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.Views;

namespace VeltaLor.FoxX.OEConfirmationSlipReportModule.ViewModels
{
    public class OrderEntryConfirmationSlipReportViewModel : ViewModelBase
    {
        #region Fields

        private OrderEntryConfirmationSlipReportView _view;

        #endregion

        #region Default Constructor

        public OrderEntryConfirmationSlipReportView View { get { return _view; } set { _view = value; } }
        /// <summary>
        /// Created once per view model and reused by every regeneration.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;

        public OrderEntryConfirmationSlipReportViewModel()
        {
            LogicalRegion = LogicalRegion.WorkSpaceContent;
            PreferdWidth = 850;
            PreferdHeight = 1000;
            _generateReportworker = new QueuedBackgroundWorker();

        }

        #endregion

        public OrderDetails ReportOrder { get; set; }
        public string OrderState_ar { get; set; }
        public string OrderState_en { get; set; }

        #region Excute

        /// <summary>
        /// The title comes from the module resources, in the ar culture when the UI is Arabic and
        /// in en otherwise.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        "VeltaLor.FoxX.OrderEntryConfirmationSlipReportModule.Properties.Resources",
                        "OrderEntryConfirmationSlipReport",
                        InfrastructureFacade.Instance.Localization.IsArabic
                            ? System.Globalization.CultureInfo.GetCultureInfo("ar")
                            : System.Globalization.CultureInfo.GetCultureInfo("en"));
            }
        }

        public void GenerateReportAsync()
        {
            // The completion callback ends the busy state whatever the result or error, so the
            // indicator is cleared even when generation fails.
            View.StartBusyTask();
            _generateReportworker.RunAsync<object, object>(GenerateReport, null, (result, error) => View.EndBusyTask());
        }




        /// <summary>
        /// Runs on the worker thread and always returns null, since the result is unused. The model
        /// and data source are built here, but every viewer call is dispatched, because the
        /// WinForms viewer must be touched on the UI thread.
        /// </summary>
        private object GenerateReport(object args)
        {
            if (ReportOrder != null)
            {
                try
                {
                    OrderEntryConfirmationSlipModel orderEntryModel = new OrderEntryConfirmationSlipModel(ReportOrder, OrderState_ar, OrderState_en);
                    if (orderEntryModel.OrderEntryConfirmationSlipModels == null || orderEntryModel.OrderEntryConfirmationSlipModels.Count < 1)
                        return null;
                    // "OrderDataSet" must match the dataset name in the embedded report
                    // definition, whose fields bind by name to the model's properties.
                    var ds = new ReportDataSource("OrderDataSet", orderEntryModel.OrderEntryConfirmationSlipModels);

                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // ViewClosing sets the viewer to null, so a block dispatched before a
                        // close but run after it stops here.
                        if (View.reportViewer1 == null)
                            return;
                        // External images must be enabled for the report to load the logo from the
                        // file URI passed in the Path parameter.
                        View.reportViewer1.LocalReport.EnableExternalImages = true;

                        ReportParameter rp = new ReportParameter { Name = "Path" };
                        string imagePath = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.OrderEntryConfirmationSlipReportModule\\Images\\Reportslogo.png").AbsoluteUri;
                        rp.Values.Add(imagePath);

                        // Clearing first keeps regenerations, such as one after a language change,
                        // from stacking a second data source.
                        View.reportViewer1.LocalReport.DataSources.Clear();
                        View.reportViewer1.LocalReport.DataSources.Add(ds);
                        View.reportViewer1.LocalReport.ReportEmbeddedResource =
                            "VeltaLor.FoxX.OEConfirmationSlipReportModule.Reports.OrderEntry_report_ar.rdlc";
                        // Parameters are set after the report definition is chosen, because they
                        // belong to the loaded definition.
                        View.reportViewer1.LocalReport.SetParameters(rp);

                        View.reportViewer1.RefreshReport();
                        View.reportViewer1.Refresh();
                        View.EndBusyTask();
                    }));
                }
                catch (Exception ex)
                {
                    // This catches only errors raised before dispatch; the dispatched block runs
                    // later, outside this try.
                    InfrastructureFacade.Instance.HandleException(ex);
                }

            }
            return null;
        }
        #endregion
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // Regenerating picks up the new language in Price, OrderState and the resources. It is
            // skipped once the viewer is gone or when IsFoxXOnline is false.
            if (View.reportViewer1 != null && InfrastructureFacade.Instance.IsFoxXOnline)
            {
                GenerateReportAsync();
            }
        }

        public override void ViewClosing()
        {
            // The order matters: data sources are cleared, then the viewer is disposed and nulled
            // so that pending dispatched blocks exit, then the host is detached and disposed.
            View.reportViewer1.LocalReport.DataSources.Clear();
            View.reportViewer1.Dispose();
            View.reportViewer1 = null;

            View.dckpnlMain.Children.Clear();
            View.winformsHost.Child = null;
            View.winformsHost.Dispose();
            base.ViewClosing();
        }


    }
}
