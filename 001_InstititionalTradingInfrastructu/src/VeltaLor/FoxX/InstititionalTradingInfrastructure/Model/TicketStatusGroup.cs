using System;
using System.Collections.Generic;

namespace VeltaLor.FoxX.InstititionalTradingInfrastructure.Model
{
    /// <summary>
    /// A group of ticket statuses offered as one choice of the status filter; TicketStatusList
    /// holds the IDs of the statuses in the group.
    /// </summary>
    [Serializable]
    public class TicketStatusGroup : TicketStatus
    {
        private List<string> _ticketStatusList = new List<string>();

        public List<string> TicketStatusList
        {
            get { return _ticketStatusList; }
            set { _ticketStatusList = value; OnPropertyChanged("TicketStatusList"); }
        }
    }
}
