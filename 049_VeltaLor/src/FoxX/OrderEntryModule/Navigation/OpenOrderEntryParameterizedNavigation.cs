/*
 * Exposes four lazily built global commands that open the order entry screen to create a buy
 * order, create a sell order, modify an order or duplicate one. Each command reads its input from
 * an OpenOrderEntryCommandArgs stored under one key in the event's Data. Each can-execute check
 * validates that input, the target window, the online state and the portfolio. Each execute
 * handler reads a per-user function code from CacheManager to choose which view to resolve from
 * the Unity container. Create mode fills the view model from a market depth row, a client, or a
 * plain price and quantity, and the caller adds the returned view to the window; edit and
 * duplicate modes add the view themselves and then attach the current or conditional order.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Navigation
{
    /// <summary>
    /// Callers use the public GlobalCommand properties; each is built once and reused, so every
    /// handler runs against the three services injected here.
    /// </summary>
    public class OpenOrderEntryParameterizedNavigation
    {
        /// <summary>
        /// Views are resolved from this container on each open; create mode returns the resolved
        /// view to its caller, while edit mode adds it to the window itself.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Places resolved views into the Page carried by the event args' Window.
        /// </summary>
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Supplies the online check for OrderEntryView in every can-execute handler, and the
        /// current user's LoginID used to look up the function code.
        /// </summary>
        private readonly ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// Key under which callers must store an OpenOrderEntryCommandArgs in
        /// GlobalCommandEventArgs.Data; every handler returns early or returns false when the entry
        /// is absent or null.
        /// </summary>
        private const string OrderEntryParameterKey = "OrderEntryArgument";
        /// <summary>
        /// Resource base name passed to localization to fetch each command's Text and ArabicText.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";

        /// <summary>
        /// Backing fields for the lazily created global commands; each stays null until its
        /// matching public property is first read.
        /// </summary>
        private GlobalCommand _openOrderEntryInCreateBuyModeGlobalCommand;
        private GlobalCommand _openOrderEntryInCreateSellModeGlobalCommand;
        private GlobalCommand _openOrderEntryInModifyModeGlobalCommand;
        private GlobalCommand _openOrderEntryInDuplicateOrderModeGlobalCommand;

        public OpenOrderEntryParameterizedNavigation(IWindowsManagerService windowsManagerService,
             ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        /// <summary>
        /// Each inner property builds a new Prism DelegateCommand on every read, pairing an execute
        /// handler with its can-execute check. The public properties read each one only once,
        /// because they cache the GlobalCommand that holds it.
        /// </summary>
        private Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs> OpenOrderEntryInCreateBuyModeInnerModeCommand =>
            new Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderEntryInCreateBuyModeGlobalCommand,
                CanExecuteOpenOrderEntryInCreateBuyModeGlobalCommand);

        private Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs> OpenOrderEntryInCreateSellModeInnerCommand =>
            new Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderEntryInCreateSellModeGlobalCommand,
                CanExecuteOpenOrderEntryInCreateSellModeGlobalCommand);

        private Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs> OpenOrderEntryInModifyModeInnerCommand =>
            new Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderEntryModifyModeGlobalCommand,
                CanExecuteOpenOrderEntryModifyModeGlobalCommand);

        private Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs> OpenOrderEntryInDuplicateOrderModeCommand =>
            new Microsoft.Practices.Prism.Commands.DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrderEntryInDuplicateOrderModeGlobalCommand,
                CanExecuteOpenOrderEntryInDuplicateOrderModeGlobalCommand);

        /// <summary>
        /// Built on first read and cached through the ?? assignment, so later reads return the same
        /// instance. All four commands share the FunctionCode FOXX20125 and differ by CommandMode;
        /// buy is bound to F1. Text comes from the current culture and ArabicText from the "ar"
        /// culture.
        /// </summary>
        public GlobalCommand OpenOrderEntryInCreateBuyModeGlobalCommand => _openOrderEntryInCreateBuyModeGlobalCommand ??
                                                                           (_openOrderEntryInCreateBuyModeGlobalCommand = new GlobalCommand
                                                                           {
                                                                               Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "BuyOrder"),
                                                                               ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "BuyOrder",new CultureInfo("ar")),
                                                                               Command = OpenOrderEntryInCreateBuyModeInnerModeCommand,
                                                                               FunctionCode = "FOXX20125",
                                                                               Gesture = new System.Windows.Input.InputGestureCollection
                                                                               {
                                                                                   new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F1)
                                                                               },
                                                                               CommandMode = "Create_Buy"
                                                                           });

        /// <summary>
        /// Sell counterpart of the buy command, bound to F2 and tagged Create_Sell.
        /// </summary>
        public GlobalCommand OpenOrderEntryInCreateSellModeGlobalCommand => _openOrderEntryInCreateSellModeGlobalCommand ??
                                                                            (_openOrderEntryInCreateSellModeGlobalCommand = new GlobalCommand
                                                                            {
                                                                                Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "SellOrder"),
                                                                                ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "SellOrder",new CultureInfo("ar")),
                                                                                Command = OpenOrderEntryInCreateSellModeInnerCommand,
                                                                                FunctionCode = "FOXX20125",
                                                                                CommandMode = "Create_Sell",
                                                                                Gesture = new System.Windows.Input.InputGestureCollection
                                                                                {
                                                                                    new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F2)
                                                                                }
                                                                            });

        /// <summary>
        /// Modify is bound to F11, but when InfrastructureFacade.IsXbap is true the gesture becomes
        /// Alt+F11. The choice is made once, when the command is first built.
        /// </summary>
        public GlobalCommand OpenOrderEntryInModifyModeGlobalCommand => _openOrderEntryInModifyModeGlobalCommand ??
                                                                        (_openOrderEntryInModifyModeGlobalCommand =
                                                                            new GlobalCommand
                                                                            {
                                                                                Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ModifyOrder"),
                                                                                ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ModifyOrder",new CultureInfo("ar")),
                                                                                Command = OpenOrderEntryInModifyModeInnerCommand,
                                                                                FunctionCode = "FOXX20125",
                                                                                Gesture = new System.Windows.Input.InputGestureCollection
                                                                                {
                                                                                    InfrastructureFacade.IsXbap
                                                                                        ? new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F11, System.Windows.Input.ModifierKeys.Alt)
                                                                                        : new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F11)
                                                                                },
                                                                                CommandMode = "Modify"
                                                                            });

        /// <summary>
        /// Duplicate carries no keyboard gesture, so it can only be invoked through its Command.
        /// </summary>
        public GlobalCommand
            OpenOrderEntryInDuplicateOrderModeGlobalCommand => _openOrderEntryInDuplicateOrderModeGlobalCommand ?? (_openOrderEntryInDuplicateOrderModeGlobalCommand = new GlobalCommand
                                                               {
                                                                   Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DuplicateOrder"),
                                                                   ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DuplicateOrder",new CultureInfo("ar")),
                                                                   Command = OpenOrderEntryInDuplicateOrderModeCommand,
                                                                   FunctionCode = "FOXX20125",
                                                                   CommandMode = "Duplicate"
                                                               });

        #region Create

        /// <summary>
        /// Returns silently when the args or their OrderEntryArgument entry is missing; otherwise
        /// opens the create screen with the side fixed to Buy.
        /// </summary>
        private void ExecuteOpenOrderEntryInCreateBuyModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null)
            {
                return;
            }

            OpenOrderEntryInCreateMode(e, OrderSide.Buy);
        }

        /// <summary>
        /// Gate for the buy command: returns false without args, the entry, a target window, or an
        /// online state for OrderEntryView.
        /// </summary>
        private bool CanExecuteOpenOrderEntryInCreateBuyModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null || e.Window == null ||
                !_logInStateManagerService.IsOnline(typeof(OrderEntryView)))
            {
                return false;
            }

            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            var client = openOrderEntryCommandArgs.SelectedRecord as Client;
            // Order details come from CurrentOrder, or from the conditional order when
            // CurrentOrder is null; see GetOrderDetails.
            var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
            var isValidPortfolio = false;
            // Portfolio rule: no PortfolioID means valid. Otherwise, an attached order must have
            // an active Portfolio; with no order, the selected Client must list the ID among its
            // ActivePortfolios. With a PortfolioID but neither an order nor a Client, the result
            // stays false.
            if (string.IsNullOrEmpty(openOrderEntryCommandArgs.PortfolioID))
                isValidPortfolio = true;
            else
            if (orderDetails != null)
                {
                    isValidPortfolio = orderDetails.Portfolio != null && orderDetails.Portfolio.IsActive;
                }
                else if (client != null)
                {
                    isValidPortfolio = client.ActivePortfolios
                        .Select(x => x.ID)
                        .Contains(openOrderEntryCommandArgs.PortfolioID);
                }

            // Beyond Disabled and the portfolio rule, the args need something to prefill: both
            // Price and Quantity set (neither equal to -1), a Symbol, or a SelectedRecord.
            // Example: Price 10, Quantity -1, no Symbol and no record gives false; Price 10 with
            // Quantity 5 gives true when the portfolio is valid.
            return openOrderEntryCommandArgs != null && !openOrderEntryCommandArgs.Disabled && isValidPortfolio &&
                   ((openOrderEntryCommandArgs.Price != -1 && openOrderEntryCommandArgs.Quantity != -1) ||
                    openOrderEntryCommandArgs.Symbol != null || openOrderEntryCommandArgs.SelectedRecord != null);
        }

        /// <summary>
        /// Same guard as the buy handler, but opens the create screen with the side fixed to Sell.
        /// </summary>
        private void ExecuteOpenOrderEntryInCreateSellModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null)
            {
                return;
            }

            OpenOrderEntryInCreateMode(e, OrderSide.Sell);
        }

        /// <summary>
        /// Sell gate, built step by step like the buy gate, with the same guards, the same
        /// portfolio rule and the same prefill requirement.
        /// </summary>
        private bool CanExecuteOpenOrderEntryInCreateSellModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null || e.Window == null ||
                !_logInStateManagerService.IsOnline(typeof(OrderEntryView)))
            {
                return false;
            }

            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            var client = openOrderEntryCommandArgs.SelectedRecord as Client;
            var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
            var isValidPortfolio = false;
            if (string.IsNullOrEmpty(openOrderEntryCommandArgs.PortfolioID))
                isValidPortfolio = true;
            else
                if (orderDetails != null)
                {
                    isValidPortfolio = orderDetails.Portfolio != null && orderDetails.Portfolio.IsActive;
                }
                else if (client != null)
                {
                    isValidPortfolio = client.ActivePortfolios
                        .Select(x => x.ID)
                        .Contains(openOrderEntryCommandArgs.PortfolioID);
                }

            return openOrderEntryCommandArgs != null && !openOrderEntryCommandArgs.Disabled && isValidPortfolio &&
                   ((openOrderEntryCommandArgs.Price != -1 && openOrderEntryCommandArgs.Quantity != -1) ||
                    openOrderEntryCommandArgs.Symbol != null || openOrderEntryCommandArgs.SelectedRecord != null);
        }

        #endregion Create

        #region Modify

        /// <summary>
        /// Modify always passes OrderSide.Buy to the edit-mode opener and leaves the duplicate flag
        /// false.
        /// </summary>
        private void ExecuteOpenOrderEntryModifyModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null)
            {
                return;
            }

            OpenOrderEntryInEditMode(e, OrderSide.Buy);
        }

        /// <summary>
        /// Modify gate, with the same opening guards as the create gates.
        /// </summary>
        private bool CanExecuteOpenOrderEntryModifyModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null || e.Window == null ||
                !_logInStateManagerService.IsOnline(typeof(OrderEntryView)))
            {
                return false;
            }

            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            // The try turns any exception raised while evaluating the condition into false. For
            // example, with no current or conditional order, GetOrderDetails returns null, reading
            // OrderStatus throws, and the catch returns false.
            try
            {
                var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
                // Modify needs a Symbol, a CurrentOrder (a conditional order alone does not pass),
                // an editable order status, and an active portfolio on the order.
                return openOrderEntryCommandArgs != null && !openOrderEntryCommandArgs.Disabled &&
                       openOrderEntryCommandArgs.Symbol != null && openOrderEntryCommandArgs.CurrentOrder != null &&
                       orderDetails.OrderStatus.IsEditable && orderDetails.Portfolio != null && orderDetails.Portfolio.IsActive;
                       
            }
            catch (Exception exception)
            {
                // The exception is only written to the console; the command simply shows as
                // unavailable.
                Console.WriteLine(exception);
                return false;
            }
        }

        #endregion Modify

        #region Duplicate Order

        /// <summary>
        /// Duplicate needs only the args entry, the window, the online state and some order
        /// details; Disabled and the portfolio are not consulted here.
        /// </summary>
        private bool CanExecuteOpenOrderEntryInDuplicateOrderModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null || e.Window == null ||
                !_logInStateManagerService.IsOnline(typeof(OrderEntryView)))
            {
                return false;
            }

            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;

            var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
            return openOrderEntryCommandArgs != null &&
                   orderDetails != null;
        }

        /// <summary>
        /// Picks the order to work on: CurrentOrder when set; when that is null and a conditional
        /// order exists, that order's OrderDetails; null when both are null. The args must not be
        /// null, since their members are read directly.
        /// </summary>
        private OrderDetails GetOrderDetails(OpenOrderEntryCommandArgs openOrderEntryCommandArgs)
        {
            if (openOrderEntryCommandArgs.CurrentOrder == null && openOrderEntryCommandArgs.CurrentConditionalOrder != null)
            {
                return openOrderEntryCommandArgs.CurrentConditionalOrder.OrderDetails;
            }
            return openOrderEntryCommandArgs.CurrentOrder;
        }

        /// <summary>
        /// Reads the order details again at execution time and does nothing when none exist.
        /// </summary>
        private void ExecuteOpenOrderEntryInDuplicateOrderModeGlobalCommand(GlobalCommandEventArgs e)
        {
            if (e == null || !e.Data.ContainsKey(OrderEntryParameterKey) ||
                e.Data[OrderEntryParameterKey] == null)
            {
                return;
            }

            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
            if (orderDetails != null)
            {
                // The side comes from the order's type: a missing OrderType, or one with IsBuy,
                // gives Buy; otherwise Sell. Example: a sell order yields OrderSide.Sell.
                var side = orderDetails.OrderType == null || orderDetails.OrderType.IsBuy ? OrderSide.Buy : OrderSide.Sell;

                // Duplicates reuse the edit-mode path with isDuplicateOrder set to true.
                OpenOrderEntryInEditMode(e, side,true);
            }
        }

        #endregion Duplicate Order

        /// <summary>
        /// Resolves the configured screen in create mode and adds it to the event's window. Any
        /// exception, including one from the cache lookup or view resolution, goes to
        /// InfrastructureFacade's HandleException instead of the caller.
        /// </summary>
        private void OpenOrderEntryInCreateMode(GlobalCommandEventArgs e, OrderSide orderSide)
        {
            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            try
            {
                if (openOrderEntryCommandArgs != null)
                {
                    // The function code is the user's chosen order entry screen, read from
                    // CacheManager under the TradingSettingsViewModel context and keyed by the
                    // current user's LoginID.
                    var functionCode = CacheManager<string>.LoadByContext("TradingSettingsViewModel",
                    "FunctionCode", _logInStateManagerService.CurrentUser.LoginID);
                    var view = CreateOrderEntryViewInCreateMode(functionCode, openOrderEntryCommandArgs, orderSide);
                    // A null view, returned for an unrecognised function code, adds nothing to the
                    // window.
                    if (view != null)
                    {
                        _windowsManagerService.AddViewToWindow(e.Window, view);
                    }
                }
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
        }

        /// <summary>
        /// Maps the function code to a view: null, empty or FOXX20125 gives OrderEntryView;
        /// FOXX20129 gives DetailedOrderEntry; FOXX20128 gives QuickOrderEntryView; anything else
        /// gives null. Symbol, Create mode and side are set before any prefilling.
        /// </summary>
        private Infrastructure.PrismExtensions.FoxViewBase CreateOrderEntryViewInCreateMode(string functionCode, OpenOrderEntryCommandArgs openOrderEntryCommandArgs, OrderSide orderSide)
        {
            if (string.IsNullOrEmpty(functionCode) || functionCode == "FOXX20125") // Order Entry
            {
                var orderEntryView = _container.Resolve<OrderEntryView>();
                // Prefilling happens only when the view's DataContext is an OrderEntryViewModel;
                // otherwise the bare view is returned.
                if (orderEntryView.DataContext is OrderEntryViewModel viewModel)
                {
                    viewModel.Symbol = openOrderEntryCommandArgs.Symbol;
                    viewModel.ScreenMode = ScreenMode.Create;
                    viewModel.OrderSide = orderSide;

                    // A market depth row supplies price and accumulated quantity, each only when
                    // it has a value. Example: Price 12.5 with no AccumulatedQuantity sets the
                    // price only and leaves the quantity untouched. The early return and the final
                    // return yield the same view.
                    if (openOrderEntryCommandArgs.SelectedRecord is MarketDepthFeedRowModel selectedRecord)
                    {
                        if (selectedRecord.Price.HasValue)
                        {
                            viewModel.Price = selectedRecord.Price.GetValueOrDefault();
                        }

                        if (selectedRecord.AccumulatedQuantity.HasValue)
                        {
                            viewModel.Quantity = selectedRecord.AccumulatedQuantity.Value;
                            return orderEntryView;
                        }
                    }
                    else
                    if (openOrderEntryCommandArgs.SelectedRecord is Client client)
                    {
                        // A selected Client is set on the view model. With a PortfolioID,
                        // Portfolio becomes the first active portfolio with that ID, or null if
                        // none matches, while PortfolioID is copied as given.
                        viewModel.SelectedClient = client;
                        if(openOrderEntryCommandArgs.PortfolioID != null)
                        {
                            viewModel.Portfolio = viewModel.SelectedClient.ActivePortfolios.FirstOrDefault(item => item.ID == openOrderEntryCommandArgs.PortfolioID);
                            viewModel.PortfolioID = openOrderEntryCommandArgs.PortfolioID;
                            return orderEntryView;
                        }
                    }
                    else
                    {
                        // With no recognised record, the raw Price and Quantity from the args are
                        // copied, including any -1 they carry.
                        viewModel.Price = openOrderEntryCommandArgs.Price;
                        viewModel.Quantity = openOrderEntryCommandArgs.Quantity;
                    }
                }
                return orderEntryView;
            }

            // Detailed order entry is filled with the same steps as OrderEntryView, against
            // DetailedOrderEntryViewModel.
            if (functionCode == "FOXX20129") // Detailed Order Entry
            {
                var detailedOrderEntry =_container.Resolve<DetailedOrderEntry>();
                if (detailedOrderEntry.DataContext is DetailedOrderEntryViewModel viewModel)
                {
                    viewModel.Symbol = openOrderEntryCommandArgs.Symbol;
                    viewModel.ScreenMode = ScreenMode.Create;
                    viewModel.OrderSide = orderSide;
                    if (openOrderEntryCommandArgs.SelectedRecord is MarketDepthFeedRowModel selectedRecord)
                    {
                        if (selectedRecord.Price.HasValue)
                        {
                            viewModel.Price = selectedRecord.Price.GetValueOrDefault();
                        }

                        if (selectedRecord.AccumulatedQuantity.HasValue)
                        {
                            viewModel.Quantity = selectedRecord.AccumulatedQuantity.Value;
                            return detailedOrderEntry;
                        }
                    }
                    else if (openOrderEntryCommandArgs.SelectedRecord is Client client)
                    {
                        viewModel.SelectedClient = client;
                        if (openOrderEntryCommandArgs.PortfolioID != null)
                        {
                            viewModel.Portfolio = viewModel.SelectedClient.ActivePortfolios.FirstOrDefault(item => item.ID == openOrderEntryCommandArgs.PortfolioID);
                            viewModel.PortfolioID = openOrderEntryCommandArgs.PortfolioID;
                            return detailedOrderEntry;
                        }
                    }
                    else
                    {
                        viewModel.Price = openOrderEntryCommandArgs.Price;
                        viewModel.Quantity = openOrderEntryCommandArgs.Quantity;
                    }
                }
                return detailedOrderEntry;
            }

            // Quick order entry is resolved and returned without any prefilling from the args, and
            // the side is not applied.
            if (functionCode == "FOXX20128") // Quick Order Entry
            {
                var quickOrderEntryView = _container.Resolve<QuickOrderEntryView>();

                return quickOrderEntryView;
            }
            return null;
        }

        /// <summary>
        /// Edit and duplicate counterpart of the create opener: it looks up the function code the
        /// same way, but the view is added to the window inside CreateOrderEntryViewInEditMode.
        /// Exceptions go to HandleException.
        /// </summary>
        private void OpenOrderEntryInEditMode(GlobalCommandEventArgs e, OrderSide orderSide, bool isDuplicateOrder = false)
        {
            var openOrderEntryCommandArgs = e.Data[OrderEntryParameterKey] as OpenOrderEntryCommandArgs;
            try
            {
                {
                    var functionCode = CacheManager<string>.LoadByContext("TradingSettingsViewModel",
                        "FunctionCode", _logInStateManagerService.CurrentUser.LoginID);
                    CreateOrderEntryViewInEditMode(functionCode, openOrderEntryCommandArgs, e.Window, orderSide, isDuplicateOrder);
                }
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
        }

        /// <summary>
        /// Unlike create mode there is no early return, so each branch is tested in turn. Because
        /// the codes are distinct only one matches, and an unrecognised code opens nothing.
        /// </summary>
        private void CreateOrderEntryViewInEditMode(string functionCode, OpenOrderEntryCommandArgs openOrderEntryCommandArgs, Page window,
            OrderSide orderSide, bool isDuplicateOrder)
        {
            if (string.IsNullOrEmpty(functionCode) || functionCode == "FOXX20125") // Order Entry
            {
                var orderEntryView = _container.Resolve<OrderEntryView>();
                if (orderEntryView.DataContext is OrderEntryViewModel viewModel)
                {
                    viewModel.OrderSide = orderSide;
                    viewModel.IsDuplicatedOrder = isDuplicateOrder;
                    viewModel.ScreenMode = ScreenMode.Edit;
                    // TradingAmount is Price times Quantity taken from the view model as it stands
                    // now, before CurrentOrder is assigned below; a null Price gives 0. Example:
                    // Price 2.5 and Quantity 100 give 250.
                    viewModel.TradingAmount = viewModel.Price.HasValue
                        ? viewModel.Price * viewModel.Quantity
                        : default(decimal);
                    // The view is added to the window before the order is attached, so the view
                    // model receives CurrentOrder or CurrentConditionalOrder while already shown.
                    _windowsManagerService.AddViewToWindow(window, orderEntryView);
                    var orderDetails = GetOrderDetails(openOrderEntryCommandArgs);
                    // A regular order takes precedence; the conditional order is used only when
                    // CurrentOrder is null.
                    if (openOrderEntryCommandArgs.CurrentOrder != null)
                    {
                        viewModel.CurrentOrder = openOrderEntryCommandArgs.CurrentOrder;
                    }
                    else if (openOrderEntryCommandArgs.CurrentOrder == null &&
                        openOrderEntryCommandArgs.CurrentConditionalOrder != null)
                    {
                        // Before the conditional order is handed over, its details' Symbol takes
                        // the Market of the args' Symbol, changing the conditional order held by
                        // the args in place.
                        openOrderEntryCommandArgs.CurrentConditionalOrder.OrderDetails.Symbol.Market =
                            openOrderEntryCommandArgs.Symbol.Market;
                        viewModel.CurrentConditionalOrder = openOrderEntryCommandArgs.CurrentConditionalOrder;
                    }
                }
            }
            // Detailed entry repeats the side, duplicate flag, edit mode and amount steps but
            // attaches only CurrentOrder; a request carrying only a conditional order leaves the
            // order unset.
            if (functionCode == "FOXX20129") // Detailed Order Entry
            {
                var detailedOrderEntry = _container.Resolve<DetailedOrderEntry>();
                if (detailedOrderEntry.DataContext is DetailedOrderEntryViewModel viewModel)
                {
                    viewModel.OrderSide = orderSide;
                    viewModel.IsDuplicatedOrder = isDuplicateOrder;
                    viewModel.ScreenMode = ScreenMode.Edit;
                    viewModel.TradingAmount = viewModel.Price.HasValue
                        ? viewModel.Price * viewModel.Quantity
                        : default(decimal);
                    _windowsManagerService.AddViewToWindow(window, detailedOrderEntry);
                    if (openOrderEntryCommandArgs.CurrentOrder != null)
                    {
                        viewModel.CurrentOrder = openOrderEntryCommandArgs.CurrentOrder;
                    }
                }
            }

            // Quick order entry is added to the window with no side, mode or order passed to it.
            if (functionCode == "FOXX20128") // Quick Order Entry
            {
                var quickOrderEntryView = _container.Resolve<QuickOrderEntryView>();
                _windowsManagerService.AddViewToWindow(window, quickOrderEntryView);
            }
        }
    }
}
