/*
 * Provides a lazily built, localized global command that opens an order calculator inside a given
 * window, seeded from the view model the caller puts in the event data under the args key. The
 * command can run only when the event carries a window and a non-null entry under that key, and
 * the login state service reports the calculator view as online. Running it resolves a new
 * calculator view from the Unity container, copies client, symbol, portfolio, price and a
 * side-derived calculator type into its view model, then adds the view to the window.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.Options;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Navigation
{
    public class OrderCalculatorParameterizedNavigation
    {
        #region Members
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ILookupsService _lookupService;

        /// <summary>
        /// Base name of the resource set holding the command's display text, read under
        /// OrderCalculatorKey.
        /// </summary>
        private const string OrderEntryResx = @"VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string OrderCalculatorKey = "OrderCalculator";
        /// <summary>
        /// Key under which callers must put the source view model in the event args' Data
        /// dictionary.
        /// </summary>
        private const string OrderCalculatorArgsKey = "OrderCalculatorArgs";

        /// <summary>
        /// Cached command, created on the first read of OpenOrderCalculatorGlobalCommand and reused
        /// afterwards.
        /// </summary>
        private GlobalCommand _openOrderCalculatorGlobalCommand;
        #endregion

        public OrderCalculatorParameterizedNavigation(ILookupsService lookupsService, IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _lookupService = lookupsService;
        }

        /// <summary>
        /// Builds a new DelegateCommand on every read; the cached global command reads it only
        /// once.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenOrderCalculatorInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderCalculatorGlobalCommand, CanExecuteOpenOrderCalculatorGlobalCommand);
            }
        }

        public GlobalCommand OpenOrderCalculatorGlobalCommand
        {
            get
            {
                if (_openOrderCalculatorGlobalCommand == null)
                {
                    // Text comes from the lookup's default culture and ArabicText from an explicit
                    // "ar" culture, both under the same resource key.
                    _openOrderCalculatorGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, OrderCalculatorKey),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, OrderCalculatorKey, new System.Globalization.CultureInfo("ar")),
                        Command = OpenOrderCalculatorInnerCommand,
                        FunctionCode = "FOXX20225"
                    };
                }

                return _openOrderCalculatorGlobalCommand;
            }
        }

        /// <summary>
        /// The conditions are evaluated left to right, so each null check guards the access after
        /// it.
        /// </summary>
        private bool CanExecuteOpenOrderCalculatorGlobalCommand(GlobalCommandEventArgs e)
        {
            return e != null && e.Window != null && e.Data.ContainsKey(OrderCalculatorArgsKey) && e.Data[OrderCalculatorArgsKey] != null &&
                   _logInStateManagerService.IsOnline(typeof(OrderCalculatorView));
        }

        private void ExecuteOpenOrderCalculatorGlobalCommand(GlobalCommandEventArgs e)
        {
            try
            {
                // Repeats the argument checks of CanExecute but not the online check.
                if (e != null && e.Window != null && e.Data.ContainsKey(OrderCalculatorArgsKey) && e.Data[OrderCalculatorArgsKey] != null)
                {
                    OrderCalculatorView newView = _container.Resolve<OrderCalculatorView>();
                    OrderCalculatorViewModel newModel = newView.Model as OrderCalculatorViewModel;
                    // The same entry is tried as both view model types; the order entry branch is
                    // taken first when its cast succeeds.
                    OrderEntryViewModel orderEntryModel = e.Data[OrderCalculatorArgsKey] as OrderEntryViewModel;
                    DetailedOrderEntryViewModel detailedOrderEntryViewModel = e.Data[OrderCalculatorArgsKey] as DetailedOrderEntryViewModel;

                    if (orderEntryModel != null && newModel != null)
                    {
                        newModel.SelectedClient = orderEntryModel.SelectedClient;
                        newModel.SelectedSymbol = orderEntryModel.Symbol;
                        newModel.Portfolio = orderEntryModel.Portfolio;
                        // Purchase power is copied only in this branch.
                        newModel.PurchasePower = orderEntryModel.PurchasePower;
                        newModel.IsCreateOrderMode = orderEntryModel.ScreenMode == ScreenMode.Edit;

                        // A null price is entered as zero.
                        newModel.OrderCalculatorDetails.Price = orderEntryModel.Price ?? 0m;

                        // Picks the first calculator type whose Name equals the selected side's
                        // ID, both lowered with ToLower, so an ID of "Sell" matches a Name of
                        // "SELL".
                        newModel.SelectedOrderCalculatorType = (OrderCalculatorType) _lookupService.GetLookup<OrderCalculatorType>().FirstOrDefault(x => x.Name.ToLower() == orderEntryModel.SelectedOrderSide.ID.ToLower());
                        // Keeps the source view model as the calculator's consumer.
                        newModel.CalculatorConsumer = orderEntryModel;
                    }
                    // In case we have Detailed Order Entry then extract data needed
                    else if (detailedOrderEntryViewModel != null && newModel != null)
                    {
                        newModel.SelectedClient = detailedOrderEntryViewModel.SelectedClient;
                        newModel.SelectedSymbol = detailedOrderEntryViewModel.Symbol;
                        newModel.Portfolio = detailedOrderEntryViewModel.Portfolio;
                        newModel.IsCreateOrderMode = detailedOrderEntryViewModel.ScreenMode == ScreenMode.Edit;

                        newModel.OrderCalculatorDetails.Price = detailedOrderEntryViewModel.Price ?? 0m;

                        newModel.SelectedOrderCalculatorType = (OrderCalculatorType) _lookupService.GetLookup<OrderCalculatorType>().FirstOrDefault(x => x.Name.ToLower() == detailedOrderEntryViewModel.SelectedOrderSide.ID.ToLower());
                        newModel.CalculatorConsumer = detailedOrderEntryViewModel;
                    }

                    // Runs even when neither cast matched, so the view is then added without the
                    // values copied above.
                    _windowsManagerService.AddViewToWindow(e.Window, newView);
                }
            }
            catch (Exception ex)
            {
                // Any exception, for example from resolving the view, goes to the shared handler
                // instead of reaching the command's caller.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }
}
