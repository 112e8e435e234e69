using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.ClientSearchModule.ViewModels
{
    /// <summary>
    /// Finds clients through the client service by the criteria typed in the view, keeps the
    /// chosen one, and opens its client information.
    /// </summary>
    public class ClientSearchViewModel : ViewModelBase
    {
        private readonly IClientService _clientService;
        private List<Client> _clients;
        private Client _selectedClient;

        public ClientSearchViewModel(IClientService clientService)
        {
            _clientService = clientService;
            SearchCommand = new DelegateCommand<object>(o => Search());
        }

        public ClientSearchView View { get; set; }

        public ICommand SearchCommand { get; private set; }

        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string IDNumber { get; set; }
        public string CashAccountNumber { get; set; }
        public string MarketAccountNumber { get; set; }
        public string InvestorId { get; set; }
        public string Address { get; set; }
        public string PostOfficeBox { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }

        public List<Client> Clients
        {
            get { return _clients; }
            private set { _clients = value; OnPropertyChanged("Clients"); }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set { _selectedClient = value; OnPropertyChanged("SelectedClient"); OnPropertyChanged("CommandMenuItems"); }
        }

        public void Search()
        {
            IsBusy = true;
            try
            {
                Clients = _clientService.FindClients(CashAccountNumber, ClientName, MarketAccountNumber, IDNumber, null, Address, ClientID, Email, Mobile, Phone, PostOfficeBox, PostalCode, null, null, InvestorId);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Runs the client information command (FOXX30110) for the selected client.
        /// </summary>
        public void OpenClientInformation()
        {
            if (SelectedClient == null || View == null)
                return;
            var args = new GlobalCommandEventArgs
            {
                Window = View.Window,
                Data = new Dictionary<string, object> { { "IClientProvider", SelectedClient } }
            };
            ContextMenuService.Execute(args, "FOXX30110");
        }
    }
}
