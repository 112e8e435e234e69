/*
 * Builds the context-menu global command that opens the order transaction details view for an
 * order number. The command is created once and cached. It carries English and Arabic captions
 * from the module's resources and the view's function code. Its inner DelegateCommand runs only
 * when the arguments carry a window and a non-null "OrderNumber" entry and the login service
 * reports the view online. On execution it resolves a view from the Unity container and sets the
 * order number on its view model, which starts the data load. It then adds the view to the window
 * that asked for it.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WindowsManagerServiceFacade;

using Microsoft.Practices.Unity;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Views;
using VeltaLor.FoxX.OrderTransactionDetailsModule.ViewModels;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule.Navigation
{
    public class OrderTransactionDetailsParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;

        public OrderTransactionDetailsParameterizedNavigation(IWindowsManagerService windowsManagerService,
            ILogInStateManagerService logInStateManagerService,
            IUnityContainer container)
        {

            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;

        }

        /// <summary>
        /// Builds a new DelegateCommand on each read; it is read only when the cached global
        /// command is first created, so in practice one instance exists.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenOrderTransactionDetailsInnerCommand 
        { 
            get
            {
                return 
                    new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderTransactionDetailsGlobalCommand, CanExecuteOpenOrderTransactionDetailsGlobalCommand);
            }
        }

        /// <summary>
        /// Key that callers must put in args.Data; its value is turned into text with ToString
        /// before it is handed to the view model.
        /// </summary>
        private const string OrderNumberKey = "OrderNumber";
        private const string ResourceName = "VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources";

        #region Global commands

        /// <summary>
        /// Created lazily by the property below and kept for the life of this object.
        /// </summary>
        GlobalCommand _openOrderTransactionDetailsGlobalCommand;
        public GlobalCommand OpenOrderTransactionDetailsGlobalCommand
        {
            get
            {
                if (_openOrderTransactionDetailsGlobalCommand == null)
                {
                    _openOrderTransactionDetailsGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "OrderTransactionDetails", null),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "OrderTransactionDetails", new CultureInfo("ar"), null),
                        Command = OpenOrderTransactionDetailsInnerCommand,
                        FunctionCode = OrderTransactionDetailsView.FunctionCode
                    };
                }

                return _openOrderTransactionDetailsGlobalCommand;
            }
        }

        private void ExecuteOpenOrderTransactionDetailsGlobalCommand(GlobalCommandEventArgs args)
        {
            // Without a target window there is nowhere to place the view, so the call does
            // nothing.
            if ((args == null) || (args.Window == null))
                return;

            // A missing or null order number is silently ignored; args.Data itself is assumed
            // non-null.
            if (args.Data.ContainsKey(OrderNumberKey) && args.Data[OrderNumberKey] != null)
            {
                // Resolving through the container lets Unity supply the view's view-model
                // dependency through its constructor.
                var v = _container.Resolve<OrderTransactionDetailsView>();
                try
                {
                    // Setting OrderNumber starts the asynchronous load at once, before the view is
                    // added to the window.
                    if (v.Model is OrderTransactionDetailsViewModel)
                    {
                        (v.Model as OrderTransactionDetailsViewModel).OrderNumber = args.Data[OrderNumberKey].ToString();
                    }
                    _windowsManagerService.AddViewToWindow(args.Window, v, false, false, false);
                }
                catch (Exception ex)
                {
                    // A failure while starting the load or while adding the view goes to the
                    // global handler instead of the caller.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanExecuteOpenOrderTransactionDetailsGlobalCommand(GlobalCommandEventArgs args)
        {
            // Repeats the execute-time checks and adds the online check, so the menu entry is
            // disabled when the view cannot run.
            return ((args != null) && (args.Window != null))
                && args.Data.ContainsKey(OrderNumberKey) && args.Data[OrderNumberKey] != null
                && _logInStateManagerService.IsOnline(typeof(OrderTransactionDetailsView));
        }
        #endregion
    }
}
