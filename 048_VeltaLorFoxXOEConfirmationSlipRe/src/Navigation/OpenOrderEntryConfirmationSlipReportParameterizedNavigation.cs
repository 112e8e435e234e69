/*
 * Supplies the context-menu command that opens the confirmation slip report for an order passed in
 * the command's event data. The module registers the command once. On execute, the arguments
 * stored under a fixed key are read, and a view and a view model are resolved from the container
 * and linked to each other. The order and state texts are copied onto the view model, generation
 * starts in the background, and the window is shown. Any exception is handed to the infrastructure
 * exception handler.
 */
using System.Globalization;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.Views;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.ViewModels;
using VeltaLor.FoxX.ReportingInfrastructure.Navigation.CommandArgs;

namespace VeltaLor.FoxX.OEConfirmationSlipReportModule.Navigation
{
    public class OpenOrderEntryConfirmationSlipReportParameterizedNavigation
    {
        #region Fields


        private readonly IUnityContainer _container;
        /// <summary>
        /// Callers must store an OpenOrderEntryConfirmationSlipReportCommandArgs under this key in
        /// e.Data; both CanExecute and Execute look for it.
        /// </summary>
        private const string OrderEntySlipReportKey = "OrderEntrySlipReportArgs";

        #endregion

        #region Resources

        private const string ResourceName = "VeltaLor.FoxX.OrderEntryConfirmationSlipReportModule.Properties.Resources";

        #endregion

      #region Constuctor

        public OpenOrderEntryConfirmationSlipReportParameterizedNavigation(IUnityContainer container)
        {
            _container = container;
        }
        #endregion
        /// <summary>
        /// Each read builds a new DelegateCommand, but the cached global command below reads it
        /// only once.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenOrderConfirmationSlipReportInnerCommand
        {

            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderEntryConfirmationSlipReportGlobalCommand, CanExecuteOpenOrderEntryConfirmationSlipReportGlobalCommand);
            }
        }

        #region GlobalCommands

        private GlobalCommand _openOrderConfirmationSlipReportGlobalCommand;
        public GlobalCommand OpenOrderConfirmationSlipReportGlobalCommand
        {
            get
            {
                // Built once and cached. Text is looked up in the UI culture of that first read,
                // while ArabicText is always looked up in the ar culture.
                return _openOrderConfirmationSlipReportGlobalCommand ?? (_openOrderConfirmationSlipReportGlobalCommand =
                     new GlobalCommand
                     {
                         Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "OrderEntryConfirmationSlipReport"),
                         ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "OrderEntryConfirmationSlipReport", new CultureInfo("ar")),
                         Command = OpenOrderConfirmationSlipReportInnerCommand,
                         FunctionCode = OrderEntryConfirmationSlipReportView.FunctionCode
                     });

            }
        }
        #endregion
        #region Commands delegates

        private bool CanExecuteOpenOrderEntryConfirmationSlipReportGlobalCommand(GlobalCommandEventArgs e)
        {
            // Only presence and non-null are checked here, not the type. Execute later casts with
            // as and does nothing when the value is of another type.
            return e != null && e.Window != null && e.Data.ContainsKey(OrderEntySlipReportKey) && e.Data[OrderEntySlipReportKey] != null;
        }

        private void ExecuteOpenOrderEntryConfirmationSlipReportGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || e.Window == null || !e.Data.ContainsKey(OrderEntySlipReportKey) || e.Data[OrderEntySlipReportKey] == null)
                return;
           
            OpenOrderEntryConfirmationSlipReportCommandArgs commandData = e.Data[OrderEntySlipReportKey] as OpenOrderEntryConfirmationSlipReportCommandArgs;
            if (commandData != null)
            {
                try
                {
                    var view = _container.Resolve<OrderEntryConfirmationSlipReportView>();
                    var viewModel = _container.Resolve<OrderEntryConfirmationSlipReportViewModel>();
                    // These two lines link the view to the separately resolved view model in both
                    // directions, so that model is the one configured below and the one whose View
                    // generation uses.
                    view.Model = viewModel;
                    viewModel.View = view;
                

                    // These values must be set before GenerateReportAsync, because the background
                    // work reads them when it builds the slip model.
                    viewModel.ReportOrder = commandData.Order;
                    viewModel.OrderState_ar = commandData.OrderMode_ar;
                    viewModel.OrderState_en = commandData.OrderMode_en;
                    // Returns at once: the report fills in later on the UI thread, so Show
                    // displays the window in its busy state first.
                    viewModel.GenerateReportAsync();
                    view.Show();
                }
                catch (System.Exception ex)
                { InfrastructureFacade.Instance.HandleException(ex); }

            }
        }

        #endregion
    }
}
