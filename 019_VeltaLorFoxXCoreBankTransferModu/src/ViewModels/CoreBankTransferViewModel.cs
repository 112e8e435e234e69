namespace VeltaLor.FoxX.CoreBankTransferModule.ViewModels
{
    using System.Collections.Generic;

    using ClientServicesInfrastructure.Services;
    using Infrastructure.PrismExtensions;
    using LogInInfrastructure.Services;
    using TradingModelInfrastructure.Models.CoreBankTransfere;

    using Views;

    /// <summary>
    /// core bank transfer view model
    /// </summary>
    public class CoreBankTransferViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// login state manager service
        /// </summary>
        private readonly ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// client service
        /// </summary>
        private readonly IClientService _clientService;

        /// <summary>
        /// client id
        /// </summary>
        private string _clientId;

        /// <summary>
        /// linked accounts
        /// </summary>
        private List<CoreBankTransferModel> _linkedAccounts;
        #endregion

        #region constructors

        /// <summary>
        /// creates new core bank transfer view model instance
        /// </summary>
        /// <param name="logInStateManagerService">login state manager service</param>
        /// <param name="clientService">client service</param>
        public CoreBankTransferViewModel(ILogInStateManagerService logInStateManagerService, IClientService clientService)
        {
            _logInStateManagerService = logInStateManagerService;
            _clientService = clientService;
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        public CoreBankTransferView View { get; set; }

        /// <summary>
        /// Gets a value indicating whether the client search box is enabled.
        /// </summary>
        public bool IsClientSearchBoxEnabled
        {
            get { return _logInStateManagerService.CurrentUser.ShowClientSearch; }
        }

        /// <summary>
        /// Gets the selected client id.
        /// </summary>
        public string ClientId
        {
            get { return _clientId; }
            private set
            {
                _clientId = value;
                OnPropertyChanged("ClientId");
            }
        }

        /// <summary>
        /// Gets the core bank accounts of the selected client with their linked cash accounts.
        /// </summary>
        public List<CoreBankTransferModel> LinkedAccounts
        {
            get { return _linkedAccounts; }
            private set
            {
                _linkedAccounts = value;
                OnPropertyChanged("LinkedAccounts");
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Takes the client found by the search and loads its linked accounts.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        public void GetClientId(string clientId)
        {
            ClientId = clientId;
            LinkedAccounts = _clientService.GetLinkedCachAccount(clientId);
        }
        #endregion
    }
}
