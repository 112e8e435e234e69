using System;
using System.Collections.Generic;
using System.Linq;

namespace VeltaLor.FoxX.InstititionalTradingInfrastructure.Model
{
    /// <summary>
    /// A group of ticket statuses offered as one choice of the status filter; TicketStatusList
    /// holds the IDs of the statuses in the group, read from the lookup's high value ('12','2').
    /// </summary>
    [Serializable]
    public class TicketStatusGroup : TicketStatus
    {
        public new const string ConstantName = "TICKET_STATUS_GROUP";

        private List<string> _ticketStatusList = new List<string>();

        public List<string> TicketStatusList
        {
            get { return _ticketStatusList; }
            set { _ticketStatusList = value; OnPropertyChanged("TicketStatusList"); }
        }

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            TicketStatusList = (HighValue ?? string.Empty).Replace("'", string.Empty).Split(',').ToList();
        }
    }
}
