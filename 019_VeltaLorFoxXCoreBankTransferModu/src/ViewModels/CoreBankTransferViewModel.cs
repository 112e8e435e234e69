namespace VeltaLor.FoxX.CoreBankTransferModule.ViewModels
{
    using System.Collections.Generic;

    using ClientServicesInfrastructure.Services;
    using Infrastructure.PrismExtensions;
    using LogInInfrastructure.Services;
    using Microsoft.Practices.Prism.Commands;
    using TradingModelInfrastructure.Models.CoreBankTransfere;
    using TradingModelInfrastructure.Models.Portofolio;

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

        /// <summary>
        /// core bank account transferred from, with the cash accounts linked to it
        /// </summary>
        private CoreBankTransferModel _selectedFromAccount;

        /// <summary>
        /// cash account transferred to
        /// </summary>
        private CashAccount _selectedToAccount;

        /// <summary>
        /// transaction amount
        /// </summary>
        private decimal _transactionAmount;

        /// <summary>
        /// latin narrative
        /// </summary>
        private string _latinNarrative;

        /// <summary>
        /// arabic narrative
        /// </summary>
        private string _arabicNarrative;

        /// <summary>
        /// balance of the core bank account
        /// </summary>
        private BalanceModel _balance;

        /// <summary>
        /// status message
        /// </summary>
        private string _statusMessage;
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
            TransferCommand = new DelegateCommand(Transfer, CanTransfer);
            LoadBalanceCommand = new DelegateCommand(LoadBalance, () => SelectedFromAccount != null);
            ClearCommand = new DelegateCommand(Clear);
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

        /// <summary>
        /// Gets or sets the core bank account transferred from; its linked cash accounts are the ones transferred to.
        /// </summary>
        public CoreBankTransferModel SelectedFromAccount
        {
            get { return _selectedFromAccount; }
            set
            {
                _selectedFromAccount = value;
                Balance = null;
                OnPropertyChanged("SelectedFromAccount");
                SelectedToAccount = null;
                LoadBalanceCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the cash account transferred to.
        /// </summary>
        public CashAccount SelectedToAccount
        {
            get { return _selectedToAccount; }
            set
            {
                _selectedToAccount = value;
                OnPropertyChanged("SelectedToAccount");
                TransferCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the transaction amount.
        /// </summary>
        public decimal TransactionAmount
        {
            get { return _transactionAmount; }
            set
            {
                _transactionAmount = value;
                OnPropertyChanged("TransactionAmount");
                TransferCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the latin narrative.
        /// </summary>
        public string LatinNarrative
        {
            get { return _latinNarrative; }
            set
            {
                _latinNarrative = value;
                OnPropertyChanged("LatinNarrative");
            }
        }

        /// <summary>
        /// Gets or sets the arabic narrative.
        /// </summary>
        public string ArabicNarrative
        {
            get { return _arabicNarrative; }
            set
            {
                _arabicNarrative = value;
                OnPropertyChanged("ArabicNarrative");
            }
        }

        /// <summary>
        /// Gets the balance of the core bank account transferred from.
        /// </summary>
        public BalanceModel Balance
        {
            get { return _balance; }
            private set
            {
                _balance = value;
                OnPropertyChanged("Balance");
            }
        }

        /// <summary>
        /// Gets the message of the last transfer.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Gets the transfer command.
        /// </summary>
        public DelegateCommand TransferCommand { get; private set; }

        /// <summary>
        /// Gets the load balance command.
        /// </summary>
        public DelegateCommand LoadBalanceCommand { get; private set; }

        /// <summary>
        /// Gets the clear command.
        /// </summary>
        public DelegateCommand ClearCommand { get; private set; }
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

        #region private methods

        /// <summary>
        /// Determines whether the transfer can be sent.
        /// </summary>
        private bool CanTransfer()
        {
            return SelectedFromAccount != null && SelectedToAccount != null && TransactionAmount > 0;
        }

        /// <summary>
        /// Transfers the amount from the core bank account to the cash account and shows the reply message.
        /// </summary>
        private void Transfer()
        {
            string message;
            _clientService.TransferTransaction(ClientId, SelectedFromAccount.CoreBankAccount.ID, SelectedToAccount.ID, TransactionAmount, LatinNarrative, ArabicNarrative, out message);
            StatusMessage = message;
        }

        /// <summary>
        /// Loads the balance of the core bank account in its currency.
        /// </summary>
        private void LoadBalance()
        {
            var coreAccount = SelectedFromAccount.CoreBankAccount;
            Balance = _clientService.GetAccountBalance(coreAccount.Currency != null ? coreAccount.Currency.ID : null, coreAccount.ID);
        }

        /// <summary>
        /// Clears the transfer's accounts, amount, narratives and message.
        /// </summary>
        private void Clear()
        {
            SelectedFromAccount = null;
            TransactionAmount = 0;
            LatinNarrative = null;
            ArabicNarrative = null;
            StatusMessage = null;
        }
        #endregion
    }
}
