/*
 * Registers the order-entry screens with the surrounding Prism shell. The constructor resolves
 * navigation helpers from the Unity container and registers their global commands with the context
 * menu service. Initialize registers the trading settings window and maps the order-entry screen
 * name to its function code before it calls the base initialization. The descriptor override
 * returns six navigation entries, each pairing a show action with a can-show check. Every show
 * action resolves a fresh view, adds it to the window carried in the event arguments, and passes
 * any exception to InfrastructureFacade instead of letting it propagate.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.OrderEntryModule.Navigation;
using VeltaLor.FoxX.OrderEntryModule.Options;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.OrderEntryModule
{
    /// <summary>
    /// Prism loads the named modules before this one, so these names must match the names those
    /// modules are registered under.
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsCommunication")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.ApplicationSettingsModule")]
    public class OrderEntryModule : ViewsModuleBase
    {
        /// <summary>
        /// This field is resolved in Initialize, not in the constructor, so it stays null until
        /// Initialize has run.
        /// </summary>
        private IApplicationSettingsService _applicationSettingsService;
        private readonly IUnityContainer _container;

        private INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// This service has three uses here: it holds the screen-to-function mapping, it answers
        /// every authorization-based can-show check, and it supplies the current user's login ID
        /// for the cached setting lookup.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;
        private readonly IConnectionStateManager _connectionStateManager;

        /// <summary>
        /// The same name is used for the authorization mapping in Initialize and as the name of the
        /// main order-entry button descriptor.
        /// </summary>
        private const string OrderEntryScreenName = "OrderEntry";
        private const string OrderEntryFunctionCode = "ZenroLix10";

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderEntryModule(IUnityContainer container, INavigationService navigationService,
            IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService, IConnectionStateManager connectionStateManager)
            : base(navigationService)
        {
            this._container = container;
            this._navigationService = navigationService;
            this._windowsManagerService = windowsManagerService;
            this._authorizationService = authorizationService;
            this._connectionStateManager = connectionStateManager;

            // The helpers are resolved through the container so their own dependencies get
            // injected, but only their global commands are used, and only to register them with
            // the context menu service.
            OpenOrderEntryParameterizedNavigation _orderEntryParameterizedNavigation =
                _container.Resolve<OpenOrderEntryParameterizedNavigation>();

            OrderCalculatorParameterizedNavigation orderCalculatorParameterizedNavigation =
                _container.Resolve<OrderCalculatorParameterizedNavigation>();
            SymbolFilterParameterizedNavigation symbolFilterParameterizedNavigation =
                _container.Resolve<SymbolFilterParameterizedNavigation>();

            contextMenuService.RegisterCommand(_orderEntryParameterizedNavigation.OpenOrderEntryInCreateBuyModeGlobalCommand);
            contextMenuService.RegisterCommand(_orderEntryParameterizedNavigation.OpenOrderEntryInCreateSellModeGlobalCommand);
            contextMenuService.RegisterCommand(_orderEntryParameterizedNavigation.OpenOrderEntryInModifyModeGlobalCommand);
            contextMenuService.RegisterCommand(_orderEntryParameterizedNavigation.OpenOrderEntryInDuplicateOrderModeGlobalCommand);
            contextMenuService.RegisterCommand(orderCalculatorParameterizedNavigation.OpenOrderCalculatorGlobalCommand);
            contextMenuService.RegisterCommand(symbolFilterParameterizedNavigation.OpenSymbolFilterGlobalCommand);
            // This helper is resolved inline because nothing but its command is needed.
            contextMenuService.RegisterCommand(_container.Resolve<OpenAddNewCoNavigtion>().OpenAddNewCoGlobalCommand);
        }

        public override void Initialize()
        {
            // This lookup relies on the settings module declared as a dependency above, which
            // Prism has loaded by this point.
            _applicationSettingsService = _container.Resolve<IApplicationSettingsService>();
            _applicationSettingsService.RegisterSettingsWindow(typeof(TradingSettingsView));

            // The mapping is added before base.Initialize, so it is already in place when the base
            // class initialization runs.
            _authorizationService.AddApplicationScreeensMapings(OrderEntryScreenName, OrderEntryFunctionCode);

            base.Initialize();
        }

        /// <summary>
        /// The list holds two keyboard-only service commands for buy and sell, plus four toolbar
        /// buttons. The order-entry, quick and detailed buttons share one icon.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> toRet = new List<INavigationCommandDescryptor>();

            BitmapImage orderEntryBmp;
            if (InfrastructureFacade.IsXbap && (BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown))
            {
                orderEntryBmp =
                    new BitmapImage(
                        new Uri(
                            BrowserInteropHelper.Source.AbsoluteUri.Substring(0,
                                                                              BrowserInteropHelper.Source.AbsoluteUri.
                                                                                  LastIndexOf('/')) +
                            "/Modules/VeltaLor.FoxX.OrderEntryModule/Images/Order-Entry.png"));
            }
            else
            {
                // Outside a browser host, the icon is loaded from a file path built on the
                // application domain's base directory.
                orderEntryBmp = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.OrderEntryModule\\Images\\Order-Entry.png"));
            }
            // Unlike the order-entry icon, this one is loaded from the base directory in both
            // hosting cases.
            BitmapImage optionCreationBmp = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.Themes.Media\\Images\\Search2.png"));

            // Buy is bound to F1 and sell to F2. Both use CanShowOrderEntry, so their availability
            // follows authorization for OrderEntryView whichever view the cached setting later
            // selects.
            ServiceCommandDescryptor orderEntryTypeBuy =
                new ServiceCommandDescryptor("OrderEntryTypeBuy", ShowOrderEntryTypeBuy, CanShowOrderEntry,
                                             typeof(OrderEntryView), Key.F1);
            toRet.Add(orderEntryTypeBuy);

            ServiceCommandDescryptor orderEntryTypeSell =
                new ServiceCommandDescryptor("OrderEntryTypeSell", ShowOrderEntryTypeSell, CanShowOrderEntry,
                                             typeof(OrderEntryView), Key.F2);
            toRet.Add(orderEntryTypeSell);

            ButtonNavigationCommandDescryptor orderEntry =
                new ButtonNavigationCommandDescryptor(OrderEntryScreenName, orderEntryBmp, ShowOrderEntry, CanShowOrderEntry,
                                             typeof(OrderEntryView), Key.None);
            toRet.Add(orderEntry);

            // This descriptor takes a function code string where the others take a view type. Its
            // check is CanShowOptionCreation, which never consults the authorization service.
            ButtonNavigationCommandDescryptor optionCreation =
                new ButtonNavigationCommandDescryptor("OptionCreation", optionCreationBmp, ShowOptionCreation, CanShowOptionCreation, "FOXX20227",
                                             Key.None);
            toRet.Add(optionCreation);

            ButtonNavigationCommandDescryptor quickOrderEntryView =
                new ButtonNavigationCommandDescryptor("QuickOrderEntryView", orderEntryBmp, ShowQuickOrderEntry, CanShowQuickOrderEntry, typeof(QuickOrderEntryView), Key.None);
            toRet.Add(quickOrderEntryView);

            ButtonNavigationCommandDescryptor detailedOrderEntryView =
                new ButtonNavigationCommandDescryptor("DetailedOrderEntryView", orderEntryBmp, ShowDetailedOrderEntry, CanShowDetailedOrderEntry, typeof(DetailedOrderEntry), Key.None);
            toRet.Add(detailedOrderEntryView);

            return toRet.ToArray();
        }

        /// <summary>
        /// This always returns true, so option creation is enabled for every user.
        /// </summary>
        private bool CanShowOptionCreation(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return true;
        }

        /// <summary>
        /// Each show method follows the same pattern. It does nothing when the event arguments
        /// carry no window. Otherwise it resolves a new view instance from the container on every
        /// call. Failures in resolution or in adding the view go to the shared exception handler,
        /// so the command never throws to its caller.
        /// </summary>
        private void ShowOptionCreation(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, _container.Resolve<OptionCreation>(),
                                                           false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }
        
        /// <summary>
        /// Availability depends on whether the user is authorized for the DetailedOrderEntry view
        /// type.
        /// </summary>
        private bool CanShowDetailedOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(DetailedOrderEntry), false);
        }

        /// <summary>
        /// This opens a detailed order entry with whatever side its model defaults to, unlike the
        /// F1/F2 path.
        /// </summary>
        private void ShowDetailedOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, _container.Resolve<DetailedOrderEntry>(),
                                                           false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// The plain button opens OrderEntryView without setting OrderSide on its model.
        /// </summary>
        private void ShowOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, _container.Resolve<OrderEntryView>(),
                                                           false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Availability depends on authorization for the QuickOrderEntryView type.
        /// </summary>
        private bool CanShowQuickOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(QuickOrderEntryView), false);
        }

        private void ShowQuickOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, _container.Resolve<QuickOrderEntryView>(),
                                                           false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// This check also gates the F1 and F2 commands, not just the main button.
        /// </summary>
        private bool CanShowOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(OrderEntryView), false);
        }

        /// <summary>
        /// This reads the user's cached screen choice and opens the matching view on the buy side.
        /// The choice is stored under the "TradingSettingsViewModel" context and "FunctionCode" key
        /// for the current login ID.
        /// </summary>
        private void ShowOrderEntryTypeBuy(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    // If CurrentUser is null, dereferencing LoginID throws, and the catch below
                    // handles the exception.
                    string oeScreen = CacheManager<string>.LoadByContext(
                            "TradingSettingsViewModel",
                            "FunctionCode", _authorizationService.CurrentUser.LoginID);
                    FoxViewBase o = null;

                    // With no saved setting the result is null or empty, so the user gets the
                    // standard view. The side is set by casting Model, and the catch handles the
                    // exception if the model is of another type.
                    if (string.IsNullOrEmpty(oeScreen) || oeScreen == "FOXX20125")
                    {
                        o = _container.Resolve<OrderEntryView>();
                        ((OrderEntryViewModel)o.Model).OrderSide = OrderSide.OrderBuy;
                    }
                    else if(oeScreen == "FOXX20129")
                    {
                        o = _container.Resolve<DetailedOrderEntry>();
                        ((DetailedOrderEntryViewModel)o.Model).OrderSide = OrderSide.OrderBuy;
                    }
                    else if (oeScreen == "FOXX20128")
                    {
                        // The quick view's model is given no side here, so F1 and F2 open it
                        // identically.
                        o = _container.Resolve<QuickOrderEntryView>();
                    }

                    _windowsManagerService.AddViewToWindow(eventArgs.Window, o, false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// This mirrors the buy handler with OrderSell. A new screen code added to one handler
        /// needs the same branch in the other to keep F1 and F2 consistent.
        /// </summary>
        private void ShowOrderEntryTypeSell(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    string oeScreen = CacheManager<string>.LoadByContext(
                            "TradingSettingsViewModel",
                            "FunctionCode", _authorizationService.CurrentUser.LoginID);
                    FoxViewBase o = null;

                    if (string.IsNullOrEmpty(oeScreen) || oeScreen == "FOXX20125")
                    {
                        o = _container.Resolve<OrderEntryView>();
                        ((OrderEntryViewModel)o.Model).OrderSide = OrderSide.OrderSell;
                    }
                    else if(oeScreen == "FOXX20129")
                    {
                        o = _container.Resolve<DetailedOrderEntry>();
                        ((DetailedOrderEntryViewModel)o.Model).OrderSide = OrderSide.OrderSell;
                    }
                    else if (oeScreen == "FOXX20128")
                    {
                        o = _container.Resolve<QuickOrderEntryView>();
                    }

                    _windowsManagerService.AddViewToWindow(eventArgs.Window, o, false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }
    }
}
