/*
 * Supplies a lazily created global command, bound to F7 and a function code, that opens the news
 * and announcements view for a symbol. Both the can-execute check and the execute handler look in
 * the event data for the entry keyed by the ISymbolProvider type name. Execution also needs a
 * target window. It resolves the view from the Unity container with the symbol passed as the
 * constructor parameter "si", then adds the view to that window through the windows manager
 * service. Failures are routed to the infrastructure exception handler.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Globalization;
using System.Windows.Input;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Navigation
{
    public class NewsAndAnnouncementsParameterizedNavigation
    {
        #region Fields
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Base name of the module's resource set, used to look up the localized
        /// "newsAndAnnouncements" label.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.NewsAndAnnouncementsModule.Properties.Resources";
        private GlobalCommand _openNewsAndAnnouncementsGlobalCommand;
        #endregion Fields

        #region Constructors
        public NewsAndAnnouncementsParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
        }
        #endregion Constructors

        #region CommandsDefentions
        private DelegateCommand<GlobalCommandEventArgs> OpenNewsAndAnnouncementsInnerCommand
        {
            get
            {
                // Each read builds a new DelegateCommand, but the global command reads this
                // property only once, when it is first created.
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenNewsAndAnnouncementsGlobalCommand, CanExecuteOpenNewsAndAnnouncementsGlobalCommand);
            }
        }

        public GlobalCommand OpenNewsAndAnnouncementsGlobalCommand
        {
            get
            {
                // The global command is created on first access and then reused, so the two
                // localization lookups run only once. The Arabic text is read with the "ar"
                // culture.
                if (_openNewsAndAnnouncementsGlobalCommand == null)
                {
                    _openNewsAndAnnouncementsGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "newsAndAnnouncements"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "newsAndAnnouncements", new CultureInfo("ar")),
                        TargetType = typeof(ISymbolProvider),
                        Command = OpenNewsAndAnnouncementsInnerCommand,
                        FunctionCode = "FOXX10110",
                        Gesture = new InputGestureCollection { new KeyGesture(Key.F7) }
                    };
                }

                return _openNewsAndAnnouncementsGlobalCommand;
            }
        }
        #endregion CommandsDefentions

        #region CommandsExecutaions
        private void ExecuteOpenNewsAndAnnouncementsGlobalCommand(GlobalCommandEventArgs e)
        {
            // The data key is the interface's simple name, "ISymbolProvider", so the caller must
            // store the symbol under exactly that key.
            var symbolProviderKey = typeof(ISymbolProvider).Name;
            if ((e != null) && (e.Window != null) && (e.Data.ContainsKey(symbolProviderKey)) && (e.Data[symbolProviderKey] != null))
            {
                try
                {
                    // The value is cast with "as", so a non-null entry that is not a Symbol is
                    // passed to the view as a null "si" rather than throwing here.
                    _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<NewsAndAnnouncementsView>(
                        new ParameterOverride("si", e.Data[symbolProviderKey] as Symbol)), false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private static bool CanExecuteOpenNewsAndAnnouncementsGlobalCommand(GlobalCommandEventArgs e)
        {
            var symbolProviderKey = typeof(ISymbolProvider).Name;
            // Unlike execution, this check does not require e.Window. The command can therefore
            // report itself enabled and still do nothing when no window is supplied.
            return ((e != null) && (e.Data.ContainsKey(symbolProviderKey)) && (e.Data[symbolProviderKey] != null));
        }
        #endregion CommandsExecutaions
    }
}
