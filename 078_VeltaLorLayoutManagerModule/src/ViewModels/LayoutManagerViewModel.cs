/*
 * Gives the layout manager view the window list of the current workspace and a localized title,
 * and fixes the view's placement hints when it is built. The Windows property reads through the
 * windows manager service on every get, so it returns the collection of whatever workspace is
 * current at that moment. The injected localization service is used only as a change trigger, and
 * any property change it reports re-announces DisplayName so the title text is looked up again.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System.ComponentModel;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.ViewModels
{
    /// <summary>
    /// View modelt that holds data for LayoutManager
    /// </summary>
    public class LayoutManagerViewModel : ViewModelBase
    {
        #region Fields

        private IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly LocalizationService _localizationService;

        #endregion

        #region Initialization

        /// <summary>
        /// LayoutManagerViewModel constructor
        /// </summary>
        /// <param name="container">IoC container</param>
        /// <param name="windowsManagerService">Widnows manager service</param>
        /// <param name="localizationService">Localization service</param>
        public LayoutManagerViewModel(IUnityContainer container, IWindowsManagerService windowsManagerService, LocalizationService localizationService)
        {
            // Placement hints for the view: the center logical region and a preferred size of 260
            // by 350.
            LogicalRegion = LogicalRegion.Center;
            PreferdWidth = 260;
            PreferdHeight = 350;

            _container = container;

            _localizationService = localizationService;
            // Any property change on the localization service, whatever its name, leads to a
            // DisplayName notification.
            _localizationService.PropertyChanged += new PropertyChangedEventHandler(LocalizationServicePropertyChanged);

            _windowsManagerService = windowsManagerService;
        }

        private void LocalizationServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DisplayName is raised, which makes bindings call its getter again and fetch the
            // localized text anew.
            OnPropertyChanged("DisplayName");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Windows collection
        /// </summary>
        public ObservableCollection<WindowMetaData> Windows
        {
            // No change notification for Windows is raised in this class, so a binding keeps the
            // collection it first read until something else refreshes it.
            get { return _windowsManagerService.CurrentWorkSpace.Windows; }
        }

        /// <summary>
        /// View display name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The text comes from the "WindowsManager" key of the module's resource set, read
                // through the infrastructure facade rather than the injected service.
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WindowsManager", null);
            }
        }

        #endregion
    }
}
