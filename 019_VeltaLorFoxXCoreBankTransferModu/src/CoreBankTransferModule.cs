namespace VeltaLor.FoxX.CoreBankTransferModule
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;

    using Infrastructure;
    using LogInInfrastructure.Services;

    using Microsoft.Practices.Prism.Modularity;
    using WorkspaceManagerInfrastructure.LayoutManager.Services;
    using WorkspaceManagerInfrastructure.Navigation.DataStructures;
    using WorkspaceManagerInfrastructure.Navigation.Interfaces;
    using WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
    using WorkspaceManagerInfrastructure.Navigation.Services;

    using Views;

    using Microsoft.Practices.Unity;

    /// <summary>
    /// core bank transfer module
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class CoreBankTransferModule : ViewsModuleBase
    {
        #region private members

        /// <summary>
        /// unity container
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// login state manager service
        /// </summary>
        private readonly ILogInStateManagerService _loginStateManagerService;

        /// <summary>
        /// navigation service
        /// </summary>
        private INavigationService _navigationService;

        /// <summary>
        /// windows manager service
        /// </summary>
        private readonly IWindowsManagerService _windowsManagerService;
        #endregion

        #region constants

        /// <summary>
        /// core bank transfer
        /// </summary>
        private const string CoreBankTransferKey = "CoreBankTransfer";

        /// <summary>
        /// core bank image path
        /// </summary>
        private const string CoreBankImagePath = @"\\..\Modules\VeltaLor.FoxX.CoreBankTransferModule\Images\transfer_down_up.png";

        /// <summary>
        /// core bank image xpap path
        /// </summary>
        private const string CoreBankXpapImagePath = @"/Modules/VeltaLor.FoxX.CoreBankTransferModule/Images/transfer_down_up.png";

        #endregion

        #region constructors

        /// <summary>
        /// creates new corebank transfer module instance
        /// </summary>
        /// <param name="windowsManagerService">windows manager service</param>
        /// <param name="container">unity container</param>
        /// <param name="logInStateManagerService">login state manager service</param>
        /// <param name="navigationService">navigation service</param>
        public CoreBankTransferModule(IWindowsManagerService windowsManagerService, IUnityContainer container, ILogInStateManagerService logInStateManagerService, INavigationService navigationService) :
            base(navigationService)
        {
            _container = container;
            _loginStateManagerService = logInStateManagerService;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
        }

        #endregion

        #region IViewsModule implementation
        /// <summary>
        /// Gets the views navigation commands descryptors.
        /// </summary>
        /// <returns></returns>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<ButtonNavigationCommandDescryptor> descriptors = new List<ButtonNavigationCommandDescryptor>();

            BitmapImage bitmapImage;
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
            {
                //XPAP
                bitmapImage = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.
                                                          Substring(0, BrowserInteropHelper.Source.AbsoluteUri.
                                                              LastIndexOf('/')) + CoreBankXpapImagePath));
            }
            else
            {
                //APP
                bitmapImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + CoreBankImagePath));
            }

            ButtonNavigationCommandDescryptor buttonNavigationCommandDescriptor = new ButtonNavigationCommandDescryptor(
                CoreBankTransferKey, bitmapImage
                , ShowCoreBankTransfer, CanShowCoreBankTransfer, typeof(CoreBankTransferView), Key.None);

            descriptors.Add(buttonNavigationCommandDescriptor);

            return descriptors.ToArray();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Determines whether this module can execute display corebank transfer with the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can show corebank transfer] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanShowCoreBankTransfer(INavigationCommandDescryptorEventArgs arg)
        {
            return _loginStateManagerService.IsAuthorized(typeof(CoreBankTransferView), false);
        }

        /// <summary>
        /// Shows the core bank transfer.
        /// </summary>
        /// <param name="eventArgs">The navigation command event data.</param>
        private void ShowCoreBankTransfer(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {

                try
                {
                    var view = _container.Resolve<CoreBankTransferView>();
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, view, false, false, false);
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }
        #endregion
    }
}
