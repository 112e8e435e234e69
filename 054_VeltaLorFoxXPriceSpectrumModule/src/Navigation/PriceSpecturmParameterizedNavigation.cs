using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PriceSpectrumModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.PriceSpectrumModule.Navigation
{
    /// <summary>
    /// The application-wide command that opens the price spectrum of the symbol a screen provides.
    /// </summary>
    public class PriceSpecturmParameterizedNavigation
    {
        private const string ResourceName = "VeltaLor.FoxX.PriceSpectrumModule.Properties.Resources";
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private GlobalCommand _openPriceSpectrumGlobalCommand;

        public PriceSpecturmParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
        }

        public GlobalCommand OpenPriceSpectrumGlobalCommand =>
            _openPriceSpectrumGlobalCommand ?? (_openPriceSpectrumGlobalCommand = new GlobalCommand
            {
                Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "pricespectrum", null),
                ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "pricespectrum", new CultureInfo("ar"), null),
                TargetType = typeof(ISymbolProvider),
                Command = new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenPriceSpectrumGlobalCommand, CanExecuteOpenPriceSpectrumGlobalCommand),
                FunctionCode = PriceSpectrumView.FunctionCode
            });

        private void ExecuteOpenPriceSpectrumGlobalCommand(GlobalCommandEventArgs e)
        {
            if (!CanExecuteOpenPriceSpectrumGlobalCommand(e))
                return;
            try
            {
                var view = _container.Resolve<PriceSpectrumView>(new ParameterOverride("si", e.Data[typeof(ISymbolProvider).Name] as Symbol));
                _windowsManagerService.AddViewToWindow(e.Window, view, false, false, false);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        private static bool CanExecuteOpenPriceSpectrumGlobalCommand(GlobalCommandEventArgs e)
        {
            var key = typeof(ISymbolProvider).Name;
            return e != null && e.Window != null && e.Data.ContainsKey(key) && e.Data[key] != null;
        }
    }
}
