/*
 * Exposes one lazily built global command that opens a time and sales view for a symbol. The
 * command carries English and Arabic captions from the module resources. Its delegate command
 * needs event arguments holding a window and a non-null symbol entry. It then resolves the view
 * from the Unity container with that symbol and adds it to the window.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.TimeAndSalesModule.Navigation
{
    public class TimeAndSalesParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private const string ResourceName = "VeltaLor.FoxX.TimeAndSalesModule.Properties.Resources";

        private GlobalCommand _openTimeAndSalesGlobalCommand;

        public TimeAndSalesParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
        }

        /// <summary>
        /// Builds a new command on each read. It is read only from the lazy initializer below,
        /// which keeps the result.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenTimeAndSalesInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenTimeAndSalesGlobalCommand,
                    CanExecuteOpenTimeAndSalesGlobalCommand);
            }
        }

        public GlobalCommand OpenTimeAndSalesGlobalCommand
        {
            get
            {
                // Created on first read and cached, so callers share one command and the captions
                // are looked up once.
                if (_openTimeAndSalesGlobalCommand == null)
                {
                    _openTimeAndSalesGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "timeandsales"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "timeandsales", new System.Globalization.CultureInfo("ar")),
                        TargetType = typeof(ISymbolProvider),
                        Command = OpenTimeAndSalesInnerCommand,
                        FunctionCode = "FOXX10115"
                    };
                }
                return _openTimeAndSalesGlobalCommand;
            }
        }

        private void ExecuteOpenTimeAndSalesGlobalCommand(GlobalCommandEventArgs e)
        {
            // The data key is the interface's short type name, "ISymbolProvider", which matches
            // the command's TargetType.
            string name = typeof(VeltaLor.FoxX.PricingModelInfrastructure.Interoperability.ISymbolProvider).Name;

            if (e != null && e.Window != null && e.Data.ContainsKey(name))
            {
                if (e.Data[name] != null)
                {
                    try
                    {
                        // Unity fills the view's constructor parameter named si from the payload.
                        // The as cast gives null instead of throwing if the payload is not a
                        // Symbol.
                        _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<Views.TimeAndSalesView>(new ParameterOverride("si", e.Data[name] as Symbol)), false, false, false);
                    }
                    catch (Exception ex)
                    {
                        // Errors from resolving or adding the view go to the shared exception
                        // handler and are not thrown out of the command.
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            }
        }

        private static bool CanExecuteOpenTimeAndSalesGlobalCommand(GlobalCommandEventArgs e)
        {
            string name = typeof(VeltaLor.FoxX.PricingModelInfrastructure.Interoperability.ISymbolProvider).Name;
            // Repeats the execute checks, so the command is enabled only when it would act.
            return e != null && e.Window != null && e.Data.ContainsKey(name) && e.Data[name] != null;
        }
    }
}
