using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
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
        private readonly ILookupsService _lookupsService;
        private List<Client> _clients;
        private Client _selectedClient;

        public ClientSearchViewModel(IClientService clientService, ILookupsService lookupsService)
        {
            _clientService = clientService;
            _lookupsService = lookupsService;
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
        public IDType SelectedIDType { get; set; }
        public ClientStatus SelectedStatus { get; set; }
        public City SelectedCity { get; set; }

        public BindingList<BaseLookup> IDTypes
        {
            get { return _lookupsService.GetLookup<IDType>(); }
        }

        public BindingList<BaseLookup> Statuses
        {
            get { return _lookupsService.GetLookup<ClientStatus>(); }
        }

        public BindingList<BaseLookup> Cities
        {
            get { return _lookupsService.GetLookup<City>(); }
        }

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
                Clients = _clientService.FindClients(CashAccountNumber, ClientName, MarketAccountNumber, IDNumber, SelectedIDType, Address, ClientID, Email, Mobile, Phone, PostOfficeBox, PostalCode, SelectedStatus, SelectedCity, InvestorId);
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
