using System;
using System.Windows;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model
{
    /// <summary>
    /// One sub-ticket row of a master ticket: its client, portfolio and share of the master
    /// ticket's quantity. While IsQuantityUpdatePercentage is set, a new quantity updates the
    /// percentage of the master quantity it stands for.
    /// </summary>
    [Serializable]
    public class SubTicketModification : BaseModel
    {
        private string _ticketNumber;
        private Client _selectedClient;
        private Portfolio _portfolio;
        private long? _quantity;
        private decimal? _percentage;
        private long? _masterTicketQuantity;
        private bool _isQuantityUpdatePercentage = true;
        private bool _hasOrders;
        private TicketStatus _ticketStatus;
        private Visibility _editControlsVisibility;
        [NonSerialized]
        private FoxObservableCollection<Client> _clientList;

        public string TicketNumber
        {
            get { return _ticketNumber; }
            set { _ticketNumber = value; OnPropertyChanged("TicketNumber"); }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set { _selectedClient = value; OnPropertyChanged("SelectedClient"); }
        }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set { _portfolio = value; OnPropertyChanged("Portfolio"); }
        }

        public long? Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
                if (IsQuantityUpdatePercentage && MasterTicketQuantity > 0 && value.HasValue)
                {
                    Percentage = (decimal)value.Value * 100 / MasterTicketQuantity;
                }
            }
        }

        public decimal? Percentage
        {
            get { return _percentage; }
            set { _percentage = value; OnPropertyChanged("Percentage"); }
        }

        public long? MasterTicketQuantity
        {
            get { return _masterTicketQuantity; }
            set { _masterTicketQuantity = value; OnPropertyChanged("MasterTicketQuantity"); }
        }

        public bool IsQuantityUpdatePercentage
        {
            get { return _isQuantityUpdatePercentage; }
            set { _isQuantityUpdatePercentage = value; OnPropertyChanged("IsQuantityUpdatePercentage"); }
        }

        public bool HasOrders
        {
            get { return _hasOrders; }
            set { _hasOrders = value; OnPropertyChanged("HasOrders"); OnPropertyChanged("IsTicketModifiable"); }
        }

        /// <summary>
        /// A sub-ticket that has no orders yet may still be changed.
        /// </summary>
        public bool IsTicketModifiable
        {
            get { return !HasOrders; }
        }

        public TicketStatus TicketStatus
        {
            get { return _ticketStatus; }
            set { _ticketStatus = value; OnPropertyChanged("TicketStatus"); }
        }

        public Visibility EditControlsVisibility
        {
            get { return _editControlsVisibility; }
            set { _editControlsVisibility = value; OnPropertyChanged("EditControlsVisibility"); }
        }

        public FoxObservableCollection<Client> ClientList
        {
            get { return _clientList; }
            set { _clientList = value; OnPropertyChanged("ClientList"); }
        }
    }
}
