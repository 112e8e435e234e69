/*
 * Builds two global commands that open a depth-by-order view for a symbol, one regular and one in
 * "Special" mode. Each GlobalCommand is created on first read and then cached, and wraps a Prism
 * DelegateCommand whose can-execute and execute handlers check the same argument conditions. On
 * execution the symbol is read from the event data under the ISymbolProvider type name. A
 * DepthByOrderView is then resolved from the Unity container with constructor overrides and added
 * to the window carried by the arguments. Exceptions from resolving or adding go to the
 * infrastructure exception handler.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketDepthByOrderModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.MarketDepthByOrderModule.Navigation
{
    public class DepthByOrderParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Resource base name used for every localized text lookup below.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.MarketDepthByOrderModule.Properties.Resources";

        /// <summary>
        /// Cache fields for the two commands; null until the matching public property is first
        /// read.
        /// </summary>
        private GlobalCommand _openMarketDepthOrderGlobalCommnad;
        private GlobalCommand _openMarketDepthOrderSpecialGlobalCommnad;



        public DepthByOrderParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
        }

        /// <summary>
        /// Creates a new DelegateCommand on every read, so the public property reads it only inside
        /// its one-time initializer.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenMarketDepthByOrderInnerCommand => new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenMarketDepthByOrderDepthGlobalCommand, CanExecuteOpenMarketDepthGlobalCommand);

        private DelegateCommand<GlobalCommandEventArgs> OpenMarketDepthByOrderSpecialInnerCommand => new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenMarketDepthByOrderDepthSpecialGlobalCommand, CanExecuteOpenMarketDepthSpecialGlobalCommand);

        /// <summary>
        /// The first read builds the command and stores it, and later reads return that same
        /// instance; the regular variant is bound to the F6 key.
        /// </summary>
        public GlobalCommand OpenMarketDepthOrderGlobalCommnad =>
            _openMarketDepthOrderGlobalCommnad ?? (_openMarketDepthOrderGlobalCommnad = new GlobalCommand
            {
                Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "opendepthbyorderregular", null),
                ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "marketdepthbyorder", new CultureInfo("ar"), null),
                TargetType = typeof(ISymbolProvider),
                Command = OpenMarketDepthByOrderInnerCommand,
                FunctionCode = "FOXX10205",
                Gesture = new InputGestureCollection { new KeyGesture(Key.F6) }
            });

        /// <summary>
        /// The special variant has no key gesture and is marked with CommandMode "Special"; it uses
        /// the same function code as the regular one.
        /// </summary>
        public GlobalCommand OpenMarketDepthOrderSpecialGlobalCommnad =>
            _openMarketDepthOrderSpecialGlobalCommnad ??
            (_openMarketDepthOrderSpecialGlobalCommnad = new GlobalCommand
            {
                Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "opendepthbyorderspecial", null),
                ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "opendepthbyorderspecial", new CultureInfo("ar"), null),
                TargetType = typeof(ISymbolProvider),
                Command = OpenMarketDepthByOrderSpecialInnerCommand,
                FunctionCode = "FOXX10205",
                CommandMode = "Special"
            });

        private void ExecuteOpenMarketDepthByOrderDepthGlobalCommand(GlobalCommandEventArgs e)
        {
            // The data key is the interface's short name, "ISymbolProvider", not its full name.
            var symbolTypeName = typeof(ISymbolProvider).Name;
            // Repeats the can-execute checks, so a direct call with incomplete arguments returns
            // without opening anything.
            if (e == null || e.Window == null || !e.Data.ContainsKey(symbolTypeName) || e.Data[symbolTypeName] == null)
                return;
            try
            {
                // The "si" and "isspecial" override names must match the view's constructor
                // parameter names to take effect; a data value that is not a Symbol is passed as
                // null by the as cast.
                _windowsManagerService.AddViewToWindow(e.Window,
                    _container.Resolve<DepthByOrderView>(
                        new ParameterOverride("si", e.Data[symbolTypeName] as Symbol),
                        new ParameterOverride("isspecial", false)),
                    false, false, false);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        /// <summary>
        /// The command is only enabled when there is a target window and a non-null symbol entry in
        /// the data.
        /// </summary>
        private static bool CanExecuteOpenMarketDepthGlobalCommand(GlobalCommandEventArgs e)
        {
            var symbolTypeName = typeof(ISymbolProvider).Name;
            return e != null && e.Window != null && e.Data.ContainsKey(symbolTypeName) && e.Data[symbolTypeName] != null;
        }

        /// <summary>
        /// Same flow as the regular handler, except that "isspecial" is true.
        /// </summary>
        private void ExecuteOpenMarketDepthByOrderDepthSpecialGlobalCommand(GlobalCommandEventArgs e)
        {
            var symbolTypeName = typeof(ISymbolProvider).Name;
            if (e == null || e.Window == null || !e.Data.ContainsKey(symbolTypeName) || e.Data[symbolTypeName] == null)
                return;
            try
            {
                _windowsManagerService.AddViewToWindow(e.Window,
                    _container.Resolve<DepthByOrderView>(
                        new ParameterOverride("si", e.Data[symbolTypeName] as Symbol),
                        new ParameterOverride("isspecial", true)),
                    false, false, false);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        /// <summary>
        /// Same conditions as the regular can-execute check; the two commands differ only in what
        /// their execute handlers pass to the view.
        /// </summary>
        private static bool CanExecuteOpenMarketDepthSpecialGlobalCommand(GlobalCommandEventArgs e)
        {
            var symbolTypeName = typeof(ISymbolProvider).Name;
            return e != null && e.Window != null && e.Data.ContainsKey(symbolTypeName) && e.Data[symbolTypeName] != null;
        }
    }
}
